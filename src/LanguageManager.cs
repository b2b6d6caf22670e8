/*
 * Loads one language's strings from an XML text asset in Resources into static fields, then
 * applies them to UI Text components by GameObject name. Awake loads the fonts, creates the hints
 * and help lists and loads the saved language code, so it has to run before LoadLanguage, which
 * clears those lists. A successful load stores the code in PreviewLabs.PlayerPrefs for the next
 * start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using ArabicSupport;
using PreviewLabs;

public class LanguageManager : MonoBehaviour {
	public static LanguageManager activeObject;

	/// <summary>
	/// LoadLanguage replaces this array with whatever the characters element splits into, so its
	/// length then follows the file, not numberOfChars.
	/// </summary>
	public static string[] characterName = new string[GlobalVariables.numberOfChars]{"Compass","Boots","Binoculars","GPS","Walkie Talkie","Watch","First Aid Kit","Key","Glowstick","Map","Potion","Rope",
		"Rucksack","Bow and Arrow","Notebook"};

	public static List<string> hints;
	public static Dictionary<string,string> texts;

	public static string chosenLanguage;
	public static string level = "Level";
	public static List<string> help;

	public static string path = "Langs/Jewel Mystery_";

	public static Font defaultFont;
	public static Font koreanFont;
	public static Font callBackFont;

	void Awake () {
		koreanFont = Resources.Load ("hline") as Font;
		defaultFont = Resources.Load ("Peace Sans") as Font;
		callBackFont = Resources.Load ("ArialPitanja") as Font;

		activeObject = this;
		gameObject.name = this.GetType().ToString();
		DontDestroyOnLoad(gameObject);

		hints = new List<string>();
		help = new List<string>();

		// Falls back to "uk" when no language was saved.
		chosenLanguage = PreviewLabs.PlayerPrefs.GetString("ChosenLanguage","uk");

		if(!LoadLanguage(chosenLanguage)){
			Debug.Log("Nije ucitao dictionary!");
		}

	}

	
	public static bool CheckLanguage(string lang){
		// Only checks that a resource exists at path followed by the code; it does not parse it.
		if(Resources.Load(path + lang) != null){
			return true;
		}
		return false;
	}

	public static void ChangeTexts(Text[] allTexts){
		foreach(var text in allTexts){
			try{
				// A missing key or a null dictionary throws here; the catch logs it and leaves
				// that Text's string and font unchanged, since fonts are set only after the text
				// succeeds.
				text.text = texts[text.name];
				if(chosenLanguage == "ko"){
					text.font = koreanFont;
				}else if(chosenLanguage == "rs" || chosenLanguage == "ru" || chosenLanguage == "zh" || chosenLanguage == "jp" || 
				         chosenLanguage == "gr" || chosenLanguage == "ar" || chosenLanguage == "pl" || chosenLanguage == "tr"){
					text.font = callBackFont;
				}else{
					text.font = defaultFont;
				}
			}catch{
				Debug.Log("Nema teksta za " + text.name);
			}
		}
	}

	public static bool LoadLanguage(string lang){

		try{
			TextAsset langFile = (TextAsset)Resources.Load(path + lang);
			// A missing file returns false before any static state is touched.
			if(langFile == null){
				return false;
			}
			
			XmlReader reader = XmlReader.Create(new StringReader(langFile.text));
			
			Debug.Log("LAN " + lang);
			// MoveToContent stops on the root element, so the loop's first Read moves past it and
			// the root itself never lands in texts.
			reader.MoveToContent();
			texts = new Dictionary<string, string>();
			hints.Clear();
			help.Clear();
			while (reader.Read()){
				
				if(reader.NodeType == XmlNodeType.Element){
					var currentElementName = reader.Name;
					// Steps to the node after the start tag, normally its text; an empty element
					// yields the value of whatever node follows.
					reader.Read();
					if(currentElementName == "characters"){
						
						string[] names = reader.Value.Split('|');
						//korekcija za arapski
						if(lang == "ar"){
							for(int i = 0; i < names.Length; i++){
								names[i] = ArabicFixer.Fix(names[i],false,false);
							}
						}
						characterName = names;
						
					}else if(currentElementName == "level"){
						
						string value = reader.Value;
						
						if(lang == "ar"){
							value = ArabicFixer.Fix(value,false,false);
						}
						
						// level and characterName change only when the file has those elements;
						// otherwise they keep the previous language's values.
						level = value;
						
					}else if(currentElementName == "hints"){
						
						string value = reader.Value;
						if(value.Contains("|")){
							// Only the part before the first bar is kept: "Tap gems|Swap" becomes
							// "Tap gems".
							value = value.Split('|')[0];
						}
						
						if(lang == "ar"){
							value = ArabicFixer.Fix(value,false,false);
						}
						
						hints.Add(value);
						
					}else if(currentElementName == "help"){
						string value = reader.Value;
						if(value.Contains("|")){
							value = value.Split('|')[0];
						}
						
						if(lang == "ar"){
							value = ArabicFixer.Fix(value,false,false);
						}
						
						help.Add(value);
						
					}else{
						try{
							string value = reader.Value;
							
							if(lang == "ar"){
								value = ArabicFixer.Fix(value,false,false);
							}
							
							// A repeated element name makes Add throw; the catch keeps the first
							// value and carries on.
							texts.Add(currentElementName,value);
						}catch{
							Debug.Log("Elemenat " + currentElementName + " vec postoji.");
						}
					}
				}
			}

			// Reached only when the whole file parsed, so a failed load leaves the saved language
			// as it was, while an XmlException midway leaves texts, hints and help partly filled.
			chosenLanguage = lang;
			PreviewLabs.PlayerPrefs.SetString("ChosenLanguage",lang);
			ProfileManager.SaveAtEndOfFrame();
		}catch(XmlException ex){
			Debug.Log(ex.ToString());
			return false;
		}
		return true;
	}

	public static string GetHint(){
		// The int overload excludes the upper bound, giving 0 to Count-1; with no hints it yields
		// 0 and the indexing throws.
		int i = Random.Range(0,hints.Count);
		return hints[i];
	}
}
