/*
 * Checks the patched verdict and detective menu per language. An English guilty verdict shows six
 * letters at Config.ArrGuiltyPosition with no flash. A German not-guilty verdict shows all 13
 * letters. The Japanese verdict keeps its two sides with the flash. Menu plates use size 37 only
 * in English.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace ALRIMEX.Tests
{
    public class VerdictAndMenuTests : PatchedGame
    {
        [Fact]
        public void EnglishGuiltyVerdictShowsSixLettersAtTheConfiguredPositions()
        {
            GSStatic.global_work_.language = Language.USA;
            var judgment = new judgmentCtrl();
            judgment.SetSprite(1);
            var letters = Field<List<AssetBundleSprite>>(judgment, "sprite_list_");
            var sprites = Field<List<Sprite>>(judgment, "sprite_data_");
            // Letters 0 to 5 take sprites 9 to 14 of sprite_data_, so i = 0 shows sprite 9 at
            // ArrGuiltyPosition[0].
            for (int i = 0; i < 6; i++)
            {
                Assert.True(letters[i].active);
                Assert.Same(sprites[9 + i], letters[i].sprite_renderer_.sprite);
                Assert.Equal((Config.ArrGuiltyPosition[i].x, Config.ArrGuiltyPosition[i].y),
                    (letters[i].transform.localPosition.x, letters[i].transform.localPosition.y));
            }
            // The other seven letter slots stay hidden, and so does the flash.
            Assert.All(letters.Skip(6), letter => Assert.False(letter.active));
            Assert.False(Field<AssetBundleSprite>(judgment, "sprite_flash_").active);
        }

        [Fact]
        public void GermanNotGuiltyVerdictShowsThirteenLettersFromTheFirstSprite()
        {
            GSStatic.global_work_.language = Language.GERMAN;
            var judgment = new judgmentCtrl();
            judgment.SetSprite(0);
            var letters = Field<List<AssetBundleSprite>>(judgment, "sprite_list_");
            var sprites = Field<List<Sprite>>(judgment, "sprite_data_");
            // Letter i shows sprite i for i from 0 to 12, and the first sits at (-700, 200).
            Assert.Equal(Enumerable.Range(0, 13).Select(i => sprites[i]), letters.Select(letter => letter.sprite_renderer_.sprite));
            Assert.All(letters, letter => Assert.True(letter.active));
            Assert.Equal((-700f, 200f), (letters[0].transform.localPosition.x, letters[0].transform.localPosition.y));
        }

        [Fact]
        public void JapaneseVerdictShowsTwoSidesWithTheFlash()
        {
            GSStatic.global_work_.language = Language.JAPAN;
            var judgment = new judgmentCtrl();
            judgment.SetSprite(1);
            var sprites = Field<List<Sprite>>(judgment, "sprite_data_");
            Assert.Same(sprites[0], judgment.sprite_L.sprite_renderer_.sprite);
            Assert.Same(sprites[1], judgment.sprite_R.sprite_renderer_.sprite);
            // The two sides sit at -650 and 650, with the flash on and no letter shown.
            Assert.Equal((-650f, 650f), (judgment.sprite_L.transform.localPosition.x, judgment.sprite_R.transform.localPosition.x));
            Assert.True(judgment.sprite_L.active && judgment.sprite_R.active);
            Assert.True(Field<AssetBundleSprite>(judgment, "sprite_flash_").active);
            Assert.All(Field<List<AssetBundleSprite>>(judgment, "sprite_list_"), letter => Assert.False(letter.active));
        }

        [Theory]
        [InlineData(Language.USA, 37)]
        [InlineData(Language.JAPAN, 42)]
        public void DetectiveMenuPlatesUseTheEnglishFontSizeOnlyInEnglish(Language language, int fontSize)
        {
            GSStatic.global_work_.language = language;
            var menu = new tanteiMenu();
            menu.init();
            Assert.All(Field<List<tanteiMenu.SelectPlate>>(menu, "select_list_"), plate => Assert.Equal(fontSize, plate.text_.fontSize));
        }
    }
}
