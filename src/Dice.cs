/*
 * Parses a dice expression from a chat message and rolls it: the DiceRoll getter normalizes the
 * text in place, splits it into signed terms, rolls each NdM term and adds or subtracts constants,
 * then builds a Japanese reply listing the rolls and total, or returns an error message.
 */
using System;

namespace SkypeDeTRPG{
	class Dice{
		String strMessage;

		public Dice(String OriginalSkypeString){
			strMessage = OriginalSkypeString;
		}

		public String DiceRoll{
			get {
				
				
				// 不要な文字列を消去
				strMessage = strMessage.Replace("さいころ", "");
				strMessage = strMessage.Replace("サイコロ", "");

				// 数字の余計な空白を消去、全角数字を半角に置換。
				string strResult = "";
				// Both strings are aligned by position, so a full-width character found at index n
				// in strZen is replaced by the character at index n in strHan, e.g. Ｄ becomes D.
				string strHan = "0123456789-+Dd ";
				string strZen = "０１２３４５６７８９－＋Ｄｄ　";
				string moji = "";
				int pos = 0;
				string strRetVal = "";
				for (int i = 0; i < strMessage.Length; i++)
				{
					moji = strMessage.Substring(i, 1);
					pos = strZen.IndexOf(moji, 0);
					if (pos >= 0)
					{
						moji = strHan.Substring(pos, 1);
					}
					 strResult += moji;
				}
				strMessage = strResult;
				strResult = "";
				// Lowering comes after the width mapping so that Ｄ, already turned into D, also
				// becomes d.
				strMessage = strMessage.ToLower().TrimStart();
				//半角スペースがあった場合、その前までを使用する
				if (strMessage.IndexOf(" ", 0) > 0)
				{
					strMessage = strMessage.Substring(0, strMessage.IndexOf(" ", 0));
				}
				// Marking each sign with @ turns "2d6+3" into "2d6@+3", which splits into "2d6"
				// and "+3"; a leading sign leaves an empty first term, which matches no branch
				// below and is skipped.
				strMessage = strMessage.Replace("+", "@+");
				strMessage = strMessage.Replace("-", "@-");
				String[] dicelist = strMessage.Split('@');
				int result = 0;
				Random ran = new Random();
				for (int i = 0; i < dicelist.Length; i++)
				{
					string strSign = "";
					int ntmp = 0;
					if (dicelist[i].Length > 0 && (dicelist[i].Substring(0,1) == "+" || dicelist[i].Substring(0, 1) == "-"))
					{
						strSign = dicelist[i].Substring(0,1);
						dicelist[i] = dicelist[i].Substring(1);
					}
				
					if (dicelist[i].IndexOf("dd", 0) >= 0)
					{
						return "入力に不正な内容が含まれます";
					}
					if (dicelist[i].IndexOf('d', 0) >= 0)
					{
						int nVal = 0;
						string[] diceParts = dicelist[i].Split('d');
						// An empty count or face part defaults to one die or six faces, so "d"
						// rolls 1d6 and "2d" rolls 2d6.
						if (diceParts[0] == "")
						{
							diceParts[0] = "1";
						}
						if (!int.TryParse(diceParts[0], out ntmp))
						{
							return "入力に不正な内容が含まれます";
						}
						int roll = 0;
						string strRolls = "";
						int[] rolls = new int[int.Parse(diceParts[0])];
						for (int j = 0; j < int.Parse(diceParts[0]); j++)
						{
							if (diceParts[1] == "")
							{
								diceParts[1] = "6";
							}

							if (!int.TryParse(diceParts[1], out ntmp))
							{
								return "入力に不正な内容が含まれます";
							}
							
							roll = ran.Next(int.Parse(diceParts[1])) + 1;
							nVal += roll;
							rolls[j] = roll;
						}
						if (strSign == "-")
						{
							result -= nVal;
						}
						else {
							result += nVal;
						}
						
						// Only multi-die terms list their sorted rolls, e.g. 2d6 rolling 4 and 1
						// gives "5(1+4)".
						if (int.Parse(diceParts[0]) > 1)
						{
							Array.Sort(rolls);
							strRolls = '(' + rolls[0].ToString();
							for (int j = 1; j < rolls.Length; j++)
							{
								strRolls += '+' + rolls[j].ToString() ;
							}
							strRolls += ")";
						}
						else {
							strRolls = "";
						}
						strResult = strResult + " と " + nVal + strRolls;
					}
					else if (int.TryParse(dicelist[i], out ntmp))
					{
						if (strSign == "-")
						{
							strResult = strResult + " に -" + int.Parse(dicelist[i]) + " で";
							result -= int.Parse(dicelist[i]);
						}else{
							strResult = strResult + " に " + int.Parse(dicelist[i]) + " で";
						result += int.Parse(dicelist[i]);
						}
					}

				}

				if (strResult != "")
				{
					// Removes the three-character joiner before the first term; for 2d6+3 this
					// gives "5(1+4) に 3 で" and the reply "コロコロ…… 5(1+4) に 3 で 合計 8 です".
					strResult = strResult.Substring(3);
					if (strResult.IndexOf("で", 0) < 0)
					{
						strResult += " で";
					}
					strRetVal = "コロコロ…… " + strResult + " 合計 " + result + " です";
					// With several constants each one ends in で, so the joins between them read "で
					// に" and become と, e.g. "に 3 と -1 で".
					strRetVal = strRetVal.Replace("で に", "と");
					return strRetVal;
				}
				else
				{
					return "入力に不正な内容が含まれます";
				}

			}
		}
	}
 }
