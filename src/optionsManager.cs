/*
 * Runs the options screen, where taps on named buttons change sound, graphics, background,
 * language and movement settings. Awake reads the saved preferences into static fields and sets
 * each button's or preview's texture to match. Update then starts tapManager every frame. It
 * raycasts from each touch or click release and acts on the name of the object it hits. Each
 * change updates the static field and the texture and writes the preference at once. The OK button
 * returns to the menu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class optionsManager : MonoBehaviour
{
	public AudioClip tapSfx;
	public AudioClip tapOkSfx;
	//button
	public GameObject soundBTN;
	public Texture2D[] soundBtnTextures;
	public GameObject gfxBTN;
	public Texture2D[] gfxBtnTextures;
	public static bool soundEnable=true;
	public static bool gfxEnable=true;
	public static bool manualMove;
	public GameObject manualBTN;
	public GameObject autoBTN;
	public Texture2D[] movementCheckTextures;
	public static int bgIndex;
	public GameObject bgNextBTN;
	public GameObject bgPrevBTN;
	public GameObject bgPreviewPlane;
	public Texture2D[] bgTextures;
	
	public static int langIndex;
	public GameObject langNextBTN;
	public GameObject langPrevBTN;
	public GameObject langPreviewPlane;
	public Texture2D[] langTextures;
	
	RaycastHit hitInfo;
	Ray ray;
	string objectHitName;
	
	
	/// <summary>
	/// GetInt returns 0 for a missing key, so on a first run sound and graphics start off,
	/// background 0 is shown and movement is automatic.
	/// </summary>
	public void Awake ()
{
	//change default settigs
	if(PlayerPrefs.GetInt("soundEnabled")==1){
		// Only Awake sets AudioListener.volume, so the sound button's later toggles change it the
		// next time this runs.
		AudioListener.volume=1;
		soundBTN.GetComponent<Renderer>().material.mainTexture=soundBtnTextures[1];
		soundEnable=true;}
	else{AudioListener.volume=0;
		soundBTN.GetComponent<Renderer>().material.mainTexture=soundBtnTextures[0];
		soundEnable=false;}
	
	if(PlayerPrefs.GetInt("gfxEnabled")==1){
		gfxBTN.GetComponent<Renderer>().material.mainTexture=gfxBtnTextures[1];
		gfxEnable=true;}
	else{gfxBTN.GetComponent<Renderer>().material.mainTexture=gfxBtnTextures[0];
		gfxEnable=false;}
		
	
	// Stored values 0 to 3 pick that background; any other value, such as 7, falls to the last
	// branch and shows background 4.
	if(PlayerPrefs.GetInt("bgIndex")==0){
		bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[0];
		bgIndex=0;}
	else if(PlayerPrefs.GetInt("bgIndex")==1){
		bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[1];
		bgIndex=1;}
	else if(PlayerPrefs.GetInt("bgIndex")==2){
		bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[2];
		bgIndex=2;}
	else if(PlayerPrefs.GetInt("bgIndex")==3){
		bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[3];
		bgIndex=3;}
	else{ bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[4];
		  bgIndex=4;}
	
	if(PlayerPrefs.GetInt("manualMove")==1){
		manualBTN.GetComponent<Renderer>().material.mainTexture=movementCheckTextures[1];
		autoBTN.GetComponent<Renderer>().material.mainTexture=movementCheckTextures[0];
		manualMove=true;
	}
	else{
		manualBTN.GetComponent<Renderer>().material.mainTexture=movementCheckTextures[0];
		autoBTN.GetComponent<Renderer>().material.mainTexture=movementCheckTextures[1];
		manualMove=false;
	}				  
	// A stored code other than EN or DE leaves langIndex and the language preview as they were.
	if((PlayerPrefs.GetString("GAME_LANGUAGE")=="EN"))
	{
		langPreviewPlane.GetComponent<Renderer>().material.mainTexture=langTextures[0];
		langIndex=0;
	}
	else if((PlayerPrefs.GetString("GAME_LANGUAGE")=="DE"))
	{
		langPreviewPlane.GetComponent<Renderer>().material.mainTexture=langTextures[1];
		langIndex=1;
	}
}
		
		
	/// <summary>
	/// Most frames the coroutine ends at once, because nothing was released.
	/// </summary>
	public void Update ()
	{
		StartCoroutine(tapManager());
	}
	
	public virtual IEnumerator tapManager ()
	{
		// Only the release of the first touch, or of the left mouse button, counts as a tap.
		if(Input.touches.Length>0&&Input.touches[0].phase==TouchPhase.Ended)
			ray=Camera.main.ScreenPointToRay(Input.touches[0].position);
		else if(Input.GetMouseButtonUp(0))
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		else yield break;
			
				// The button is chosen by the name of the GameObject hit, so renaming a button in
				// the scene disconnects it.
				if(Physics.Raycast(ray,out hitInfo)){
					objectHitName=hitInfo.transform.gameObject.name;
					switch(objectHitName)
					{
					case "BTN_sound":
						playSFX(tapSfx);
						// Index 1 of soundBtnTextures shows on and index 0 shows off; the graphics
						// button below uses its array the same way.
						if(soundEnable){
							PlayerPrefs.SetInt("soundEnabled",0);
							soundBTN.GetComponent<Renderer>().material.mainTexture=soundBtnTextures[0];
							soundEnable=false;}
						else{PlayerPrefs.SetInt("soundEnabled",1);
							soundBTN.GetComponent<Renderer>().material.mainTexture=soundBtnTextures[1];
							soundEnable=true;}
						break;
						
					case "BTN_gfx":
						playSFX(tapSfx);
						if(gfxEnable){
							PlayerPrefs.SetInt("gfxEnabled",0);
							gfxBTN.GetComponent<Renderer>().material.mainTexture=gfxBtnTextures[0];
							gfxEnable=false;}
						else{PlayerPrefs.SetInt("gfxEnabled",1);
							gfxBTN.GetComponent<Renderer>().material.mainTexture=gfxBtnTextures[1];
							gfxEnable=true;}
						break;
						
					case "BTN_next":
						playSFX(tapSfx);
						// Steps forward through the five backgrounds and wraps from 4 to 0, and
						// saves the choice.
						if(bgIndex==0)
						{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[1];
							bgIndex=1;
						}
					else if(bgIndex==1)
					{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[2];
							bgIndex=2;
						}
					else if(bgIndex==2)
					{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[3];
							bgIndex=3;
						}
					else if(bgIndex==3)
					{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[4];
							bgIndex=4;
						}
					else{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[0];
						 bgIndex=0;
						}
					PlayerPrefs.SetInt("bgIndex",bgIndex);
					break;
						
					// Steps back 4, 3, 2, 1, 0 and wraps from 0 to 4; the final else covers 1
					// going to 0.
					case "BTN_prev":
						playSFX(tapSfx);
						if(bgIndex==0)
						{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[4];
							bgIndex=4;
						}
					else if(bgIndex==4)
					{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[3];
							bgIndex=3;
						}
					else if(bgIndex==3)
					{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[2];
							bgIndex=2;
						}
					else if(bgIndex==2)
					{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[1];
							bgIndex=1;
						}
					else{bgPreviewPlane.GetComponent<Renderer>().material.mainTexture=bgTextures[0];
						 bgIndex=0;
						}
					PlayerPrefs.SetInt("bgIndex",bgIndex);
					break;
						
					case "BTN_L_next":
						playSFX(tapSfx);
						// With two languages, stepping either way switches between index 0 (EN)
						// and index 1 (DE).
						if(langIndex==0)
						{langPreviewPlane.GetComponent<Renderer>().material.mainTexture=langTextures[1];
						 langIndex=1;
						 // Only the preference changes here; LanguageManager.currentLang picks it
						 // up when LanguageManager's Awake next runs.
						 PlayerPrefs.SetString("GAME_LANGUAGE","DE");
						}
					else
					{langPreviewPlane.GetComponent<Renderer>().material.mainTexture=langTextures[0];
							langIndex=0;
							PlayerPrefs.SetString("GAME_LANGUAGE","EN");
						}
						break;
						
					case "BTN_L_prev":
						playSFX(tapSfx);
						if(langIndex==0)
						{langPreviewPlane.GetComponent<Renderer>().material.mainTexture=langTextures[1];
							langIndex=1;
							PlayerPrefs.SetString("GAME_LANGUAGE","DE");}
					else
					{langPreviewPlane.GetComponent<Renderer>().material.mainTexture=langTextures[0];
							langIndex=0;
							PlayerPrefs.SetString("GAME_LANGUAGE","EN");}
						break;
						
					// The two movement buttons act as a pair, so each press lights one and dims
					// the other.
					case "BTN_movementAuto":
						playSFX(tapSfx);
						manualBTN.GetComponent<Renderer>().material.mainTexture=movementCheckTextures[0];
						autoBTN.GetComponent<Renderer>().material.mainTexture=movementCheckTextures[1];
						PlayerPrefs.SetInt("manualMove",0);
						manualMove=false;
						break;
						
					case "BTN_movementManual":
						playSFX(tapSfx);
						manualBTN.GetComponent<Renderer>().material.mainTexture=movementCheckTextures[1];
						autoBTN.GetComponent<Renderer>().material.mainTexture=movementCheckTextures[0];
						PlayerPrefs.SetInt("manualMove",1);
						manualMove=true;
						break;
					case "OK_Btn":
						playSFX(tapOkSfx);
						// Waits a quarter second after the OK sound starts before the menu scene
						// replaces this one.
						yield return new WaitForSeconds(0.25f);
						Application.LoadLevel("_menu");
						break;
					}
				}
	}
	
	/// <summary>
	/// Uses the one AudioSource on this object, and starts playback only when it is not already
	/// playing.
	/// </summary>
	public virtual void playSFX (AudioClip _sfx)
	{
		GetComponent<AudioSource>().clip=_sfx;
			if(!GetComponent<AudioSource>().isPlaying)
				GetComponent<AudioSource>().Play();
	}
	
}
