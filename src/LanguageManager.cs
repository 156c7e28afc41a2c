/*
 * Keeps the language code for the session, read from saved preferences with English as the
 * default, and looks phrases up in the matching table; other codes return null.
 */
using UnityEngine;

[System.Serializable]
public class LanguageManager : MonoBehaviour
{
	public static string currentLang;
	
	 public void Awake ()
	{
				//current language start
			 currentLang=PlayerPrefs.GetString("GAME_LANGUAGE","EN");
	}
	
	// Translate ---
	
	public static string Translate (string _phrase)
	{
		string returnValue=null;
		switch(currentLang){
			
		case "EN":
			returnValue= (string)stringTable_EN.hashtable_EN[_phrase];
			break;
			
		case "DE":
			returnValue= (string)stringTable_DE.hashtable_DE[_phrase];
			break;
			
		}
		return returnValue;
	}
	
}
