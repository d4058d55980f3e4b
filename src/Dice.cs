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
				string strDot = "0123456789-+Dd ";
				string StrZen = "０１２３４５６７８９－＋Ｄｄ　";
				string moji = "";
				int pos = 0;
				string strRetVal = "";
				for (int i = 0; i < strMessage.Length; i++)
				{
					moji = strMessage.Substring(i, 1);
					pos = StrZen.IndexOf(moji, 0);
					if (pos >= 0)
					{
						moji = strDot.Substring(pos, 1);
					}
					 strResult += moji;
				}
				strMessage = strResult;
				strResult = "";
				strMessage = strMessage.ToLower().TrimStart();
				//半角スペースがあった場合、その前までを使用する
				if (strMessage.IndexOf(" ", 0) > 0)
				{
					strMessage = strMessage.Substring(0, strMessage.IndexOf(" ", 0));
				}
				strMessage = strMessage.Replace("+", "@+");
				strMessage = strMessage.Replace("-", "@-");
				String[] dicelist = strMessage.Split('@');
				int result = 0;
				Random ran = new Random();
				for (int i = 0; i < dicelist.Length; i++)
				{
					string strMojo = "";
					int ntmp = 0;
					if (dicelist[i].Length > 0 && (dicelist[i].Substring(0,1) == "+" || dicelist[i].Substring(0, 1) == "-"))
					{
						strMojo = dicelist[i].Substring(0,1);
						dicelist[i] = dicelist[i].Substring(1);
					}
				
					if (dicelist[i].IndexOf("dd", 0) >= 0)
					{
						return "入力に不正な内容が含まれます";
					}
					if (dicelist[i].IndexOf('d', 0) >= 0)
					{
						int nVal = 0;
						string stmpk = "";
						string[] testtmp = dicelist[i].Split('d');
						if (testtmp[0] == "")
						{
							testtmp[0] = "1";
						}
						if (!int.TryParse(testtmp[0], out ntmp))
						{
							return "入力に不正な内容が含まれます";
						}
						int tmpresult = 0;
						string tmpLong = "";
						int[] tmpcnt = new int[int.Parse(testtmp[0])];
						for (int j = 0; j < int.Parse(testtmp[0]); j++)
						{
							if (testtmp[1] == "")
							{
								testtmp[1] = "6";
							}

							if (!int.TryParse(testtmp[1], out ntmp))
							{
								return "入力に不正な内容が含まれます";
							}
							
							tmpresult = ran.Next(int.Parse(testtmp[1])) + 1;
							nVal += tmpresult;
							tmpcnt[j] = tmpresult;
						}
						if (strMojo == "-")
						{
							result -= nVal;
						}
						else {
							result += nVal;
						}
						
						if (int.Parse(testtmp[0]) > 1)
						{
							Array.Sort(tmpcnt);
							tmpLong = '(' + tmpcnt[0].ToString();
							for (int j = 1; j < tmpcnt.Length; j++)
							{
								tmpLong += '+' + tmpcnt[j].ToString() ;
							}
							tmpLong += ")";
						}
						else {
							tmpLong = "";
						}
						stmpk = stmpk + " と " + nVal + tmpLong;
						strResult = strResult + stmpk;
					}
					else if (int.TryParse(dicelist[i], out ntmp))
					{
						if (strMojo == "-")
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
					strResult = strResult.Substring(3);
					if (strResult.IndexOf("で", 0) < 0)
					{
						strResult += " で";
					}
					strRetVal = "コロコロ…… " + strResult + " 合計 " + result + " です";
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
