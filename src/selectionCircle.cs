/*
 * Makes the material blink from grey to white each frame; each channel is 0.3 plus
 * PingPong(time×1.1, 0.7), so 0.3–1.0, a cycle about 1.27 s.
 */
using UnityEngine;

[System.Serializable]
public class selectionCircle : MonoBehaviour
{
	//color blinking effect
	//---Update----------
	public void Update ()
	{
		animateFrame();
	}
	
	//---Color effect without animation component HACK
	public virtual void animateFrame ()
	{
		Color _colorTemp=GetComponent<Renderer>().material.color;
		
		_colorTemp.r=0.3f + Mathf.PingPong(Time.time*1.1f, 0.7f);
		
		
		_colorTemp.g=0.3f + Mathf.PingPong(Time.time*1.1f, 0.7f);
		
		_colorTemp.b=0.3f + Mathf.PingPong(Time.time*1.1f, 0.7f);
		GetComponent<Renderer>().material.color=_colorTemp;
	}
	
}
