/*
 * Holds constant settings that the patches read: the font bundle path, the fallback OS font name
 * and size, the word that replaces "Press ", a select table reference and judgment sprite
 * positions. The two position properties build a new array on every read, so a caller that edits
 * one never affects later reads.
 */
using UnityEngine;

namespace ALRIMEX {
    public static class Config
    {
       
        
        public static string AssetBundleFontPath => 
            @"Localization\Font\Font.unity3d";
        
        public static string PushText => "Ấn";

        public static string DefaultFontName => "Tahoma";

        public static int DefaultFontSize => 20;
        
        public static ushort[,] SelectIdTableGs1Eng => SelectTableUpdateData.id_table_gs1_u;
        
        /// <summary>
        /// Nine slots. PatchGuilty reads them for in_type 0 in its default case, and the array
        /// length sets how many sprites it places.
        /// </summary>
        public static Vector2[] ArrNotGuiltyPosition => new Vector2[9]
        {
            new Vector2(-730f, 80f),
            new Vector2(-380f, 75f),
            new Vector2(-198f, 80f),
            new Vector2(195f, 80f),
            new Vector2(390f, 75f),
            new Vector2(560f, 75f),
            new Vector2(480f, 80f),
            new Vector2(610f, 75f),
            new Vector2(790f, 22f)
        };
        
        public static Vector2[] ArrGuiltyPosition => new Vector2[6]
        {
            new Vector2(-370f, 75f),
            new Vector2(-150f, 80f),
            new Vector2(20f, 80f),
            new Vector2(180f, 80f),
            new Vector2(385f, 78f),
            new Vector2(558f, 80f)
        };
        
    }
    
    
}
