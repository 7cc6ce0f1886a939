// Does the game's part and no more: loads ALRIMEX as the game does, then plays each patched scene of
// the stand-in game once and prints one line of what it shows. Run it from the repo root, which
// stands for the game's folder with Localization/ in it.
using System;
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using UnityEngine.UI;

namespace ALRIMEX.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Enum.Parse takes a member name such as GERMAN and throws on a name that Language
            // does not define; with no argument the run uses USA.
            GSStatic.global_work_.language = args.Length > 0 ? Enum.Parse<Language>(args[0]) : Language.USA;
            // Applies ALRIMEX's patches, so every call below runs the patched game.
            MainLoader.Main();

            var title = new titleCtrlRoot();
            // The menu scene is the one asked for; whether the caution scene plays first depends
            // on the caution file, so item 0 of scene_list_ is read back to see what it loaded.
            title.Scene(titleCtrlRoot.SceneType.menu_msl_scene);
            var caution = Traverse.Create(title).Field<List<sceneCtrl>>("scene_list_").Value[0];
            var cautionSprite = Traverse.Create(caution).Field<AssetBundleSprite>("caution_").Value.sprite_renderer_.sprite;
            // A null sprite means the caution scene never loaded its picture; started_scene tells
            // which scene was started in the end.
            Console.WriteLine("caution notice: " + (cautionSprite == null ? "not shown (no caution file)" : "showed " + cautionSprite.name)
                + ", then " + title.started_scene);

            var start = new startCtrl();
            start.keyIconSet();
            Console.WriteLine("push text: " + Traverse.Create(start).Field<Text>("push_text_").Value.text);

            var guide = new optionKeyGuide();
            // Item 2 is the third icon, the only one the hidden title guide moves.
            guide.guideIconSet(true, guideCtrl.GuideType.guide_title_hide);
            var icon = Traverse.Create(guide).Field<List<keyGuideBase.GuideIcon>>("guide_list_").Value[2];
            Console.WriteLine($"title key guide, icon 2: collider at {icon.touch_.offset.x} size {icon.touch_.size.x}x{icon.touch_.size.y}, "
                + $"sprite x {icon.sprite_.transform.localPosition.x}, text x {icon.text_.transform.localPosition.x} width {icon.text_.rectTransform.sizeDelta.x}");

            var text = new Text();
            // The font is read straight back, so it relies on tracking to set one from the font
            // bundle; without a font, text.font is null and .name throws.
            FontUpdateTracker.TrackText(text);
            Console.WriteLine("text font: " + text.font.name);

            var menu = new tanteiMenu();
            menu.init();
            var plates = Traverse.Create(menu).Field<List<tanteiMenu.SelectPlate>>("select_list_").Value;
            // All plates get the same size: 37 in English, and the 42 set by init otherwise.
            Console.WriteLine("detective menu plate font size: " + plates[0].text_.fontSize);

            var judgment = new judgmentCtrl();
            // Type 1 is the guilty verdict; both sides and all letter sprites are listed, and only
            // the active ones are printed.
            judgment.SetSprite(1);
            var shown = new[] { judgment.sprite_L, judgment.sprite_R }
                .Concat(Traverse.Create(judgment).Field<List<AssetBundleSprite>>("sprite_list_").Value)
                .Where(sprite => sprite.active)
                .Select(sprite => sprite.sprite_renderer_.sprite.name + "@" + sprite.transform.localPosition.x);
            Console.WriteLine("guilty verdict letters (sprite@x): " + string.Join(" ", shown));

            var minigame = new DyingMessageMiniGame();
            // Same order as the tests' board: load the pieces, place them, then make the touch
            // points from the line points.
            minigame._loadAssetBundle(GSStatic.global_work_.language);
            minigame._setSpritePosition();
            var util = new DyingMessageUtil(minigame);
            util.CreatePoint();
            // Each pair joins two point indices; this drawing is the first one the English check
            // accepts in the tests.
            var drawing = new[] { (0, 1), (2, 3), (4, 7), (8, 9), (8, 11), (10, 11), (12, 14), (4, 6), (13, 15) };
            // line_list_ is private, so the drawing is put in directly instead of coming from
            // touches.
            Traverse.Create(util).Field("line_list_").SetValue(drawing
                .Select(line => new DyingMessageUtil.tagLINE_LIST { pt1 = line.Item1, pt2 = line.Item2 }).ToList());
            var pieces = Traverse.Create(minigame).Field<List<KeyValuePair<UnityEngine.GameObject, AssetBundleSprite>>>("sprite_list_").Value;
            Console.WriteLine($"dying message: {pieces.Count} pieces ({pieces[0].Value.sprite_renderer_.sprite.name}.."
                + $"{pieces.Last().Value.sprite_renderer_.sprite.name}), {minigame.touch_range_USA.Length} touch points, "
                + $"the English answer is {(util.checkDieMessage_us() ? "accepted" : "refused")}");

            // In English this prints 0, 1, 2; an unknown scenario and message give null, which
            // string.Join would reject.
            var ids = new SelectTable().GetSelectTextIds_GS1(0, 24);
            Console.WriteLine("choice text IDs of scenario 0, message 24: " + string.Join(", ", ids));
        }
    }
}
