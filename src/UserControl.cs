/*
 * Tracks chat participants by display name, each with a computer type parsed from the 参加 command.
 */
using System;
using System.Collections.Generic;

namespace SkypeDeTRPG{
	class UserControl{
		Dictionary<string,User> userTable=new Dictionary<string, User>();

		public string add(string key,string userName){
			// After removing 参加 and both at-signs, the remaining text picks the type: empty or one
			// of the listed Windows spellings gives "Win", anything else "other".
			key = key.Replace("参加", "");
			key = key.Replace("@", "");
			key = key.Replace("＠", "");

			User user = new User();
			switch(key){
				case "":
				case "Win":
				case "win":
				case "WIN":
				case "Windows":
				case "windows":
				case "WINDOWS":
				case "ウィン":
				case "うぃん":
				case "うぃんどｗｓ":
				case "うぃんどうず":
				case "ウィンドウズ":
					user.userComputer="Win";
					break;
				default:
					user.userComputer="other";
					break;

			}
			if (!userTable.ContainsKey(userName))
			{
				user.userName = userName;
				userTable.Add(userName, user);
				return "情報を追加しました";
			}else{
						userTable[userName].userComputer = user.userComputer;
						userTable[userName].userName = userName;
						return "情報を更新しました";
					}

		}

		public User get(string key){
			// Throws KeyNotFoundException for an unknown name, unlike del, which reports it as
			// text.
			return userTable[key];
		}

		public string del(string key)
		{
			if (userTable.ContainsKey(key))
			{
				userTable.Remove(key);
				return "登録データを削除しました";
			}
			else {
				return "登録データが見つかりません";
			}

		}

		public string all(){
			string outputstr="";
				foreach (string key in userTable.Keys) {
				outputstr = outputstr +" / "+ key ;
				}

			if (outputstr.Length > 0)
			{
				// Strips the leading " / ", so names a and b give "a / b".
				outputstr = outputstr.Substring(3);
			}
			return outputstr;
		}

		public int count(){

			return userTable.Count;

		}

	}
}
