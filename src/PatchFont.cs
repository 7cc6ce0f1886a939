/*
 * Replaces the font on every Text passed to FontUpdateTracker.TrackText. The first call loads the
 * first Font from the bundle at Config.AssetBundleFontPath. If the bundle holds none, it creates
 * an OS font from the configured name and size instead. The result is kept in PatchedFont and
 * reused. Fonts are cached by name and marked DontDestroyOnLoad so they survive scene loads.
 */
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;

namespace ALRIMEX {
        [HarmonyPatch(typeof(FontUpdateTracker))]
        [HarmonyPatch("TrackText")] 

    public class PatchFont
    {
        /// <summary>
        /// Keyed by font name. A lookup hit returns the existing font instead of adding a duplicate
        /// key.
        /// </summary>
        private static readonly Dictionary<string, Font> CachedFonts = new Dictionary<string, Font>();
        private static Font PatchedFont;
        
        public static Font CreateDefaultFont()
        {
            if (!CachedFonts.TryGetValue(Config.DefaultFontName, out var font))
            {
                font = Font.CreateDynamicFontFromOSFont(Config.DefaultFontName, Config.DefaultFontSize);
                Object.DontDestroyOnLoad(font);
                CachedFonts.Add(Config.DefaultFontName, font);
            }
            return font;
        }

        private static Font StartPatchFont()
        {
            var assetBundle = AssetBundle.LoadFromFile(Config.AssetBundleFontPath);
            var font = assetBundle.LoadAllAssets<Font>().FirstOrDefault();
            if (font == null)
            {
                return CreateDefaultFont();
            }

            if (!CachedFonts.TryGetValue(font.name, out var customFont))
            {
                customFont = font;
                Object.DontDestroyOnLoad(customFont);
                CachedFonts.Add(customFont.name, customFont);
            }

            return customFont;

        }

        /// <summary>
        /// Returns void, so the original TrackText still runs, now with the replaced font.
        /// </summary>
        private static void Prefix(Text t)
        {
            if (PatchedFont == null)
            {
                PatchedFont = StartPatchFont();
            }
            t.font = PatchedFont;
        }
    }
}
