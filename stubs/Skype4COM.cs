// Skype4COM の代用品 (stand-in)。本物の Skype クライアントと Skype4COM はここでは使えないため、
// MainForm が呼ぶメンバーだけを持つ。Attach の後、標準入力の1行「名前: 本文」を1つのチャットで
// その名前のプレイヤーから受け取ったメッセージとして、ウィンドウのスレッドで MessageStatus を起こす。
// SendMessage は本文を標準出力へ書く。答えはすべてプロジェクトのコードが作る。
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SKYPE4COMLib
{
    public enum TChatMessageStatus
    {
        cmsSent,
        cmsReceived
    }

    public delegate void _ISkypeEvents_MessageStatusEventHandler(ChatMessage pMessage, TChatMessageStatus Status);

    public class Client
    {
        public bool IsRunning { get; private set; }

        /// <summary>
        /// This stub only sets IsRunning and ignores both arguments, whereas Skype4COM's Start
        /// launches the Skype client.
        /// </summary>
        public void Start(bool Minimized, bool Nosplash)
        {
            IsRunning = true;
        }
    }

    public class Chat
    {
        public Chat(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void SendMessage(string MessageText)
        {
            Console.Out.WriteLine(MessageText);
        }
    }

    public class ChatMessage
    {
        public TChatMessageStatus Status { get; set; }
        public Chat Chat { get; set; }
        public string Body { get; set; }
        public string FromDisplayName { get; set; }
    }

    public class Skype
    {
        readonly Client client = new Client();

        public event _ISkypeEvents_MessageStatusEventHandler MessageStatus;

        public Client Client
        {
            get { return client; }
        }

        /// <summary>
        /// Each call builds a new Chat that holds just the name, unlike Skype4COM, which returns
        /// the client's chat with that name.
        /// </summary>
        public Chat get_Chat(string Name)
        {
            return new Chat(Name);
        }

        // 標準入力を読み始める
        public void Attach(int Protocol, bool Wait)
        {
            SynchronizationContext window = SynchronizationContext.Current;
            TextReader input = Console.In;
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    int colon = line.IndexOf(':');
                    if (colon < 0)
                    {
                        continue;
                    }
                    ChatMessage message = new ChatMessage();
                    message.Status = TChatMessageStatus.cmsReceived;
                    message.Chat = new Chat("stdin");
                    message.FromDisplayName = line.Substring(0, colon).Trim();
                    message.Body = line.Substring(colon + 1).Trim();
                    window.Post(state => MessageStatus?.Invoke(message, message.Status), null);
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }
    }
}

namespace AxSKYPE4COMLib
{
    // フォームに置かれる Skype コントロールの代用品
    public class AxSkype : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
