/*
 * Covers the title patches. The caution scene plays before the menu once while its file exists.
 * The push text comes from Config.PushText. The hidden title guide moves its third icon.
 */
using System.Collections.Generic;
using System.IO;
using HarmonyLib;
using UnityEngine.UI;
using Xunit;

namespace ALRIMEX.Tests
{
    public class TitleTests : PatchedGame
    {
        [Fact]
        public void CautionPlaysOnceBeforeTheMenuWhileItsFileIsThere()
        {
            // The caution file's path is the first string literal in IsPatchFileAvailable.
            var cautionFile = FirstString(AccessTools.Method(typeof(PatchTitleCtrScene), "IsPatchFileAvailable"));
            var menu = titleCtrlRoot.SceneType.menu_msl_scene;
            Directory.CreateDirectory(Path.GetDirectoryName(cautionFile));
            // The directory is created so the later WriteAllText cannot fail, and the file is
            // removed so the run starts without it.
            File.Delete(cautionFile);

            var title = new titleCtrlRoot();
            title.Scene(menu);
            Assert.Equal(menu, title.started_scene);
            Assert.Null(CautionShown(title));

            File.WriteAllText(cautionFile, "caution\n");
            title = new titleCtrlRoot();
            title.Scene(menu);
            Assert.Equal("caution", CautionShown(title));
            // After playing, the caution body is switched off and the menu still counts as
            // started.
            Assert.False(((cautionCtrl)Field<List<sceneCtrl>>(title, "scene_list_")[0]).body.activeSelf);
            Assert.Equal(menu, title.started_scene);

            // A third start with the file still there shows no caution, so it plays once.
            title = new titleCtrlRoot();
            title.Scene(menu);
            Assert.Equal(menu, title.started_scene);
            Assert.Null(CautionShown(title));
            // Removed so no other test finds it.
            File.Delete(cautionFile);
        }

        private static string CautionShown(titleCtrlRoot title)
        {
            var caution = Field<List<sceneCtrl>>(title, "scene_list_")[0];
            // The null-conditional gives null when the caution sprite was never loaded.
            return Field<AssetBundleSprite>(caution, "caution_").sprite_renderer_.sprite?.name;
        }

        [Fact]
        public void PushTextReadsTheTranslation()
        {
            var start = new startCtrl();
            start.keyIconSet();
            Assert.Equal(Config.PushText + "Enter", Field<Text>(start, "push_text_").text);
        }

        /// <summary>
        /// Hidden: offset 110, width 260, sprite x 530, text x 162, width 280. guide_title_0 keeps
        /// the values set by guideIconSet, for example sprite x 300 + 200 × 2 = 700.
        /// </summary>
        [Theory]
        [InlineData(guideCtrl.GuideType.guide_title_hide, 110f, 260f, 530f, 162f, 280f)]
        [InlineData(guideCtrl.GuideType.guide_title_0, 0f, 200f, 700f, 100f, 200f)]
        public void TitleKeyGuideMovesItsThirdIconOnlyWhenHidden(guideCtrl.GuideType type,
            float touchX, float touchWidth, float spriteX, float textX, float textWidth)
        {
            var guide = new optionKeyGuide();
            guide.guideIconSet(true, type);
            var icon = Field<List<keyGuideBase.GuideIcon>>(guide, "guide_list_")[2];
            Assert.Equal((touchX, 0f, touchWidth, 40f), (icon.touch_.offset.x, icon.touch_.offset.y, icon.touch_.size.x, icon.touch_.size.y));
            Assert.Equal(spriteX, icon.sprite_.transform.localPosition.x);
            Assert.Equal(textX, icon.text_.transform.localPosition.x);
            Assert.Equal((textWidth, 30f), (icon.text_.rectTransform.sizeDelta.x, icon.text_.rectTransform.sizeDelta.y));
        }
    }
}
