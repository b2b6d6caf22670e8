// Does the engine's part for the game scripts: adds them to GameObjects (their Awake runs), then
// runs the language manager's jobs and prints what they give.
// Usage: dotnet run --project example -- [language] [textName ...]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

class Program {
	static void Main(string[] args){
		new GameObject().AddComponent<GlobalVariables>();
		new GameObject().AddComponent<LanguageManager>();
		Console.WriteLine("Icons: " + GlobalVariables.inventoryToolsL1.Count + " " + GlobalVariables.inventoryToolsL2.Count + " " +
			GlobalVariables.inventoryToolsL3.Count + " " + GlobalVariables.inventoryToolsL4.Count);
		Console.WriteLine("Language: " + LanguageManager.chosenLanguage);
		PrintLevelAndItems();

		if(args.Length > 0){
			Console.WriteLine("CheckLanguage(" + args[0] + "): " + LanguageManager.CheckLanguage(args[0]));
			Console.WriteLine("LoadLanguage(" + args[0] + "): " + LanguageManager.LoadLanguage(args[0]));
			PrintLevelAndItems();
		}

		Text[] texts = args.Skip(1).Select(textName => new Text{ name = textName, text = "(placeholder)" }).ToArray();
		LanguageManager.ChangeTexts(texts);
		foreach(var text in texts){
			Console.WriteLine("Text " + text.name + ": " + text.text + " [" + (text.font == null ? "no font" : text.font.name) + "]");
		}
		Console.WriteLine("Hint: " + LanguageManager.GetHint());
	}

	static void PrintLevelAndItems(){
		Console.WriteLine("Level: " + LanguageManager.level);
		Console.WriteLine("Items: " + string.Join(", ", LanguageManager.characterName));
	}
}
