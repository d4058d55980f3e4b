/*
 * Keeps a per-key table of Character records: add inserts or overwrites one, get looks one up,
 * addTrump appends drawn cards to its hand and checkTrump renders that hand as text.
 */
using System;
using System.Collections.Generic;

namespace SkypeDeTRPG{
	class CharacterControl{
		Dictionary<string,Character> characterTable=new Dictionary<string, Character>();

		/// <summary>
		/// A new key stores the passed object itself; an existing key keeps its stored object and
		/// copies six fields onto it.
		/// </summary>
		public string add(string key,Character character){
			if (!characterTable.ContainsKey(key))
			{
				characterTable.Add(key, character);
				return "情報を追加しました";
			}else{
				characterTable[key].userName = character.userName;
				characterTable[key].charaName = character.charaName;
				characterTable[key].charaNickame = character.charaNickame;
				characterTable[key].Trump = character.Trump;
				characterTable[key].fumble = character.fumble;
				characterTable[key].critical = character.critical;
				return "情報を更新しました";
					}

		}

		public Character get(string key){
			return characterTable.ContainsKey(key) ? characterTable[key] : null;
		}

		/// <summary>
		/// Splits on exactly ", ", so "a, b" appends two cards; an unknown key is ignored.
		/// </summary>
		public void addTrump(string key, string drowCard){
			if (characterTable.ContainsKey(key))
			{
				List<string> hand = new List<string>(characterTable[key].Trump);
				hand.AddRange(drowCard.Split(new string[] { ", " }, StringSplitOptions.None));
				characterTable[key].Trump = hand.ToArray();
			}
		}

		public string trushTrump(string trush, Character character)
		{
			string[] trushs = trush.Split(',');
			for (int i = 0; i < trushs.Length; i++)
			{
				if(trushs[i] == character.Trump[i])
				{
					
				}
			}
			return "";
		}

		public string checkTrump(string key, Character character)
		{
			string outputStr = "";
			if (character == null)
			{
				return "登録データが見つかりません";
			}
			for (int i = 0; i < character.Trump.Length; i++)
			{
				outputStr = outputStr + " , " + character.Trump[i];
			}
			if (outputStr.Length > 0)
			{
				// Drops the leading " , " separator, so a hand of a and b becomes "a , b"; an
				// empty hand returns an empty string.
				outputStr = outputStr.Substring(3);
			}
			return outputStr;
		}

	}
}
