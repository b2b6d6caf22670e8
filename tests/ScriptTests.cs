using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The scripts keep static state, so every test sits in this one class and they run one after
/// another. Each starts with nothing saved and removes the language files it wrote.
/// </summary>
public class ScriptTests : System.IDisposable {
	static readonly string resources = Path.Combine(System.AppContext.BaseDirectory, "Resources");

	public ScriptTests(){
		// File.Delete does not throw when the file is missing, so the first test starts cleanly
		// too.
		File.Delete(Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt"));
	}

	public void Dispose(){
		// Only files ending in _uk.xml are kept; every other file in Langs, including each one
		// WriteLanguage made, is deleted.
		foreach(var file in Directory.GetFiles(Path.Combine(resources, "Langs")).Where(file => !file.EndsWith("_uk.xml"))){
			File.Delete(file);
		}
	}

	static void WriteLanguage(string lang, string body){
		// The name follows LanguageManager.path plus the code plus .xml, which is where
		// LoadLanguage and CheckLanguage find it in these tests. The body is wrapped in a single
		// language root element.
		File.WriteAllText(Path.Combine(resources, LanguageManager.path + lang + ".xml"), "<language>" + body + "</language>");
	}

	static void StartLanguageManager(){
		// A new GameObject each time, so Awake runs again and rereads the fonts and the saved
		// choice.
		new GameObject().AddComponent<LanguageManager>();
	}

	[Fact]
	public void IconSetsLoadOnceKeyedBySpriteName(){
		new GameObject().AddComponent<GlobalVariables>();
		Assert.Equal("Compass", GlobalVariables.inventoryToolsL1["Compass"].name);
		Assert.Equal("Boots", GlobalVariables.inventoryToolsL2["Boots"].name);
		Assert.Equal("Binoculars", GlobalVariables.inventoryToolsL3["Binoculars"].name);
		Assert.Equal("GPS", GlobalVariables.inventoryToolsL4["GPS"].name);

		// A second instance takes over activeObject and its object's name, but each icon
		// dictionary still holds one entry.
		var second = new GameObject().AddComponent<GlobalVariables>();
		Assert.Same(second, GlobalVariables.activeObject);
		Assert.Equal("GlobalVariables", second.gameObject.name);
		Assert.Equal(new[]{ 1, 1, 1, 1 }, new[]{ GlobalVariables.inventoryToolsL1.Count, GlobalVariables.inventoryToolsL2.Count,
			GlobalVariables.inventoryToolsL3.Count, GlobalVariables.inventoryToolsL4.Count });
	}

	[Fact]
	public void StartLoadsFontsAndSavedChoiceElseUk(){
		StartLanguageManager();
		Assert.Equal("uk", LanguageManager.chosenLanguage);
		Assert.Equal("hline", LanguageManager.koreanFont.name);
		Assert.Equal("Peace Sans", LanguageManager.defaultFont.name);
		Assert.Equal("ArialPitanja", LanguageManager.callBackFont.name);

		WriteLanguage("de", "<level>Stufe</level>");
		Assert.True(LanguageManager.LoadLanguage("de"));
		// A successful LoadLanguage saves the choice, so the next start picks de instead of the
		// default uk.
		StartLanguageManager();
		Assert.Equal("de", LanguageManager.chosenLanguage);
	}

	[Fact]
	public void CheckLanguageTellsWhetherItsFileExists(){
		Assert.True(LanguageManager.CheckLanguage("uk"));
		Assert.False(LanguageManager.CheckLanguage("xx"));
	}

	[Fact]
	public void LoadLanguageReadsEveryElement(){
		StartLanguageManager();
		// Expected: characters splits at every '|'; hints and help keep only the part before the
		// first '|' of each element; of two Play elements, the first wins.
		WriteLanguage("de", "<characters>Kompass|Stiefel</characters><level>Stufe</level><hints>Tipp|zwei</hints><hints>Noch einer</hints>" +
			"<help>Hilfe|Seite</help><Play>Spielen</Play><Play>Zweiter</Play>");
		Assert.True(LanguageManager.LoadLanguage("de"));
		Assert.Equal(new[]{ "Kompass", "Stiefel" }, LanguageManager.characterName);
		Assert.Equal("Stufe", LanguageManager.level);
		Assert.Equal(new[]{ "Tipp", "Noch einer" }, LanguageManager.hints);
		Assert.Equal(new[]{ "Hilfe" }, LanguageManager.help);
		Assert.Equal("Spielen", LanguageManager.texts["Play"]);
		Assert.Equal("de", LanguageManager.chosenLanguage);
	}

	[Fact]
	public void LoadLanguageReshapesArabicOnlyForAr(){
		StartLanguageManager();
		string body = "<characters>\u0633\u0644\u0627\u0645</characters><level>\u0645\u0631\u062D\u0628\u0627</level>";
		WriteLanguage("ar", body);
		Assert.True(LanguageManager.LoadLanguage("ar"));
		// Traced through ArabicFixer: sin joins forward, giving initial U+FEB3; lam plus alef
		// gives U+FEF5 + 2*3 + 1 = U+FEFC; mim after alef stands isolated, U+FEE1; then the order
		// is reversed.
		Assert.Equal("\uFEE1\uFEFC\uFEB3", LanguageManager.characterName[0]);
		Assert.Equal("\uFE8E\uFE92\uFEA3\uFEAE\uFEE3", LanguageManager.level);

		WriteLanguage("fa", body);
		Assert.True(LanguageManager.LoadLanguage("fa"));
		// Any code but ar keeps the Arabic text unshaped.
		Assert.Equal("\u0645\u0631\u062D\u0628\u0627", LanguageManager.level);
	}

	[Fact]
	public void LoadLanguageFailsAndKeepsTheChoice(){
		StartLanguageManager();
		var texts = LanguageManager.texts;
		string[] hints = LanguageManager.hints.ToArray();
		string[] help = LanguageManager.help.ToArray();
		Assert.False(LanguageManager.LoadLanguage("xx"));
		Assert.Equal("uk", LanguageManager.chosenLanguage);
		// A failed load leaves the same dictionary object, not just equal contents.
		Assert.Same(texts, LanguageManager.texts);
		Assert.Equal(hints, LanguageManager.hints);
		Assert.Equal(help, LanguageManager.help);

		// The unclosed hints element makes the XML malformed, so the load fails and nothing is
		// saved.
		WriteLanguage("bad", "<level>Kaputt</level><hints>");
		Assert.False(LanguageManager.LoadLanguage("bad"));
		Assert.Equal("uk", LanguageManager.chosenLanguage);
		StartLanguageManager();
		Assert.Equal("uk", LanguageManager.chosenLanguage);
	}

	[Fact]
	public void ChangeTextsSetsTextAndFontByLanguage(){
		StartLanguageManager();
		var play = new Text{ name = "PlayText", text = "?" };
		var unknown = new Text{ name = "NoSuchText", text = "kept" };
		LanguageManager.ChangeTexts(new[]{ play, unknown });
		Assert.Equal("Play", play.text);
		Assert.Equal("Peace Sans", play.font.name);
		Assert.Equal("kept", unknown.text);
		Assert.Null(unknown.font);

		// The font is chosen from chosenLanguage: ko gives the Korean font, ru the fallback font,
		// uk the default.
		LanguageManager.chosenLanguage = "ko";
		LanguageManager.ChangeTexts(new[]{ play });
		Assert.Equal("hline", play.font.name);
		LanguageManager.chosenLanguage = "ru";
		LanguageManager.ChangeTexts(new[]{ play });
		Assert.Equal("ArialPitanja", play.font.name);
	}

	[Fact]
	public void GetHintGivesALoadedHint(){
		StartLanguageManager();
		// GetHint picks at random, so only membership is checked.
		Assert.Contains(LanguageManager.GetHint(), LanguageManager.hints);
	}
}
