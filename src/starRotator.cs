/*
 * Gives each star a random starting yaw of 0 to 89 degrees, then spins it at 60 degrees per
 * second.
 */
using UnityEngine;

[System.Serializable]
public class starRotator : MonoBehaviour
{
	float speed=60;//degree/second constant rotation speed
	public void Start ()
	{
		transform.eulerAngles=new Vector3(0,Random.Range(0,90),0);
	}
	
	public void Update ()
	{
		transform.Rotate (0,speed*Time.deltaTime,0);
	}
}
