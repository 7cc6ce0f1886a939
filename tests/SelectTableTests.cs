/*
 * Checks the patched choice tables. In English the first game's lookup gives English IDs and null
 * for a message with no entry; other languages get the game's own rows. The second game's table is
 * replaced in any language.
 */
using Xunit;

namespace ALRIMEX.Tests
{
    public class SelectTableTests : PatchedGame
    {
        [Theory]
        [InlineData(Language.USA, 0, 24, new ushort[] { 0, 1, 2 })]
        [InlineData(Language.USA, 0, 10, new ushort[] { 284, 49 })]
        [InlineData(Language.USA, 1, 7, new ushort[] { 2, 3, 4 })]
        [InlineData(Language.USA, 9, 9, null)]
        [InlineData(Language.JAPAN, 0, 24, new ushort[] { 1002, 1003, 1004 })]
        public void ChoiceTextIdsOfOneMessage(Language language, byte scenario, ushort message_no, ushort[] ids)
        {
            GSStatic.global_work_.language = language;
            Assert.Equal(ids, new SelectTable().GetSelectTextIds_GS1(scenario, message_no));
        }

        [Fact]
        public void SecondGamesTableIsReplacedWhateverTheLanguage()
        {
            GSStatic.global_work_.language = Language.JAPAN;
            var table = new SelectTable();
            table.InitializeInfotable_GS2();
            var ids = Field<ushort[,]>(table, "id_table_gs2_u");
            // 140 rows instead of the game's own table.
            Assert.Equal(140, ids.GetLength(0));
            Assert.Equal(new ushort[] { 2, 3, 4 }, new[] { ids[1, 0], ids[1, 1], ids[1, 2] });
        }
    }
}
