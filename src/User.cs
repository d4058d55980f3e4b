/*
 * Plain holder that pairs a user name with the computer string recorded for that user. Both
 * properties are unvalidated get/set wrappers over private fields.
 */
namespace SkypeDeTRPG
{
    class User
    {
        private string strUserName;     //ユーザー名
        private string strComputer;     //最初に利用したコンピュータ

        //ユーザー名を取得と保存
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

        //利用コンピュータ名を取得と保存
        public string userComputer
        {
            get
            {
                return strComputer;
            }
            set
            {
                strComputer = value;
            }
        }
    }
}
