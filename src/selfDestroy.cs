using UnityEngine;

[System.Serializable]
public class selfDestroy : MonoBehaviour
{
	//to be used wih hit effect, dust particles of collision of enemies etc
	float delay=1.5f;
	
	// Use this for initialization
	public void Start ()
	{
		//----------Destroy
		Destroy(gameObject,delay);
	}
	
	
}
