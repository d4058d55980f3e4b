/*
 * Drives MainForm end to end through the console. Chat feeds the given lines to Console.In and
 * records every Console.Out.WriteLine in a Replies list. It then shows the form and pumps its
 * message loop until there is one reply per input line or ten seconds pass, and finally restores
 * both streams. Tests match random replies against patterns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SkypeDeTRPG;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SkypeDeTRPG.Tests
{
    // MainForm を開き、Skype の代用品の標準入力へチャットを渡して、送られた答えを読む
    public class MainFormTests
    {
        // SendMessage の1回を答え1つとして記録する
        class Replies : StringWriter
        {
            public readonly List<string> Lines = new List<string>();

            /// <summary>
            /// Only WriteLine(string) is overridden, so each call counts as one reply even if its
            /// text holds line breaks; plain Write calls go to the StringWriter buffer and are not
            /// counted.
            /// </summary>
            public override void WriteLine(string value)
            {
                Lines.Add(value);
            }
        }

        static string[] Chat(params string[] lines)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            Replies output = new Replies();
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Console.SetOut(output);
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while (output.Lines.Count < lines.Length && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    Assert.Equal(lines.Length, output.Lines.Count);
                    return output.Lines.ToArray();
                }
            }
            finally
            {
                // These are restored in finally, so a failed assertion does not leave later tests
                // reading this test's input or writing into its Replies.
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
        }

        [Fact]
        public void WindowOpensAboutAndEnds()
        {
            // 代用品にテストホストの標準入力を読ませない
            Console.SetIn(new StringReader(""));
            MainForm form = new MainForm();
            form.Show();
            Assert.Equal("Skype de TRPG", form.Text);
            Assert.False(form.Controls["SettingButton"].Enabled);
            Assert.Equal("終了", form.Controls["CloseButton"].Text);
            Assert.Equal("ファイル", form.MainMenuStrip.Items[0].Text);
            ToolStripMenuItem tool = (ToolStripMenuItem)form.MainMenuStrip.Items[1];
            Assert.Equal("ツール", tool.Text);

            // While the menu click below is handled, this timer ticks from the running message
            // loop. It finds any open About form, keeps it in about and presses its accept button
            // so the dialog closes; about stays null if no About form opened.
            Form about = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is About)
                    {
                        about = open;
                        ((IButtonControl)open.AcceptButton).PerformClick();
                        break;
                    }
                }
            };
            timer.Start();
            tool.DropDownItems[0].PerformClick();
            timer.Stop();
            Assert.NotNull(about);

            ((Button)form.Controls["CloseButton"]).PerformClick();
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void DiceRollsAndRejects()
        {
            string[] replies = Chat("taro: サイコロ2d6+1", "taro: サイコロabc");
            // The groups capture the total, the two dice and the final sum. For example, 7(3+4) に
            // 1 で 合計 8 passes, because 3 + 4 = 7 and 7 + 1 = 8.
            Match m = Regex.Match(replies[0], @"^■taroさん＞ コロコロ…… (\d+)\((\d)\+(\d)\) に 1 で 合計 (\d+) です$");
            Assert.True(m.Success, replies[0]);
            int sum = int.Parse(m.Groups[1].Value);
            Assert.Equal(int.Parse(m.Groups[2].Value) + int.Parse(m.Groups[3].Value), sum);
            Assert.Equal(sum + 1, int.Parse(m.Groups[4].Value));
            Assert.Equal("■taroさん＞ 入力に不正な内容が含まれます", replies[1]);
        }

        [Fact]
        public void RatingPreparesAndRolls()
        {
            // The first roll comes before any table is chosen, so the reply is either an SW 2.0
            // preparation notice followed by the roll, or a bare 1ゾロ line. The last message,
            // written in hiragana and with a space, is read as レーティングセット1.
            string[] replies = Chat("hana: レーティング10", "hana: レーティングセット1", "taro: レーティング20+2", "taro: レーティングabc", "hana: れーてぃんぐせっと 1");
            Assert.Matches(@"^■hanaさん＞ (SW 2.0 でレーティング表の準備をしました\nコロコロ…… |コロコロ …… 1ゾロです！)", replies[0]);
            Assert.Equal("■ レーティング表の準備が出来ました (SW Ver.1.0)", replies[1]);
            Assert.Matches(@"^■taroさん＞ コロコロ(…… \d+\(\d\+\d\) → \[\d+\] と 2 で \d+ です| …… 1ゾロです！)$", replies[2]);
            Assert.Equal("■taroさん＞ 入力に不正な内容が含まれます", replies[3]);
            Assert.Equal("■ レーティング表の準備が出来ました (SW Ver.1.0)", replies[4]);
        }

        [Fact]
        public void TrumpSetKeepsDeckWhenRejected()
        {
            // Two sets plus one joker make 105 cards. The rejected set-up must keep that deck, so
            // drawing all 105 still succeeds; set-up replies carry no player prefix.
            string[] replies = Chat("taro: トランプセット2,1", "taro: トランプセット0", "taro: ドロー105");
            Assert.Equal("トランプの初期設定が完了しました\r\nトランプセット数：2\r\nジョーカー枚数：1", replies[0]);
            Assert.StartsWith("初期化パラメータが不正です", replies[1]);
            Assert.Matches(@"^■taroさん＞ ([♦♥♣♠]\d+|Joker!)(, ([♦♥♣♠]\d+|Joker!)){104}$", replies[2]);
        }

        [Fact]
        public void DrawShowsCardsOrWhyNot()
        {
            string[] replies = Chat("taro: トランプセット", "taro: ドロー3", "taro: ドローx", "taro: ドロー50");
            Assert.Matches(@"^■taroさん＞ [♦♥♣♠]\d+, [♦♥♣♠]\d+, [♦♥♣♠]\d+$", replies[1]);
            Assert.StartsWith("■taroさん＞ パラメータが不正です", replies[2]);
            // The plain set-up gives 52 cards and three drawn leave 49. The invalid ドローx draws
            // nothing, so asking for 50 is refused and the reply shows that 49 remain.
            Assert.Equal("■taroさん＞ 山札の残り枚数が足りません\r\n(残り：49枚)", replies[3]);
        }

        [Fact]
        public void PlayersJoinAndAreListed()
        {
            string[] replies = Chat("taro: 参加@win", "hana: 参加@mac", "taro: 参加@win", "hana: 参加者一覧");
            Assert.Equal("■taroさん＞ 情報を追加しました", replies[0]);
            Assert.Equal("■hanaさん＞ 情報を追加しました", replies[1]);
            Assert.Equal("■taroさん＞ 情報を更新しました", replies[2]);
            // Joining again updates taro instead of adding a second entry, so the list names each
            // player once, in joining order.
            Assert.Equal("■参加者一覧＞ taro / hana", replies[3]);
        }

        [Fact]
        public void CharacterHoldsTheCardsDrawnSinceRegistering()
        {
            string[] replies = Chat("taro: トランプセット", "taro: ドロー1", "taro: 登録@アリス", "taro: 手札@", "taro: ドロー2", "hana: ドロー1", "taro: 手札@", "hana: 手札@");
            Assert.Equal("■taroさん＞ 情報を追加しました", replies[2]);
            Assert.Equal("■taroさん＞ ", replies[3]);
            // The hand holds only the two cards taro drew after registering, joined by " , "
            // instead of the draw's ", ". The card drawn before registering is not in it, and
            // neither is hana's draw.
            Assert.Equal(replies[4].Replace(", ", " , "), replies[6]);
            Assert.Equal("■hanaさん＞ 登録データが見つかりません", replies[7]);
        }
    }
}
