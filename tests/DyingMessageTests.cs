/*
 * Checks the dying-message board. In English it has 16 pieces with other names and positions, and
 * the patch's own line points. Other languages keep the game's 12 pieces and GamePoints. The
 * answer check is driven by writing line_list_ directly.
 */
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using UnityEngine;
using Xunit;

namespace ALRIMEX.Tests
{
    public class DyingMessageTests : PatchedGame
    {
        /// <summary>
        /// The order matters: placing moves only pieces already loaded, and CreatePoint writes into
        /// this minigame's touch_range_USA.
        /// </summary>
        private static List<KeyValuePair<GameObject, AssetBundleSprite>> Board(DyingMessageMiniGame minigame)
        {
            minigame._loadAssetBundle(GSStatic.global_work_.language);
            minigame._setSpritePosition();
            new DyingMessageUtil(minigame).CreatePoint();
            return Field<List<KeyValuePair<GameObject, AssetBundleSprite>>>(minigame, "sprite_list_");
        }

        [Fact]
        public void EnglishBoardHasTheTranslationsPiecesPositionsAndPoints()
        {
            GSStatic.global_work_.language = Language.USA;
            var minigame = new DyingMessageMiniGame();
            var pieces = Board(minigame);
            // Sixteen names with repeats, so several pieces share a sprite.
            var names = "eff03e eff047 eff040 eff041 eff042 eff043 eff044 eff045 eff046 eff047 eff048 eff049 eff046 eff047 eff048 eff049".Split(' ');
            Assert.Equal(names.Select(name => "/GS1/minigame/DieMessage/" + name), pieces.Select(piece => piece.Key.name));
            Assert.Equal(names, pieces.Select(piece => piece.Value.sprite_renderer_.sprite.name));
            Assert.Equal((-130f, -110f), (pieces[0].Key.transform.localPosition.x, pieces[0].Key.transform.localPosition.y));
            Assert.Equal((210f, -100f), (pieces[15].Key.transform.localPosition.x, pieces[15].Key.transform.localPosition.y));
            // Assert.Same: the getter hands out the patch's own array.
            Assert.Same(PatchDyingMessageUtil_mg_chk_die_.LinePointPatch, new DyingMessageUtil(minigame).mg_chk_die_);
            Assert.Equal(16, minigame.touch_range_USA.Length);
            // Touch point 0 is (41, 65), the px and py of the first patched line point.
            Assert.Equal((41f, 65f), (minigame.touch_range_USA[0].x, minigame.touch_range_USA[0].y));
            Assert.Equal((209f, 135f), (minigame.touch_range_USA[15].x, minigame.touch_range_USA[15].y));
        }

        [Fact]
        public void OtherLanguagesKeepTheGamesBoard()
        {
            GSStatic.global_work_.language = Language.FRANCE;
            var minigame = new DyingMessageMiniGame();
            var pieces = Board(minigame);
            // Twelve pieces with x starting at -550, as the game lays them out.
            Assert.Equal(12, pieces.Count);
            Assert.Equal("eff030", pieces[0].Value.sprite_renderer_.sprite.name);
            Assert.Equal(-550f, pieces[0].Key.transform.localPosition.x);
            Assert.Same(DyingMessageUtil.GamePoints, new DyingMessageUtil(minigame).mg_chk_die_);
            Assert.Equal((38f, 58f), (minigame.touch_range_USA[0].x, minigame.touch_range_USA[0].y));
        }

        /// <summary>
        /// Row 2 splits 4-6 into 4-5 and 5-6, and 13-15 into 13-14 and 14-15, and is still
        /// accepted. The refused rows add 1-2, leave out 12-14, or cover only half of 4-6 or 13-15.
        /// </summary>
        [Theory]
        [InlineData("0-1 2-3 4-7 8-9 8-11 10-11 12-14 4-6 13-15", true)]
        [InlineData("0-1 2-3 4-7 8-9 8-11 10-11 12-14 4-5 5-6 13-14 14-15", true)]
        [InlineData("0-1 2-3 4-7 8-9 8-11 10-11 12-14 4-6 13-15 1-2", false)]
        [InlineData("0-1 2-3 4-7 8-9 8-11 10-11 4-6 13-15", false)]
        [InlineData("0-1 2-3 4-7 8-9 8-11 10-11 12-14 4-5 13-15", false)]
        [InlineData("0-1 2-3 4-7 8-9 8-11 10-11 12-14 4-6 14-15", false)]
        public void EnglishAnswerCheckFollowsThePatchsRule(string drawing, bool accepted)
        {
            // No board is built; only the line list is set.
            var util = new DyingMessageUtil(new DyingMessageMiniGame());
            Traverse.Create(util).Field("line_list_").SetValue(drawing.Split(' ')
                .Select(line => line.Split('-'))
                .Select(points => new DyingMessageUtil.tagLINE_LIST { pt1 = int.Parse(points[0]), pt2 = int.Parse(points[1]) })
                .ToList());
            Assert.Equal(accepted, util.checkDieMessage_us());
        }
    }
}
