/*
 * Replaces judgmentCtrl.SetSprite with a per-language layout. It loads, hides and zero-scales
 * every sprite in sprite_list_. Then it either sets sprite_L and sprite_R for Japanese, Korean and
 * Chinese, or places one sprite per slot from a per-language position table. The two count
 * properties only feed the offset at which in_type other than 0 starts reading sprite_data_. Every
 * path returns false, so the game's SetSprite never runs.
 */
using System.Collections.Generic;
using HarmonyLib;
using UnityEngine;

namespace ALRIMEX {
    [HarmonyPatch(typeof(judgmentCtrl))]
    [HarmonyPatch("SetSprite", MethodType.Normal)]
    public class PatchGuilty
    {
        /// <summary>
        /// The game's language is cast to this enum by its underlying number, so the member order
        /// must match the game's Language values for the case names to hold.
        /// </summary>
        public enum LanguagePatch
        {
            JAPAN,
            USA,
            FRANCE,
            GERMAN,
            KOREA,
            CHINA_S,
            CHINA_T
        }

        /// <summary>
        /// Returns 1, 3 or 5 by language, and 3 for any value outside the listed cases.
        /// </summary>
        public static int NotGuiltyCount
        {
            get
            {
                switch ((LanguagePatch)GSStatic.global_work_.language)
                {
                    case LanguagePatch.JAPAN:
                    case LanguagePatch.KOREA:
                    case LanguagePatch.CHINA_S:
                    case LanguagePatch.CHINA_T:
                    {
                        return 1;
                    }
                    case LanguagePatch.USA:
                    case LanguagePatch.FRANCE:
                    {
                        return 3;
                    }

                    case LanguagePatch.GERMAN:
                    {
                        return 5;
                    }
                }

                return 3;
            }
        }
        
        /// <summary>
        /// Returns 1, 6 or 8 by language, and 6 for any other value. Only its sum with
        /// NotGuiltyCount is used: USA 3 + 6 = 9, France 3 + 8 = 11, German 5 + 8 = 13. Each sum
        /// equals the length of that language's in_type 0 table.
        /// </summary>
        public static int GuiltyCount
        {
            get
            {
                switch ((LanguagePatch)GSStatic.global_work_.language)
                {
                    case LanguagePatch.JAPAN:
                    case LanguagePatch.KOREA:
                    case LanguagePatch.CHINA_S:
                    case LanguagePatch.CHINA_T:
                    {
                       
                        return 1;
                    }
                    case LanguagePatch.USA:
                    {
                      
                        return 6;
                        
                    }
                    case LanguagePatch.FRANCE:
                    case LanguagePatch.GERMAN:
                    {
                       
                        return 8;

                    }
                
                }

                return 6;
            }
        }

        /// <summary>
        /// Places one sprite per entry: sprite_list_[i] gets sprite_data_[i + idxPos] and the
        /// entry's x and y, then is activated. sprite_list_ needs at least as many entries as the
        /// array, and sprite_data_ at least idxPos plus its length, or indexing throws. The flash
        /// sprite is then switched off.
        /// </summary>
        private static void StartSetPosition(
            Vector2[] arrayPostionInfo,
            int idxPos,
            List<AssetBundleSprite> ___sprite_list_,
            List<Sprite> ___sprite_data_,
            AssetBundleSprite ___sprite_flash_
        )
        {
            // One vector is reused across the loop. z stays 0 because only x and y are written.
            Vector3 position = Vector3.zero;
            for (int i = 0; i < arrayPostionInfo.Length; i++)
            {
                ___sprite_list_[i].sprite_renderer_.sprite = ___sprite_data_[i + idxPos];
                position.x = arrayPostionInfo[i].x;
                position.y = arrayPostionInfo[i].y;
                ___sprite_list_[i].transform.localPosition = position;
                ___sprite_list_[i].active = true;
            }

            ___sprite_flash_.active = false;
        }
        

        private static bool Prefix(
            int in_type,
            judgmentCtrl __instance,
            ref List<AssetBundleSprite> ___sprite_list_,
            ref List<Sprite> ___sprite_data_,
            ref AssetBundleSprite ___sprite_flash_
        )
        {
            __instance.load();
            Vector3 localScale = new Vector3(0f, 0f, 1f);
            // Hides every sprite and sets x/y scale to 0. Only sprites a branch reactivates show,
            // and StartSetPosition sets position and sprite but not scale.
            foreach (AssetBundleSprite item in ___sprite_list_)
            {
                item.transform.localScale = localScale;
                item.active = false;
            }

            // USA and any language number not named here fall to the default case, which uses the
            // Config tables.
            switch ((LanguagePatch)GSStatic.global_work_.language)
            {
                case LanguagePatch.JAPAN:
                case LanguagePatch.KOREA:
                case LanguagePatch.CHINA_S:
                case LanguagePatch.CHINA_T:
                {
  
                    // in_type 1 picks sprite_data_ 0 and 1 for left and right; any other value
                    // picks 2 and 3. Unlike the other branches, this one leaves the flash sprite
                    // on.
                    __instance.sprite_L.sprite_renderer_.sprite =
                        ___sprite_data_[(in_type != 1) ? 2 : 0];
                    __instance.sprite_R.sprite_renderer_.sprite =
                        ___sprite_data_[(in_type != 1) ? 3 : 1];
                    __instance.sprite_L.transform.localPosition = new Vector3(-650f, 260f, 0f);
                    __instance.sprite_R.transform.localPosition = new Vector3(650f, 260f, 0f);
                    __instance.sprite_L.active = true;
                    __instance.sprite_R.active = true;
                    ___sprite_flash_.active = true;
                    return false;
                }
                case LanguagePatch.FRANCE:
                {
                    
                    Vector2[] positions;
                    if (in_type == 0)
                    {
                         positions = new Vector2[11]
                        {
                            new Vector2(-680f, 200f),
                            new Vector2(-430f, 200f),
                            new Vector2(-200f, 200f),
                            new Vector2(-720f, -200f),
                            new Vector2(-490f, -200f),
                            new Vector2(-270f, -200f),
                            new Vector2(-30f, -310f),
                            new Vector2(200f, -200f),
                            new Vector2(410f, -200f),
                            new Vector2(590f, -200f),
                            new Vector2(750f, -200f)
                        };
                    }
                    else
                    {
                        positions = new Vector2[8]
                        {
                            new Vector2(-740f, 30f),
                            new Vector2(-490f, 30f),
                            new Vector2(-270f, 30f),
                            new Vector2(-30f, -80f),
                            new Vector2(200f, 30f),
                            new Vector2(410f, 30f),
                            new Vector2(590f, 30f),
                            new Vector2(750f, 30f)
                        };
                    }

                    // in_type 0 starts at sprite_data_ 0 and uses entries 0 to 10. Any other value
                    // starts at 3 + 8 = 11 and uses entries 11 to 18.
                    int firstSprite = ((in_type != 0) ? (NotGuiltyCount + GuiltyCount) : 0);
                    StartSetPosition(positions, firstSprite, ___sprite_list_, ___sprite_data_, ___sprite_flash_);
                    return false;
                }
                case LanguagePatch.GERMAN:
                {
                    Vector2[] positions;
                    if (in_type == 0)
                    {
                         positions = new Vector2[13]
                        {
                            new Vector2(-700f, 200f),
                            new Vector2(-470f, 200f),
                            new Vector2(-300f, 200f),
                            new Vector2(-60f, 200f),
                            new Vector2(130f, 200f),
                            new Vector2(-750f, -200f),
                            new Vector2(-530f, -200f),
                            new Vector2(-290f, -200f),
                            new Vector2(-40f, -200f),
                            new Vector2(160f, -200f),
                            new Vector2(360f, -200f),
                            new Vector2(560f, -200f),
                            new Vector2(750f, -250f)
                        };
                    }
                    else
                    {
                        positions = new Vector2[8]
                        {
                            new Vector2(-770f, 30f),
                            new Vector2(-530f, 30f),
                            new Vector2(-290f, 30f),
                            new Vector2(-40f, 30f),
                            new Vector2(160f, 30f),
                            new Vector2(360f, 30f),
                            new Vector2(560f, 30f),
                            new Vector2(750f, -20f)
                        };
                    }

                    // Thirteen slots for in_type 0 read entries 0 to 12. Otherwise the offset 5 +
                    // 8 = 13 reads entries 13 to 20.
                    int firstSprite = ((in_type != 0) ? (NotGuiltyCount + GuiltyCount) : 0);
                    StartSetPosition(positions, firstSprite, ___sprite_list_, ___sprite_data_, ___sprite_flash_);
                    return false;
                }
                default:
                {
                    
                    Vector2[] positions;
                    if (in_type == 0)
                    {
                        positions = Config.ArrNotGuiltyPosition;
                    }
                    else
                    {
                        positions = Config.ArrGuiltyPosition;
                    }

                    // Nine slots for in_type 0 read entries 0 to 8. Otherwise the offset 3 + 6 = 9
                    // reads entries 9 to 14.
                    int firstSprite = ((in_type != 0) ? (NotGuiltyCount + GuiltyCount) : 0);
                    StartSetPosition(positions, firstSprite, ___sprite_list_, ___sprite_data_, ___sprite_flash_);
                    return false;
                }
            }
        
        }
    }
}
