/*
 * Manages a shuffled card deck for chat commands. initialize builds one or more 52-card sets plus
 * jokers, shuffles them and resets the draw and discard positions. drowTrump hands out cards from
 * the front of the deck by advancing cardNowNo, and setTrump appends caller-given card names to
 * the discard array. The deck, the two positions and the discard array are shared state, so
 * initialize must run before any draw or discard. Results are returned as text, and suit letters
 * become symbols only when the computer argument is 'Win'.
 */
using System;

namespace SkypeDeTRPG
{
    //トランプ関連の命令動作
    class Trump
    {
        //トランプ関連の変数類一式
        string strMessage;          //受け取った文字列
        /// <summary>
        /// Cards are never removed from this array, only skipped. cardNowNo counts the cards drawn,
        /// so Length - cardNowNo is the number still remaining.
        /// </summary>
        public string[] cardSet;    //山札
        string[] trushSet;          //捨て札
        string trumpSet;            //トランプの山札初期設定

        string drowCard;            //引いたカードを格納
        //トランプマーク
        //  H (heart)   - ハート
        //  D (Diamond) - ダイヤ
        //  C (Club)    - クラブ
        //  S (spade)   - スペード

        string[] trushCard;         //置き札の格納
        string setCard;             //セットするカードを検索

        int cardNowNo;              //山札の選択番号
        /// <summary>
        /// Index of the last filled discard slot. It is -1 after initialize, so the first discarded
        /// card lands at index 0.
        /// </summary>
        int trushNowNo;             //捨て札の選択番号
        int cardNo;                 //扱うカードの枚数

        //文全体の中の最初の文字列から、認識可能な文字を引き出す
        public string setString(string strMessage)
        {
            // Converts full-width digits, both comma forms and the ideographic space to ASCII,
            // lowercases the result and keeps only the text before the first space, so '３、２ x'
            // gives '3,2'.
            string strText = "";
            string strNumber = "0123456789,, ";
            string strTextOriginal = "０１２３４５６７８９、，　";
            string str = "";
            int intStrNo = 0;


            for (int i = 0; i < strMessage.Length; i++)
            {
                str = strMessage.Substring(i, 1);
                intStrNo = strTextOriginal.IndexOf(str,0);
                if(intStrNo >= 0)
                {
                    str = strNumber.Substring(intStrNo,1);
                }
                strText += str;
            }

            strMessage = strText;
            strMessage = strMessage.ToLower();

            if (strMessage.IndexOf(" ", 0) > 0)
            {
                strMessage = strMessage.Substring(0, strMessage.IndexOf(" ", 0));
            }

            return strMessage;
        }

        //ドロー
        //  引数文字列を数値変換して、その枚数を山札から引く
        public string drowTrump(string strMessage, string Name, string Computer)
        {
            strMessage = strMessage.Replace("どろー","");
            strMessage = strMessage.Replace("ドロー", "");

            if(strMessage == "")
            {
                strMessage = "1";
            }

            int intNo;
            // Zero is rejected here. A negative count still parses and reaches the remaining-cards
            // check as 1 through Math.Max, so exactly one card is drawn.
            if (!int.TryParse(strMessage, out intNo)|| strMessage == "0")
            {
                //数値ではなかったら
                return "パラメータが不正です\r\n(枚数が数値以外ではありませんか？)";
            }

            if (cardSet == null)
            {
                //山札がまだなかったら
                return "山札がありません\r\n(トランプセットで山札を用意してください)";
            }

            // Example: with 52 cards and 50 already drawn, 2 remain, so asking for 3 returns the
            // remaining-count message and leaves cardNowNo unchanged.
            if (Math.Max(intNo, 1) > cardSet.Length - cardNowNo)
            {
                //山札の残り枚数を超えていたら
                return "山札の残り枚数が足りません\r\n(残り：" + (cardSet.Length - cardNowNo) + "枚)";
            }

            //トランプをドローする
            drowCard = cardSet[cardNowNo];
            // The first card is taken outside the loop so the rest can be joined with ', ' and no
            // trailing separator is left.
            cardNowNo++;

            //引数で指定された枚数分、山札からドローをする
            for (int i = 0; i < int.Parse(strMessage) -1; i++)
            {
                drowCard += ", " + cardSet[cardNowNo];
                cardNowNo++;
            }

            drowCard = markChk(drowCard, Computer);

            return drowCard;
        }

        //置く
        //  カンマで分けたカードを捨て札に入れる
        public string setTrump(string trush, string Computer)
        {
            //置いたカードを一時保持する
            string strMessage = "";

            //受け取った情報から捨て札を更新する
            trushCard = trush.Split(',');
            // The text is split on ',' only, with no trimming, so spaces around names are kept. An
            // empty string still yields one empty card.
            cardNo = trushCard.Length;

            for (int i = 0; i < cardNo; i++)
            {
                // The index is advanced before each store. Discarding more cards in total than the
                // deck size since the last initialize overruns trushSet and throws. trushSet is
                // created only by initialize, so calling this first also throws.
                trushNowNo++;
                trushSet[trushNowNo] = trushCard[i];
                strMessage += " / " + trushCard[i];
            }

            // Drops the leading ' / ' that was added before the first card.
            strMessage = strMessage.Substring(3);

            strMessage = markChk(strMessage, Computer);

            return strMessage;
        }

        //初期化
        //  受け取った文字列から「セット数,ジョーカーの枚数」を読み取る
        //      ※定義がない場合は、デフォルトで1セット、ジョーカーなしで動作
        //  山札を作り、ジョーカーを追加する
        //  山札をシャッフルする
        public string initialize(string strMessage)
        {
            int intText;

            strMessage = strMessage.Replace("とらんぷ", "");
            strMessage = strMessage.Replace("トランプ", "");
            strMessage = strMessage.Replace("せっと", "");
            strMessage = strMessage.Replace("セット", "").TrimStart();

            if (strMessage.IndexOf(' ') > 0)
            {
                strMessage = strMessage.Substring(0, strMessage.IndexOf(' '));
            }

            string strText = "";
            string strNumber = "0123456789,, ";
            string strTextOriginal = "０１２３４５６７８９、，　";
            string str = "";
            int intStrNo = 0;
            
            // Applies the same full-width to ASCII mapping as setString, after the command words
            // are removed and only the first word is kept.
            for (int i = 0; i < strMessage.Length; i++)
            {
                str = strMessage.Substring(i, 1);
                intStrNo = strTextOriginal.IndexOf(str, 0);
                if(intStrNo >= 0)
                {
                    str = strNumber.Substring(intStrNo, 1);
                }
                strText += str;
            }

            strMessage = strText;

            if(strMessage == "")
            {
                strMessage += "1,0";
            }

            //山札トランプの最小状態：スート、数値/表記
            //[0]を、用意するトランプのセット数
            //[1]を、ジョーカーの枚数 とする
            string[] strMessages = strMessage.Split(',');

            // '2,1' builds two 52-card sets plus one joker, 105 cards in all. An empty set count,
            // as in ',1', falls back to one set.
            if(strMessages[0] == "")
            {
                strMessages[0] = "1";
            }
            else if(!int.TryParse(strMessages[0], out intText)|| strMessages[0] == "0")
            {
                //数値ではなかったら
                return "初期化パラメータが不正です\r\n(トランプのセット数が0 もしくは 数値以外ではありませんか？)";
            }

            string trump = "D1,D2,D3,D4,D5,D6,D7,D8,D9,D10,D11,D12,D13,H1,H2,H3,H4,H5,H6,H7,H8,H9,H10,H11,H12,H13,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,S1,S2,S3,S4,S5,S6,S7,S8,S9,S10,S11,S12,S13";


            trumpSet = trump;

            for (int i = 1; i < int.Parse(strMessages[0]); i++)
            {
                trumpSet = trumpSet + "," + trump;
            }

            // With no comma, an empty joker entry is added so the check below can default it to 0.
            if (strMessages.Length < 2)
            {
                strMessages = new string[] { strMessages[0], "" };
            }

            if (strMessages[1] == "")
            {
                strMessages[1] = "0";
            }
            else if (!int.TryParse(strMessages[1], out intText))
            {
                //数値ではなかったら
                return "初期化パラメータが不正です\r\n(ジョーカーの枚数が数値以外ではありませんか？)";
            }

            //ジョーカーを追加でセットする
            for (int i = 0; i < int.Parse(strMessages[1]); i++)
            {
                trumpSet += ",Joker!";
            }

            // Clearing the old array nulls its entries for any code still holding the previous
            // cardSet reference, which is possible because the field is public.
            if (cardSet != null)
            {
                Array.Clear(cardSet, 0, cardSet.Length);
            }

            //トランプをセットする
            cardSet = trumpSet.Split(',');

            //山札をシャッフルする
            xShuffleArray();

            //抜き取り番号を初期設定
            cardNowNo = 0;

            //捨て札を空にする
            trushSet = new string[cardSet.Length];
            // Discard storage gets one slot per card in the new deck and its position is reset, so
            // any earlier discards are dropped.
            trushNowNo = -1;

            //山札の設定を返す
            return "トランプの初期設定が完了しました\r\nトランプセット数：" + strMessages[0] + "\r\nジョーカー枚数：" + strMessages[1];
        }

        //シャッフルをする
        public void xShuffleArray()
        {
            Random rnd = new Random();

            // 並び替え操作に用いる一時変数
            string tmp = "";

            // n 番目のカードと、ランダムなカードを交換する
            int max = cardSet.Length - 1;
            // Fisher–Yates shuffle from the end of the deck: slot n swaps with a random slot from
            // 0 to n. The range includes n because the upper bound of Next is exclusive.
            for (int n = max; n > 0; --n)
            {
                // 0～n 番目からランダムなカードナンバーを求める
                int k = rnd.Next(0, n + 1);

                // n 番目のカードと、ランダムなカードを交換する
                tmp = cardSet[n];
                cardSet[n] = cardSet[k];
                cardSet[k] = tmp;
            }
        }

        //スートをマークに変換
        private string markChk(string card, string Computer)
        {
            //カードマークで表示する条件
            if (Computer == "Win")
            {
                //マークに変更する
                card = card.Replace('H', '♥');
                // Only the exact string 'Win' triggers the change. Every uppercase H, D, C and S
                // in the text is replaced, and in the generated card names those letters appear
                // only as suits.
                card = card.Replace('D', '♦');
                card = card.Replace('C', '♣');
                card = card.Replace('S', '♠');
            }

            return card;
        }
    }
}
