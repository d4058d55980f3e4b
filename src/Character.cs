/*
 * Holds one player's character record: the owning user name, the character's formal name and
 * reading, a card string array, and the fumble and critical thresholds used in checks. Every value
 * is a plain get/set pair with no validation. The only logic is userChk, which compares the stored
 * owner with a given name.
 */
using System;

namespace SkypeDeTRPG
{
    class Character
    {
        //キャラクターの管理
        private string strUserName;     //ユーザー名
        private string strCharaName;    //キャラの名前
        private string strCharaNickname;//キャラのふりがな
        //  0 : 正式名称
        //  1 : ふりがな

        private string[] strTrump = new string[0];       //トランプ
        //  [0] : トランプチェック
        //  [1] : つぶし

        private int intFumble;          //判定ファンブル
        private int intCritical;        //判定クリティカル

        //ユーザーの取得と保存
        public string userName
        {
            get
            {
                return strUserName;
            }
            set
            {
                strUserName = value;
            }
        }

        //キャラ正式名称の取得と保存
        public string charaName
        {
            get
            {
                return strCharaName;
            }
            set
            {
                strCharaName = value;
            }
        }

        //キャラふりがなの取得と保存
        public string charaNickame
        {
            get
            {
                return strCharaNickname;
            }
            set
            {
                strCharaNickname = value;
            }
        }

        //トランプの取得と保存
        public string[] Trump
        {
            get
            {
                return strTrump;
            }
            set
            {
                strTrump = value;
            }
        }

        //ファンブル値の取得と保存
        public int fumble
        {
            get
            {
                return intFumble;
            }
            set
            {
                intFumble = value;
            }
        }

        //クリティカル値の取得と保存
        public int critical
        {
            get
            {
                return intCritical;
            }
            set
            {
                intCritical = value;
            }
        }

        //キャラクターの所有者チェック
        public Boolean userChk(string name)
        {
            // This is an ordinal, case-sensitive comparison against the stored owner. userName
            // must be assigned first, because calling Equals on a null userName throws a
            // NullReferenceException.
            if (userName.Equals(name))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
