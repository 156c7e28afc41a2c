using UnityEngine;
using System.Collections;

[System.Serializable]
public class starPrize : MonoBehaviour
{
	
	//move stars to different place and show them
	Vector3 destination = new Vector3(0,1,1.3f); //position to which the instance of the star will be shown
	Vector3 startingPos; // start position of the instance
	public GameObject child3DText;//the child object of this instance that contains the 3D number of the star
	float startTime;//time of activation for the star instance, helps clocking when the star descent animation should start
	/// <summary>
	/// Static, so every star shows whatever value was last set before it started.
	/// </summary>
	static public int point;//number shown on the star
	
	// Use this for initialization
	public void Start ()
	{
		//set the point of each instance

			startingPos=transform.position;
			startTime=Time.time;
			((TextMesh)child3DText.GetComponent(typeof(TextMesh))).text=point.ToString();
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Starts a new coroutine every frame, so several may be waiting at once near the
		// destination.
		StartCoroutine(run());
		
		//clamp the maximum size of the object
			if(transform.localScale.x>3.3f)
		{Vector3 _scaleTemp=transform.localScale;
			_scaleTemp.x=3.3f;
			_scaleTemp.z=3.3f;
			transform.localScale=_scaleTemp;}
	}
	
	public virtual IEnumerator run ()
	{
		Vector3 _posTemp=transform.position;
		// The time since start is the interpolation factor and SmoothStep clamps it, so the move
		// takes one second and then holds at the destination.
		_posTemp.x=Mathf.SmoothStep(startingPos.x,destination.x,Time.time-startTime);
		_posTemp.z=Mathf.SmoothStep(startingPos.z,destination.z,Time.time-startTime);
		transform.position=_posTemp;

		
		//---------Scale 
			if(Vector3.Distance(transform.position,destination)<2.5f){
			Vector3 _scaleTemp=transform.localScale;
			_scaleTemp.x+=Time.deltaTime*5;
			_scaleTemp.z+=Time.deltaTime*5;
			transform.localScale=_scaleTemp;

			// The fade and destroy after the wait come from coroutines started 1.5 s earlier, so
			// each applies only a single-frame alpha step.
			yield return new WaitForSeconds(1.5f);
			Color _colorTemp=GetComponent<Renderer>().material.color;
			_colorTemp.a=GetComponent<Renderer>().material.color.a-1.5f*Time.deltaTime;
			GetComponent<Renderer>().material.color=_colorTemp;
			Destroy(gameObject,0.5f);}

	}
	
}
