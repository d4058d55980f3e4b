/*
 * Rolls against a dice table. setRating picks one of two hard-coded tables and parses it into a 2D
 * grid. getRating rolls two six-sided dice, reads the grid cell for the requested row and the dice
 * total, applies any +/- modifiers and formats a reply string. The grid is state shared by the two
 * calls, and getRating loads the second table on its own if no table has been parsed yet. Both
 * methods take raw chat text, strip their command word and use only the first space-separated
 * word; getRating also converts full-width characters first.
 */
using System;

namespace SkypeDeTRPG
{
    class Rating
    {
        //レーティング関連の変数類
        string ratingOriginal;
        /// <summary>
        /// Starts as 51 rows of nulls, and getRating treats a null [0,0] as meaning that no table
        /// is loaded. setRating replaces it with a grid sized to the chosen table, so GetLength(0)
        /// is the number of valid rows.
        /// </summary>
        string[,] ratingTable = new string[51,10];

        //引数を格納
        public string setRating(string strMessage)
        {
            // Both spellings of the command word are removed and leading spaces trimmed, so
            // 'レーティングセット 1 extra' is reduced to '1' by the space cut below.
            strMessage = strMessage.Replace("レーティングセット", "");
            strMessage = strMessage.Replace("れーてぃんぐせっと", "").TrimStart();

            if (strMessage.IndexOf(" ", 0) > 0)
            {
                strMessage = strMessage.Substring(0, strMessage.IndexOf(" ", 0));
            }

            // No argument selects the second table.
            if (strMessage == "")
            {
                strMessage = "2";
            }

            int intText;
            // Non-numeric input returns an error before ratingOriginal or the grid are touched, so
            // the table already loaded stays in effect.
            if (!int.TryParse(strMessage, out intText))
            {
                //数値ではなかったら
                return "入力に不正な内容が含まれます";
            }

            // Only the exact text '1' picks the first table. Every other integer, such as '3' or
            // '01', loads the second table, and the reply still echoes the number as typed.
            if(strMessage == "1")
            {
                setRating1();
            }
            else
            {
                setRating2();
            }

            int intIndex = 0;
            // The comma list is cut into rows of 10 in order, so element i*10+j goes to cell [i,
            // j]. The first table yields 51 rows and the second 91. Integer division would drop
            // any trailing partial row.
            string[] strRating = ratingOriginal.Split(',');
            ratingTable = new string[strRating.Length / 10, 10];
            for (int i = 0; i < strRating.Length / 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    ratingTable[i, j] = strRating[intIndex];
                    intIndex++;
                }
            }

            return "レーティング表の準備が出来ました (SW Ver." + strMessage + ".0)";
        }

        /// <summary>
        /// Fills ratingOriginal with 51 rows of 10 values. It does not rebuild the grid, so
        /// setRating must split the string afterwards.
        /// </summary>
        public void setRating1()
        {
            ratingOriginal = "0,0,0,1,2,2,3,3,4,4";
            ratingOriginal += ",0,0,0,1,2,3,3,3,4,4";
            ratingOriginal += ",0,0,0,1,2,3,3,3,4,4";
            ratingOriginal += ",0,0,1,1,2,3,4,4,4,5";
            ratingOriginal += ",0,0,1,2,2,3,4,4,5,5";
            ratingOriginal += ",0,1,1,2,2,3,4,5,5,5";
            ratingOriginal += ",0,1,1,2,3,3,4,5,5,5";
            ratingOriginal += ",0,1,1,2,3,4,4,5,5,6";
            ratingOriginal += ",0,1,2,2,3,4,4,5,6,6";
            ratingOriginal += ",0,1,2,3,3,4,4,5,6,7";
            ratingOriginal += ",1,1,2,3,3,4,5,5,6,7";
            ratingOriginal += ",1,2,2,3,3,4,5,6,6,7";
            ratingOriginal += ",1,2,2,3,4,4,5,6,6,7";
            ratingOriginal += ",1,2,3,3,4,4,5,6,7,7";
            ratingOriginal += ",1,2,3,4,4,4,5,6,7,8";
            ratingOriginal += ",1,2,3,4,4,5,5,6,7,8";
            ratingOriginal += ",1,2,3,4,4,5,6,7,7,8";
            ratingOriginal += ",1,2,3,4,5,5,6,7,7,8";
            ratingOriginal += ",1,2,3,4,5,6,6,7,7,8";
            ratingOriginal += ",1,2,3,4,5,6,7,7,8,9";
            ratingOriginal += ",1,2,3,4,5,6,7,8,9,10";
            ratingOriginal += ",1,2,3,4,6,6,7,8,9,10";
            ratingOriginal += ",1,2,3,5,6,6,7,8,9,10";
            ratingOriginal += ",2,2,3,5,6,7,7,8,9,10";
            ratingOriginal += ",2,3,4,5,6,7,7,8,9,10";
            ratingOriginal += ",2,3,4,5,6,7,8,8,9,10";
            ratingOriginal += ",2,3,4,5,6,8,8,9,9,10";
            ratingOriginal += ",2,3,4,6,6,8,8,9,9,10";
            ratingOriginal += ",2,3,4,6,6,8,9,9,10,10";
            ratingOriginal += ",2,3,4,6,7,8,9,9,10,10";
            ratingOriginal += ",2,4,4,6,7,8,9,10,10,10";
            ratingOriginal += ",2,4,5,6,7,8,9,10,10,11";
            ratingOriginal += ",3,4,5,6,7,8,10,10,10,10";
            ratingOriginal += ",3,4,5,6,8,8,10,10,10,11";
            ratingOriginal += ",3,4,5,6,8,9,10,10,11,11";
            ratingOriginal += ",3,4,5,7,8,9,10,10,11,12";
            ratingOriginal += ",3,5,5,7,8,9,10,11,11,12";
            ratingOriginal += ",3,5,6,7,8,9,10,11,12,12";
            ratingOriginal += ",3,5,6,7,8,10,10,11,12,13";
            ratingOriginal += ",4,5,6,7,8,10,11,11,12,13";
            ratingOriginal += ",4,5,6,7,9,10,11,11,12,13";
            ratingOriginal += ",4,6,6,7,9,10,11,12,12,13";
            ratingOriginal += ",4,6,7,7,9,10,11,12,13,13";
            ratingOriginal += ",4,6,7,8,9,10,11,12,13,14";
            ratingOriginal += ",4,6,7,8,10,10,11,12,13,14";
            ratingOriginal += ",4,6,7,9,10,10,11,12,13,14";
            ratingOriginal += ",4,6,7,9,10,10,12,13,13,14";
            ratingOriginal += ",4,6,7,9,10,11,12,13,13,15";
            ratingOriginal += ",4,6,7,9,10,12,12,13,13,15";
            ratingOriginal += ",4,6,7,10,10,12,12,13,14,15";
            ratingOriginal += ",4,6,8,10,10,12,12,13,15,15";
        }

        /// <summary>
        /// Uses the same layout as setRating1 but has 91 rows. Its first 51 rows are close to the
        /// first table's but not identical; row 2 differs, for example.
        /// </summary>
        public void setRating2()
        {
            //出目表
            //Row 0~ : レーティング値
            //Colunm 0~:出目値

            ratingOriginal = "0,0,0,1,2,2,3,3,4,4";
            ratingOriginal += ",0,0,0,1,2,3,3,3,4,4";
            ratingOriginal += ",0,0,0,1,2,3,4,4,4,4";
            ratingOriginal += ",0,0,1,1,2,3,4,4,4,5";
            ratingOriginal += ",0,0,1,2,2,3,4,4,5,5";
            ratingOriginal += ",0,1,1,2,2,3,4,5,5,5";
            ratingOriginal += ",0,1,1,2,3,3,4,5,5,5";
            ratingOriginal += ",0,1,1,3,3,4,4,5,5,6";
            ratingOriginal += ",0,1,2,3,3,4,4,5,6,6";
            ratingOriginal += ",0,1,2,3,3,4,4,5,6,7";
            ratingOriginal += ",1,1,2,3,3,4,5,5,6,7";
            ratingOriginal += ",1,2,3,3,3,4,5,6,6,7";
            ratingOriginal += ",1,2,3,4,4,4,5,6,6,7";
            ratingOriginal += ",1,2,3,4,4,4,5,6,7,7";
            ratingOriginal += ",1,2,3,4,4,4,5,6,7,8";
            ratingOriginal += ",1,2,3,4,4,5,5,6,7,8";
            ratingOriginal += ",1,2,3,4,4,5,6,7,7,8";
            ratingOriginal += ",1,2,3,4,5,5,6,7,7,8";
            ratingOriginal += ",1,2,3,4,5,6,6,7,7,8";
            ratingOriginal += ",1,2,3,4,5,6,7,7,8,9";
            ratingOriginal += ",1,2,3,4,5,6,7,8,9,10";
            ratingOriginal += ",1,2,3,4,6,6,7,8,9,10";
            ratingOriginal += ",1,2,3,5,6,6,7,8,9,10";
            ratingOriginal += ",2,2,3,5,6,7,7,8,9,10";
            ratingOriginal += ",2,3,4,5,6,7,7,8,9,10";
            ratingOriginal += ",2,3,4,5,6,7,8,8,9,10";
            ratingOriginal += ",2,3,4,5,6,8,8,9,9,10";
            ratingOriginal += ",2,3,4,6,6,8,8,9,9,10";
            ratingOriginal += ",2,3,4,6,6,8,9,9,10,10";
            ratingOriginal += ",2,3,4,6,7,8,9,9,10,10";
            ratingOriginal += ",2,4,5,6,7,8,9,10,10,10";
            ratingOriginal += ",2,4,5,6,7,8,9,10,10,11";
            ratingOriginal += ",3,4,5,6,7,8,10,10,10,11";
            ratingOriginal += ",3,4,5,6,8,8,10,10,10,11";
            ratingOriginal += ",3,4,5,6,8,9,10,10,11,11";
            ratingOriginal += ",3,4,5,7,8,9,10,10,11,12";
            ratingOriginal += ",3,5,5,7,8,9,10,11,11,12";
            ratingOriginal += ",3,5,6,7,8,9,10,11,12,12";
            ratingOriginal += ",3,5,6,7,8,10,10,11,12,13";
            ratingOriginal += ",4,5,6,7,8,10,11,11,12,13";
            ratingOriginal += ",4,5,6,7,9,10,11,11,12,13";
            ratingOriginal += ",4,6,6,7,9,10,11,12,12,13";
            ratingOriginal += ",4,6,7,7,9,10,11,12,13,13";
            ratingOriginal += ",4,6,7,8,9,10,11,12,13,14";
            ratingOriginal += ",4,6,7,8,10,10,11,12,13,14";
            ratingOriginal += ",4,6,7,9,10,10,11,12,13,14";
            ratingOriginal += ",4,6,7,9,10,10,12,13,13,14";
            ratingOriginal += ",4,6,7,9,10,11,12,13,13,14";
            ratingOriginal += ",4,6,7,9,10,12,12,13,13,15";
            ratingOriginal += ",4,6,7,10,10,12,12,13,14,15";
            ratingOriginal += ",4,6,8,10,10,12,12,13,15,15";
            ratingOriginal += ",5,7,8,10,10,12,12,13,15,15";
            ratingOriginal += ",5,7,8,10,11,12,12,13,15,15";
            ratingOriginal += ",5,7,9,10,11,12,12,14,15,15";
            ratingOriginal += ",5,7,9,10,11,12,13,14,15,16";
            ratingOriginal += ",5,7,10,10,11,12,13,14,16,16";
            ratingOriginal += ",5,8,10,10,11,12,13,15,16,16";
            ratingOriginal += ",5,8,10,11,11,12,13,15,16,17";
            ratingOriginal += ",5,8,10,11,12,12,13,15,16,17";
            ratingOriginal += ",5,9,10,11,12,12,14,15,16,17";
            ratingOriginal += ",5,9,10,11,12,13,14,15,16,18";
            ratingOriginal += ",5,9,10,11,12,13,14,16,17,18";
            ratingOriginal += ",5,9,10,11,13,13,14,16,17,18";
            ratingOriginal += ",5,9,10,11,13,13,15,17,17,18";
            ratingOriginal += ",5,9,10,11,13,14,15,17,17,18";
            ratingOriginal += ",5,9,10,12,13,14,15,17,18,18";
            ratingOriginal += ",5,9,10,12,13,15,15,17,18,19";
            ratingOriginal += ",5,9,10,12,13,15,16,17,19,19";
            ratingOriginal += ",5,9,10,12,14,15,16,17,19,19";
            ratingOriginal += ",5,9,10,12,14,16,16,17,19,19";
            ratingOriginal += ",5,9,10,12,14,16,17,18,19,19";
            ratingOriginal += ",5,9,10,13,14,16,17,18,19,20";
            ratingOriginal += ",5,9,10,13,15,16,17,18,19,20";
            ratingOriginal += ",5,9,10,13,15,16,17,19,20,21";
            ratingOriginal += ",6,9,10,13,15,16,18,19,20,21";
            ratingOriginal += ",6,9,10,13,16,16,18,19,20,21";
            ratingOriginal += ",6,9,10,13,16,17,18,19,20,21";
            ratingOriginal += ",6,9,10,13,16,17,18,20,21,22";
            ratingOriginal += ",6,9,10,13,16,17,19,20,22,23";
            ratingOriginal += ",6,9,10,13,16,18,19,20,22,23";
            ratingOriginal += ",6,9,10,13,16,18,20,21,22,23";
            ratingOriginal += ",6,9,10,13,17,18,20,21,22,23";
            ratingOriginal += ",6,9,10,14,17,18,20,21,22,24";
            ratingOriginal += ",6,9,11,14,17,18,20,21,23,24";
            ratingOriginal += ",6,9,11,14,17,19,20,21,23,24";
            ratingOriginal += ",6,9,11,14,17,19,21,22,23,24";
            ratingOriginal += ",7,10,11,14,17,19,21,22,23,25";
            ratingOriginal += ",7,10,12,14,17,19,21,22,24,25";
            ratingOriginal += ",7,10,12,14,18,19,21,22,24,25";
            ratingOriginal += ",7,10,12,15,18,19,21,22,24,26";
            ratingOriginal += ",7,10,12,15,18,19,21,23,25,26";
        }

        public string getRating(string strMessage)
        {
            string strMessageReturn = "";

            // A null top-left cell means no table has been parsed yet. In that case the second
            // table is loaded and a notice is placed at the front of the reply.
            if (ratingTable[0,0] == null)
            {
                setRating("2");
                strMessageReturn = "SW 2.0 でレーティング表の準備をしました\n";
            }
            
            //受け取った文字列
            strMessage = strMessage.Replace("レーティング","");
            strMessage = strMessage.Replace("れーてぃんぐ","");
            string strText = "";
            // These two strings are parallel lookups. A character found at index k of
            // strTextOriginal is replaced by the character at index k of strNumber. Full-width
            // digits, signs, D/d and the ideographic space become ASCII this way, and all other
            // characters pass through unchanged.
            string strNumber = "0123456789-+Dd ";
            string strTextOriginal = "０１２３４５６７８９－＋Ｄｄ　";
            string str = "";
            int intStrNo = 0;

            for (int i = 0; i < strMessage.Length; i++)
            {
                str = strMessage.Substring(i, 1);
                intStrNo = strTextOriginal.IndexOf(str, 0);
                if (intStrNo >= 0)
                {
                    str = strNumber.Substring(intStrNo, 1);
                }
                strText += str;
            }

            // Trimming before the space search keeps the first word even when spaces followed the
            // removed command word.
            strMessage = strText.TrimStart();

            //先頭の語のみ取得する
            if (strMessage.IndexOf(" ",0) > 0)
            {
                strMessage = strMessage.Substring(0, strMessage.IndexOf(" ",0));
            }
            
            //+ xx等の調整値の取得
            strMessage = strMessage.Replace("+", "@+");
            strMessage = strMessage.Replace("-", "@-");

            string[] strMessages = strMessage.Split('@');
            

            int intText;
            // Signs are always split off, so the row text can never be negative, and only the
            // upper bound is checked below.
            if (strMessages[0] == "")
            {
                strMessages[0] = "0";
            }
            else if (!int.TryParse(strMessages[0], out intText))
            {
                //数値ではなかったら
                return "入力に不正な内容が含まれます";
            }

            for (int i = 1; i < strMessages.Length; i++)
            {
                // Each modifier is a sign followed by digits. A bare sign, as in '20+', leaves an
                // empty string that fails TryParse and returns the error.
                if (!int.TryParse(strMessages[i].Substring(1), out intText))
                {
                    //調整値が数値ではなかったら
                    return "入力に不正な内容が含まれます";
                }
            }

            // The row limit is the loaded table's height: rows 0 to 90 with the second table and 0
            // to 50 with the first.
            if (int.Parse(strMessages[0]) >= ratingTable.GetLength(0))
            {
                //表の範囲を超えていたら
                return "レーティング値が表の範囲を超えています (0～" + (ratingTable.GetLength(0) - 1) + ")";
            }

            //サイコロ2個を振る
            Dice d2 = new Dice("サイコロ2d6");

            // The code relies on the second space-separated token of DiceRoll starting with the
            // dice total, followed directly by '('. Both the check and the index below read that
            // token.
            string[] dices = d2.DiceRoll.Split(' ');

            //とりあえずゾロ目判定
            if (dices[1].Substring(0, 1) == "2")
            {
                return "コロコロ …… 1ゾロです！";
            }

            int intRateValue;
            // The column is the total minus 3, which maps totals 3 to 12 onto columns 0 to 9.
            // Example with the second table: row 20 is '1,2,3,4,5,6,7,8,9,10', and a total of 7
            // reads column 4, giving 5.
            intRateValue = int.Parse(ratingTable[int.Parse(strMessages[0]), int.Parse(dices[1].Substring(0, dices[1].IndexOf('(')))-3]);

            strMessageReturn += "コロコロ…… " + dices[1] + " → [" + intRateValue + "]";

            //直接修正として受け取る値がある場合はそちらも適用して演算する
            int intRate = intRateValue;
            // Modifiers are applied left to right to the table value. Continuing the example,
            // '20+3' turns 5 into 8, and the reply lists the bare 3 after 'と'. A minus modifier is
            // shown with its sign.
            for (int i = 1; i < strMessages.Length; i++)
            {
                if(strMessages[i].Substring(0,1) == "+")
                {
                    intRate = intRate + int.Parse(strMessages[i].Substring(1));
                    strMessageReturn += " と " + strMessages[i].Replace("+","");
                }
                else if (strMessages[i].Substring(0, 1) == "-")
                {
                    intRate = intRate - int.Parse(strMessages[i].Substring(1));
                    strMessageReturn += " と " + strMessages[i];
                }
            }
            // The result is clamped at zero, so a table value of 2 with '-5' reports 0 rather than
            // -3.
            if(intRate < 0)
            {
                intRate = 0;
            }

            strMessageReturn += " で "+ intRate + " です";
            return strMessageReturn;
        }
    }
}
