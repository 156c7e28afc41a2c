using UnityEngine;

[System.Serializable]
public partial class changeLanguage : MonoBehaviour
{
	public bool is3dText;
	public bool needsColoredFont=true;
	public string langEntry;
	
	//fonts to be used in each case
	Font enFont;
	Material enFontMat;
	
	Font generalFont;
	Material generalFontMat;
	
	/// <summary>
	/// Loads fonts by resource path; a wrong path gives null, which is only noticed when they are
	/// used.
	/// </summary>
	public void Awake ()
	{
		//No alignment in unity default font
			enFont=  (Font)Resources.Load("Fonts/special/BigBottom_1",typeof(Font));
			enFontMat= (Material)Resources.Load("Fonts/special/BigBottom_1",typeof(Material));
		
			generalFont=(Font)Resources.Load("Fonts/general/general_copy",typeof(Font));
			generalFontMat=(Material)Resources.Load("Fonts/general/general_copy",typeof(Material));
		
	}
	
	// Use this for initialization
	public void Start ()
	{
		//if it is a 3d text at all
			if(is3dText){
		
				// Both languages pass the same font and material with left-to-right layout; only
				// the name and index differ.
				if(LanguageManager.currentLang=="EN")
					setLanguageSpecificAttributes("ENGLISH",0,"LTR",enFont,enFontMat,false);

				// Text is set after the font, using the language already in LanguageManager, so
				// that component must finish Awake before this Start runs.
				if(LanguageManager.currentLang=="DE")
					setLanguageSpecificAttributes("GERMAN",1,"LTR",enFont,enFontMat,false);
			((TextMesh)GetComponent(typeof(TextMesh))).text=LanguageManager.Translate(langEntry);
		}
	}
	
	// Puts the language's font and material on the text when it needs a coloured font; otherwise the
	// text keeps the font it has.
	void setLanguageSpecificAttributes (string _langName, int _langIndex, string _textDirection, Font _font, Material _fontMat, bool _isRightToLeft)
	{
		if(needsColoredFont){
			((TextMesh)GetComponent(typeof(TextMesh))).font=_font;
			GetComponent<Renderer>().material=_fontMat;
		}
	}
	
}
