/*
 * Prepares the menu scene and plays its intro. Awake seeds default PlayerPrefs on first run,
 * resets the stored mode to single-player and sets the listener volume from the sound flag. Start
 * hides the buttons, moves them and both logos to their starting positions and records those
 * positions. animateObjects then starts one coroutine per button and one per logo, each easing
 * from its recorded start to its target with SmoothStep.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuManager : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool singleMode=false;
	
	public GameObject[] menuButtons;
	/// <summary>
	/// Indices 0 to 4 hold the buttons' starting x and 5 and 6 the logos' starting z, filled in
	/// Start before any coroutine reads them.
	/// </summary>
	private float[] menuItemsStartingPositions;
	public GameObject[] logos;
	
	private bool sceneIsReady;
	
	/// <summary>
	/// Target x for each button, indexed like menuButtons, so it needs at least as many entries.
	/// </summary>
	public float[] finalPositionX;
	
	//------------------------------------------------------------------------
    public virtual void  Awake () {
		
		Time.timeScale=1;
		AudioListener.volume = 1;

		// Defaults are written only while InitOK is missing, as on first launch or after Menu's
		// RESET deletes all keys.
		if(!PlayerPrefs.HasKey("InitOK"))
			{
			PlayerPrefs.SetInt("InitOK", 1);
			PlayerPrefs.SetInt("soundEnabled", 1);
			PlayerPrefs.SetInt("gfxEnabled", 1);
			PlayerPrefs.SetInt("bgIndex",0);
			PlayerPrefs.SetInt("manualMove",0);
			PlayerPrefs.SetString("GAME_LANGUAGE", "EN");
			AudioListener.volume = 1;
			}
			
			PlayerPrefs.SetInt("singleMode", 1);
		  // Any value other than 1 mutes all audio.
		  if(PlayerPrefs.GetInt("soundEnabled")==1) 
			 AudioListener.volume = 1;
		  else
			AudioListener.volume = 0;
	}
	//------------------------------------------------------------------------
	// Use this for initialization
	public virtual void  Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	//Position off all meu items:
	sceneIsReady=false;
		int i=0;
	// Each button starts fully transparent at x = -8. Start indexes the arrays directly, so at
	// least five buttons and two logos must be assigned.
	foreach (GameObject button in menuButtons){
		Color buttonColor = menuButtons[i].GetComponent<Renderer>().material.color;
		buttonColor.a = 0;
		menuButtons[i].GetComponent<Renderer>().material.color = buttonColor;
		
		Vector3 buttonPos = menuButtons[i].transform.localPosition;
		buttonPos.x = -8;
		menuButtons[i].transform.localPosition = buttonPos;
		i++;
		}
		
		// Logo 0 starts at z = 8 and logo 1 at z = -7; animateTitles brings them to 4.1 and -5.
		Vector3 firstTitlePos = logos[0].transform.localPosition;
		firstTitlePos.z = 8;
		logos[0].transform.localPosition = firstTitlePos;
		
		Vector3 secondTitlePos = logos[1].transform.localPosition;
		secondTitlePos.z = -7;
		logos[1].transform.localPosition = secondTitlePos;
		
		
		
		menuItemsStartingPositions = new float[8];
		menuItemsStartingPositions[0] = menuButtons[0].transform.localPosition.x; 
		menuItemsStartingPositions[1] = menuButtons[1].transform.localPosition.x;
		menuItemsStartingPositions[2] = menuButtons[2].transform.localPosition.x; 
		menuItemsStartingPositions[3] = menuButtons[3].transform.localPosition.x;
		menuItemsStartingPositions[4] = menuButtons[4].transform.localPosition.x;
		menuItemsStartingPositions[5] = logos[0].transform.localPosition.z;
		menuItemsStartingPositions[6] = logos[1].transform.localPosition.z;
		
		animateObjects();
	}
	//---------------------------------------------------------------------------
	public virtual void  animateObjects (){
		
		for (int i = 0; i < menuButtons.Length; i++)
			StartCoroutine(bringIn(i));
			
			StartCoroutine(animateTitles(0));
			StartCoroutine(animateTitles(1));
	}
	//---------------------------------------------------------------------------
	public virtual IEnumerator bringIn ( int _index  ){
		
		// Staggers the buttons by index: button 0 waits 0.1 s, button 1 about 0.39 s and button 4
		// about 1.24 s.
		yield return new WaitForSeconds((_index/3.5f)+0.1f);
		float t = 0;
		float alpha=0;
		
		
		// t and alpha both grow by frame time, so the slide and the fade each last about a second.
		// The last pass can use a t just above 1, which SmoothStep clamps, and alpha can end
		// slightly above 1.
		while(t <= 1.0f) {
			t += Time.deltaTime;
			alpha += Time.deltaTime;
			
				Color buttonColor = menuButtons[_index].GetComponent<Renderer>().material.color;
				buttonColor.a = alpha;
				menuButtons[_index].GetComponent<Renderer>().material.color = buttonColor;
			
			Vector3 buttonPos = menuButtons[_index].transform.localPosition;
			buttonPos.x = Mathf.SmoothStep(menuItemsStartingPositions[_index], finalPositionX[_index], t); 
			menuButtons[_index].transform.localPosition = buttonPos;
            yield return null;
        }
		
		if(t>=1) 
		sceneIsReady=true;
		}
	//------------------------------------------------------------------------
	public virtual IEnumerator animateTitles ( int _index ){
		
			float t = 0;
			
			// Logo 0 waits 0.3 s and then moves at 0.75 per second, taking about 1.33 s; logo 1
			// waits 0.7 s and takes 2 s. Any other index does nothing.
			switch (_index) {
                case 0:
					yield return new WaitForSeconds(0.3f);
					while(t <= 1.0f) {
						t += Time.deltaTime * .75f;
						Vector3 titlePos = logos[_index].transform.localPosition;
						titlePos.z = Mathf.SmoothStep(menuItemsStartingPositions[5], 4.1f, t); 
						logos[_index].transform.localPosition = titlePos;
						yield return null;
					}
					
					break ;
				case 1:
					yield return new WaitForSeconds(0.7f);
					while(t <= 1.0f) {
						t += Time.deltaTime * .5f;
						Vector3 titlePos = logos[_index].transform.localPosition;
						titlePos.z = Mathf.SmoothStep(menuItemsStartingPositions[6], -5, t); 
						logos[_index].transform.localPosition = titlePos;
						yield return null;
					}
					
					break ;
			}
			
		}
	//---------------------------------------------------------------------------
	public virtual void  Update (){
		// Escape is also sent by the Android back key, so pressing back quits from the menu.
		if( Input.GetKeyDown(KeyCode.Escape)) {
        Application.Quit(); }
		}
	//---------------------------------------------------------------------------
	public virtual void  Main (){
		}
}
