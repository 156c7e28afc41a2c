/*
 * Turns taps and left-clicks on a 3D menu into scene changes. Update starts touchManager each
 * frame, which raycasts from the main camera at the release point and switches on the name of the
 * object hit. Start buttons store the mode in PlayerPrefs "singleMode" (1 for one player, 0 for
 * two), show their hover texture, play the click sound and load "game" after 0.2 seconds; the
 * other scene buttons load help, credit or options the same way.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu : MonoBehaviour {
	
	public Texture2D startTex_normal;
	public Texture2D startTex_hover;
	public Texture2D start2Tex_normal;
	public Texture2D start2Tex_hover;
	public Texture2D helpTex_normal;
	public Texture2D helpTex_hover;
	public Texture2D aboutTex_normal;
	public Texture2D aboutTex_hover;
	public Texture2D optionsTex_normal;
	public Texture2D optionsTex_hover;
	
	public GameObject startBtn;
	public GameObject start2Btn;
	public GameObject helpBtn;
	public GameObject aboutBtn;
	public GameObject optionsBtn;
	
	public AudioClip menuClickSfx;
	
	/// <summary>
	/// Set when a scene-loading button is hit and never cleared here, so Update stops starting
	/// touchManager and a second load cannot begin during the delay.
	/// </summary>
	private bool tapFlag;
	private RaycastHit hitInfo;
	private Ray ray;
	
public virtual void  Awake (){
		// Time.timeScale and fixedDeltaTime are global and survive scene loads, so the menu sets
		// them back to 1 and 0.02 seconds whenever it wakes.
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		Application.runInBackground = true;
		}
	
	
	public virtual void  Start (){
		startBtn.GetComponent<Renderer>().material.mainTexture = startTex_normal;
		start2Btn.GetComponent<Renderer>().material.mainTexture = start2Tex_normal;
		helpBtn.GetComponent<Renderer>().material.mainTexture = helpTex_normal;
		aboutBtn.GetComponent<Renderer>().material.mainTexture = aboutTex_normal;
		optionsBtn.GetComponent<Renderer>().material.mainTexture = optionsTex_normal;
		}
	
	
	
	public virtual void  Update (){
		
			// Until tapFlag is set, a coroutine starts every frame; most of them end at once
			// through yield break because nothing was released that frame.
			if(!tapFlag)
			StartCoroutine(touchManager());
		}
	
	public virtual IEnumerator touchManager (){
			
					// Only the first touch is read, and only in the frame it ends, so a tap acts
					// on release; with no touch ending, a left-mouse release is used instead.
					if(Input.touches.Length>0 && Input.touches[0].phase == TouchPhase.Ended) 
					ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
					
			else if(Input.GetMouseButtonUp(0))
			        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					
					else
					yield break;
					
					if (Physics.Raycast(ray, out hitInfo))
				{
					string objectHitName =  hitInfo.transform.gameObject.name;
					
					// Buttons are matched by GameObject name, so renaming one in the scene makes
					// it do nothing. Button_BG_1P and Button_BG_2P act exactly like Button_1 and
					// Button_2.
					switch (objectHitName)
					{					
						case "Button_1":
							startBtn.GetComponent<Renderer>().material.mainTexture = startTex_hover;
							playSFX(menuClickSfx);
							PlayerPrefs.SetInt("singleMode", 1);
							tapFlag=true;
							// The wait lets the hover texture and click sound show before the
							// scene changes.
							yield return new WaitForSeconds(0.2f);
							Application.LoadLevel("game");
						    break;
							
						case "Button_BG_1P":
							startBtn.GetComponent<Renderer>().material.mainTexture = startTex_hover;
							playSFX(menuClickSfx);
							PlayerPrefs.SetInt("singleMode", 1);
							tapFlag=true;
							yield return new WaitForSeconds(0.2f);
							Application.LoadLevel("game");
						    break;
						
						case "Button_2":
							start2Btn.GetComponent<Renderer>().material.mainTexture = start2Tex_hover;
							playSFX(menuClickSfx);
							PlayerPrefs.SetInt("singleMode", 0);
							tapFlag=true;
							yield return new WaitForSeconds(0.2f);
							Application.LoadLevel("game");
						    break;
						
						case "Button_BG_2P":
							start2Btn.GetComponent<Renderer>().material.mainTexture = start2Tex_hover;
							playSFX(menuClickSfx);
							PlayerPrefs.SetInt("singleMode", 0);
							tapFlag=true;
							yield return new WaitForSeconds(0.2f);
							Application.LoadLevel("game");
						    break;
							
						case "Button_3":
							hitInfo.transform.gameObject.GetComponent<Renderer>().material.mainTexture = helpTex_hover;
							playSFX(menuClickSfx);
							tapFlag=true;
							yield return new WaitForSeconds(0.2f);
							Application.LoadLevel("help");
						    break;
						
						case "Button_4":
							hitInfo.transform.gameObject.GetComponent<Renderer>().material.mainTexture = aboutTex_hover;
							playSFX(menuClickSfx);
							tapFlag=true;
							yield return new WaitForSeconds(0.2f);
							Application.LoadLevel("credit");
						    break;
						
						case "Button_5":
							hitInfo.transform.gameObject.GetComponent<Renderer>().material.mainTexture = optionsTex_hover;
							playSFX(menuClickSfx);
							tapFlag=true;
							yield return new WaitForSeconds(0.2f);
							Application.LoadLevel("options");
						    break;
						
						// These two leave tapFlag unset, so they can be hit repeatedly; RESET
						// deletes every PlayerPrefs key.
						case "support":
							Application.OpenURL("market://details?id=YOUR-APP-ID-HERE");
						    break;
						
						case "RESET":
							PlayerPrefs.DeleteAll();
						    break;
						
					}
				}
		}
	
	
	
	/// <summary>
	/// Play is only called when the source is idle, so a click while a clip is playing starts no
	/// new sound.
	/// </summary>
	public virtual void  playSFX ( AudioClip _sfx  ){
		GetComponent<AudioSource>().clip = _sfx;
		if(!GetComponent<AudioSource>().isPlaying)
		GetComponent<AudioSource>().Play();
		}
	
	public virtual void  Main (){
		}
}
