using UnityEngine;

[System.Serializable]
public class particleSelfDestroy : MonoBehaviour
{
	// Use this for initialization
	public float delay=5;
	public void Start ()
	{
		// The object is removed delay seconds after it starts; delay can be set per instance.
		Destroy(gameObject, delay);
	}
	
}
