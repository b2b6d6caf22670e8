// A small working replacement for the ArabicSupport library, written from its callers: it turns
// Arabic in reading order into what a left-to-right text renderer must be given to show it right.
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ArabicSupport {
	public static class ArabicFixer {
		const char hamza = '\u0621';
		const char lam = '\u0644';
		// Letters that join only the letter before them; they have two forms, isolated and final.
		const string rightJoining = "\u0622\u0623\u0624\u0625\u0627\u0629\u062F\u0630\u0631\u0632\u0648\u0649";
		// Alefs that make one ligature with a lam before them, in the ligatures' order.
		const string alefs = "\u0622\u0623\u0625\u0627";

		public static string Fix(string text, bool showTashkeel, bool useHinduNumbers){
			char[] chars = text.Where(c => showTashkeel || !IsHaraka(c))
				.Select(c => useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + '\u0660') : c).ToArray();
			var shaped = new StringBuilder();
			for(int i = 0; i < chars.Length; i++){
				char c = chars[i];
				if(!IsLetter(c)){
					shaped.Append(c);
					continue;
				}
				// Harakat sit on a letter and do not break the joining of its neighbours.
				int before = i - 1;
				while(before >= 0 && IsHaraka(chars[before])) before--;
				int after = i + 1;
				while(after < chars.Length && IsHaraka(chars[after])) after++;
				char next = after < chars.Length ? chars[after] : ' ';
				bool joinsBefore = c != hamza && before >= 0 && JoinsAfter(chars[before]);
				if(c == lam && alefs.IndexOf(next) >= 0){
					shaped.Append((char)(0xFEF5 + 2 * alefs.IndexOf(next) + (joinsBefore ? 1 : 0)));
					for(i++; i < after; i++) shaped.Append(chars[i]);
					continue;
				}
				bool joinsAfter = JoinsAfter(c) && IsLetter(next) && next != hamza;
				// Forms in order: isolated, final, initial, medial.
				shaped.Append((char)(FirstForm(c) + (joinsBefore ? 1 : 0) + (joinsAfter ? 2 : 0)));
			}
			string reversed = new string(shaped.ToString().Reverse().ToArray());
			return Regex.Replace(reversed, @"[A-Za-z\d]+", run => new string(run.Value.Reverse().ToArray()));
		}

		static bool IsLetter(char c){
			return (c >= '\u0621' && c <= '\u063A') || (c >= '\u0641' && c <= '\u064A');
		}

		static bool IsHaraka(char c){
			return c >= '\u064B' && c <= '\u0652';
		}

		static bool JoinsAfter(char c){
			return IsLetter(c) && c != hamza && rightJoining.IndexOf(c) < 0;
		}

		/// <summary>
		/// Presentation Forms-B lists the letters in order from U+FE80: hamza with one form, the
		/// right-joining letters with two, all others with four.
		/// </summary>
		static int FirstForm(char c){
			int code = 0xFE80;
			for(char letter = hamza; letter < c; letter++){
				if(IsLetter(letter)) code += letter == hamza ? 1 : rightJoining.IndexOf(letter) >= 0 ? 2 : 4;
			}
			return code;
		}
	}
}
