/*
 * Calls the rule classes directly, without the form or the console: dice, rating tables, cards,
 * players and characters. Dice and shuffles are random, so most checks match a reply against a
 * pattern and compare its numbers with each other. Some tests repeat rolls so that several
 * outcomes are seen.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using SkypeDeTRPG;
using Xunit;

namespace SkypeDeTRPG.Tests
{
    public class DiceTests
    {
        [Fact]
        public void FullWidthDigitsAreRead()
        {
            // Full-width digits, ｄ and ＋ are read as their half-width forms. The two dice sum to
            // the total before the bracket, and adding 1 gives the final sum.
            Match m = Regex.Match(new Dice("サイコロ２ｄ６＋１").DiceRoll, @"^コロコロ…… (\d+)\((\d)\+(\d)\) に 1 で 合計 (\d+) です$");
            Assert.True(m.Success);
            Assert.Equal(int.Parse(m.Groups[2].Value) + int.Parse(m.Groups[3].Value), int.Parse(m.Groups[1].Value));
            Assert.Equal(int.Parse(m.Groups[1].Value) + 1, int.Parse(m.Groups[4].Value));
        }

        [Fact]
        public void MinusModifierIsSubtracted()
        {
            // A single die shows no breakdown, and the negative modifier is subtracted: for
            // example, 4 に -20 で 合計 -16.
            Match m = Regex.Match(new Dice("サイコロ1d6-20").DiceRoll, @"^コロコロ…… ([1-6]) に -20 で 合計 (-\d+) です$");
            Assert.True(m.Success);
            Assert.Equal(int.Parse(m.Groups[1].Value) - 20, int.Parse(m.Groups[2].Value));
            // A one-sided die always shows 1, so 1 - 1 = 0 gives a fixed reply.
            Assert.Equal("コロコロ…… 1 に -1 で 合計 0 です", new Dice("サイコロ1d1-1").DiceRoll);
        }

        [Theory]
        [InlineData("サイコロabc")]
        [InlineData("サイコロ2dd6")]
        [InlineData("サイコロxd6")]
        [InlineData("サイコロ2dx")]
        public void InvalidInputIsRejected(string message)
        {
            // Text without numbers, a doubled d, or a count or face number that is not a number
            // all give the same rejection.
            Assert.Equal("入力に不正な内容が含まれます", new Dice(message).DiceRoll);
        }
    }

    public class RatingTests
    {
        // 出目の合計から読んだ値が表の行の値か
        static int Roll(Rating rating, string message, int[] row)
        {
            string result = rating.getRating(message);
            if (result == "コロコロ …… 1ゾロです！")
            {
                return -1;
            }
            Match m = Regex.Match(result, @"^コロコロ…… (\d+)\(\d\+\d\) → \[(\d+)\]( .*)? で (\d+) です$");
            Assert.True(m.Success, result);
            Assert.Equal(row[int.Parse(m.Groups[1].Value) - 3], int.Parse(m.Groups[2].Value));
            return int.Parse(m.Groups[4].Value) - int.Parse(m.Groups[2].Value);
        }

        [Fact]
        public void EachTableGivesItsOwnValues()
        {
            Rating rating = new Rating();
            Assert.Equal("レーティング表の準備が出来ました (SW Ver.1.0)", rating.setRating("レーティングセット1"));
            // Sixty rolls reach most sums. The two rows for rating 12 differ only at sums 5 and 6
            // (2,3 against 3,4), so a roll read from the wrong table fails there.
            for (int i = 0; i < 60; i++)
            {
                Roll(rating, "レーティング12", new int[] { 1, 2, 2, 3, 4, 4, 5, 6, 6, 7 });
            }
            Assert.Equal("レーティング表の準備が出来ました (SW Ver.2.0)", rating.setRating("レーティングセット2"));
            for (int i = 0; i < 60; i++)
            {
                Roll(rating, "レーティング12", new int[] { 1, 2, 3, 4, 4, 4, 5, 6, 6, 7 });
            }
        }

        [Fact]
        public void ModifiersAreAddedAndFloorIsZero()
        {
            Rating rating = new Rating();
            rating.setRating("レーティングセット1");
            int[] row0 = { 0, 0, 0, 1, 2, 2, 3, 3, 4, 4 };
            for (int i = 0; i < 10; i++)
            {
                // Rating 0 with ＋３ and -1 adds 2 to the table value unless the roll is a 1ゾロ.
                int added = Roll(rating, "レーティング０＋３-1", row0);
                Assert.True(added == 2 || added == -1);
                // Row 0 holds at most 4, and 4 - 10 is below zero, so the result is floored to 0.
                Assert.Matches(@" で 0 です$|1ゾロ", rating.getRating("レーティング0-10"));
            }
        }

        [Fact]
        public void InvalidInputIsRejected()
        {
            Rating rating = new Rating();
            Assert.Equal("入力に不正な内容が含まれます", rating.setRating("レーティングセットx"));
            Assert.Equal("入力に不正な内容が含まれます", rating.getRating("レーティングabc"));
            Assert.Equal("入力に不正な内容が含まれます", rating.getRating("レーティング20+"));
            // 91 is well-formed but lies past the table's range, which gets its own message; a
            // trailing + with no number is rejected as malformed.
            Assert.Equal("レーティング値が表の範囲を超えています (0～90)", rating.getRating("レーティング91"));
        }
    }

    public class TrumpTests
    {
        [Fact]
        public void SetsAndJokersGiveTheirCards()
        {
            Trump trump = new Trump();
            trump.initialize("トランプセット2,1");
            // 2 × 52 + 1 = 105, and each of the 52 distinct cards is present twice.
            Assert.Equal(105, trump.cardSet.Length);
            Assert.Equal(52, trump.cardSet.Where(card => card != "Joker!").Distinct().Count());
            Assert.Equal(1, trump.cardSet.Count(card => card == "Joker!"));
            Assert.All(trump.cardSet.GroupBy(card => card).Where(g => g.Key != "Joker!"), g => Assert.Equal(2, g.Count()));
        }

        [Fact]
        public void DrawingStopsAtTheEnd()
        {
            Trump trump = new Trump();
            Assert.StartsWith("山札がありません", trump.drowTrump("ドロー", "taro", "Win"));
            trump.initialize("トランプセット");
            Assert.StartsWith("パラメータが不正です", trump.drowTrump("ドロー0", "taro", "Win"));
            Assert.Equal(52, trump.drowTrump("ドロー52", "taro", "Win").Split(',').Distinct().Count());
            // A bare ドロー still asks for cards, so with none left it reports 0 remaining.
            Assert.Equal("山札の残り枚数が足りません\r\n(残り：0枚)", trump.drowTrump("ドロー", "taro", "Win"));
        }

        [Fact]
        public void ShuffleMovesTheFirstCard()
        {
            Trump trump = new Trump();
            int first = 0;
            for (int i = 0; i < 200; i++)
            {
                trump.initialize("トランプセット");
                first += trump.cardSet[0] == "D1" ? 1 : 0;
            }
            // With a uniform shuffle, D1 leads about 200 / 52 ≈ 4 times. The bound of 30 allows
            // for chance but fails if D1 stays first.
            Assert.True(first < 30, first.ToString());
        }

        [Fact]
        public void DiscardedCardsAreShown()
        {
            Trump trump = new Trump();
            trump.initialize("トランプセット");
            // Cards are given as a suit letter and a number; H and S come back as ♥ and ♠, joined
            // by " / ".
            Assert.Equal("♥1 / ♠2", trump.setTrump("H1,S2", "Win"));
        }

        [Theory]
        [InlineData("トランプセット0")]
        [InlineData("トランプセットx")]
        [InlineData("トランプセット1,x")]
        public void RejectedSetUpKeepsTheDeck(string message)
        {
            Trump trump = new Trump();
            trump.initialize("トランプセット");
            trump.drowTrump("ドロー2", "taro", "");
            string[] deck = (string[])trump.cardSet.Clone();
            Assert.StartsWith("初期化パラメータが不正です", trump.initialize(message));
            Assert.Equal(deck, trump.cardSet);
            // cardSet keeps drawn cards, and the rejected set-up also leaves the draw position
            // unchanged, so the next 50 cards are the copy from index 2 on, in order.
            Assert.Equal(string.Join(", ", deck.Skip(2)), trump.drowTrump("ドロー50", "taro", ""));
        }
    }

    public class UserControlTests
    {
        [Fact]
        public void AddThenUpdateAndList()
        {
            UserControl users = new UserControl();
            Assert.Equal("", users.all());
            Assert.Equal("情報を追加しました", users.add("参加@win", "taro"));
            Assert.Equal("情報を追加しました", users.add("参加＠mac", "hana"));
            // win is stored as Win and mac as other, and the full-width ＠ is read like @.
            Assert.Equal("Win", users.get("taro").userComputer);
            Assert.Equal("other", users.get("hana").userComputer);
            Assert.Equal("情報を更新しました", users.add("参加@win", "taro"));
            Assert.Equal("taro / hana", users.all());
        }
    }

    public class CharacterControlTests
    {
        [Fact]
        public void SecondRegistrationUpdates()
        {
            CharacterControl characters = new CharacterControl();
            Character first = new Character();
            first.charaName = "登録@アリス";
            Assert.Equal("情報を追加しました", characters.add("taro", first));
            Character second = new Character();
            second.charaName = "登録@ボブ";
            // A second add for the same user replaces the character, and the later name is kept as
            // given, prefix included.
            Assert.Equal("情報を更新しました", characters.add("taro", second));
            Assert.Equal("登録@ボブ", characters.get("taro").charaName);
        }
    }
}
