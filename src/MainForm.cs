/*
 * Runs the bot window: it starts and attaches to the local Skype client, watches chat message
 * events, and answers text commands by prefix, passing them to one shared Rating, Trump, Dice,
 * CharacterControl or UserControl helper and sending the reply into the same chat. The helpers are
 * created once in the constructor and live as long as the form, so registrations and hands carry
 * over between messages. Player records are keyed by the sender's display name.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SkypeDeTRPG
{
    public partial class MainForm : Form
    {
        SKYPE4COMLib.Skype skype;
        /// <summary>
        /// Both fields are overwritten by each handled message, so they only describe the message
        /// being handled now.
        /// </summary>
        SKYPE4COMLib.Chat chat;
        String strMessage;
        Hashtable htbThread;
        Trump trump;
        Hashtable charTable;
        UserControl UserControl;
        CharacterControl CharacterControl;
        Rating Rating;

        public MainForm()
        {
            InitializeComponent();

            // Skypeとコマンドの処理を用意する
            skype = new SKYPE4COMLib.Skype();
            trump = new Trump();
            Rating = new Rating();
            UserControl = new UserControl();
            CharacterControl = new CharacterControl();
            // Subscribed here, ahead of the Attach call in MainForm_Load.
            skype.MessageStatus += new SKYPE4COMLib._ISkypeEvents_MessageStatusEventHandler(skype_MessageStatus);
        }

        // 終了
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // アプリケーションを終了します
            Application.Exit();
        }

        // 設定
        private void SettingButton_Click(object sender, EventArgs e)
        {
            // Settingのインスタンスを作る
            SettingForm frm = new SettingForm();

            // 設定画面を表示
            frm.ShowDialog();
        }

        // ［ロード］イベント
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Starting the client and attaching are tried separately and any exception is ignored,
            // so the window still opens when either step throws.
            try
            {
                if (!skype.Client.IsRunning)
                {
                    // skypeを呼び出す
                    skype.Client.Start(false, true);
                }
            }
            catch (System.Exception)
            {
            }
            try
            {
                skype.Attach(7, false);
            }
            catch (System.Exception)
            {
            }

        }

        // メッセージを取得するスレッド
        private void skype_MessageStatus(SKYPE4COMLib.ChatMessage pMessage, SKYPE4COMLib.TChatMessageStatus Status)
        {
            String strUser = "";
            // Sent messages are handled as well as received ones, so commands typed from this
            // account also run; replies beginning with ■ match none of the prefixes below.
            if (pMessage.Status == SKYPE4COMLib.TChatMessageStatus.cmsReceived || pMessage.Status == SKYPE4COMLib.TChatMessageStatus.cmsSent)
            {
                // 該当チャットを開く
                chat = skype.get_Chat(pMessage.Chat.Name);
                // 受け取ったメッセージを小文字にして、strMessageに入れる
                strMessage = pMessage.Body.ToLower();
                // 送ってきた人の名前も取得しとく
                strUser = pMessage.FromDisplayName;

                //ここから判定と処理
                if (strMessage.IndexOf("レーティングセット") == 0 || strMessage.IndexOf("れーてぃんぐせっと") == 0)
                {
                    // Commands match only at the start of the lowered body; this test must stay
                    // ahead of the plain レーティング test, since レーティングセット also starts with レーティング.
                    chat.SendMessage("■ " + this.Rating.setRating(strMessage));
                }
                // トランプセットかな
                else if (strMessage.IndexOf("トランプセット") == 0 || strMessage.IndexOf("とらんぷせっと") == 0)
                {
                    // 送信者チャットに送る                    
                    chat.SendMessage(trump.initialize(strMessage));
                } else if (strMessage.IndexOf("レーティング") == 0 || strMessage.IndexOf("れーてぃんぐ") == 0) //レーティング実行
                {
                    //	送信者チャットに送る                    
                    chat.SendMessage("■" + strUser + "さん＞ " + this.Rating.getRating(strMessage));
                }
                else if (strMessage.IndexOf("参加者一覧") == 0 || strMessage.IndexOf("参加者一覧") == 0)
                {
                    // 送信者チャットに送る
                    chat.SendMessage("■参加者一覧＞ "+this.UserControl.all());
                }
                else if (strMessage.IndexOf("サイコロ") == 0 || strMessage.IndexOf("さいころ") == 0)
                {
                    //	送信者チャットに送る                    
                    chat.SendMessage("■" + strUser + "さん＞ " + (new Dice(strMessage)).DiceRoll);
                }
                else if (strMessage.IndexOf("手札@") == 0 || strMessage.IndexOf("手札＠") == 0)
                {
                    //	送信者チャットに送る                    
                    chat.SendMessage("■" + strUser + "さん＞ " + this.CharacterControl.checkTrump(strUser, this.CharacterControl.get(strUser)));
                }
                else if (strMessage.IndexOf("ドロー") == 0 || strMessage.IndexOf("どろー") == 0)
                {
                    // The third argument is always "Win" here, whatever the sender set with 参加@.
                    string drowCard = trump.drowTrump(strMessage, strUser, "Win");
                    // 引いたカードを送信者のキャラクターの手札に加える (エラーは改行を含む)
                    if (drowCard.IndexOf("\r\n") < 0)
                    {
                        // Has no effect for senders without a 登録@ record.
                        this.CharacterControl.addTrump(strUser, drowCard);
                    }
                    //	送信者チャットに送る                    
                    chat.SendMessage("■" + strUser + "さん＞ " + drowCard);
                }

                else if (strMessage.IndexOf("登録@") == 0 || strMessage.IndexOf("登録＠") == 0)
                {
                    // charaName receives the whole lowered message, prefix included; on
                    // re-registration add copies every field of this fresh object, hand included,
                    // onto the stored record.
                    Character character = new Character();
                    character.userName = strUser;
                    character.charaName = strMessage;
                    chat.SendMessage("■" + strUser + "さん＞ " + this.CharacterControl.add(strUser, character));

                }
                else if (strMessage.IndexOf("参加@") == 0 || strMessage.IndexOf("参加＠") == 0)
                {
                    //	送信者チャットに送る
                    chat.SendMessage("■" + strUser + "さん＞ " + this.UserControl.add(strMessage, strUser));
                }
            }
        }

        private void aboutToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Aboutのインスタンスを作る
            About frm = new About();

            // Aboutを表示
            frm.ShowDialog();
        }
    }
}
