/*
 * Adjusts the dying message minigame for the USA language. It places the sixteen sprites, loads
 * its own list of sixteen effect bundles, supplies a replacement mg_chk_die_ table, and resets the
 * USA touch ranges before CreatePoint runs. A prefix that returns true for other languages leaves
 * the game's method untouched. checkDieMessage_us is replaced on every call, with no language
 * test.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using HarmonyLib;
using UnityEngine;


namespace ALRIMEX {
    [HarmonyPatch(typeof(DyingMessageMiniGame))]
    [HarmonyPatch("_setSpritePosition", MethodType.Normal)]

    public class PatchDyingMessageMiniGame__setSpritePosition {
       
        /// <summary>
        /// Runs only for USA. The list must hold at least 16 entries, or indexing throws. Each
        /// GameObject gets a fixed local position with z = -10, and returning false stops the
        /// original from overwriting these positions.
        /// </summary>
        public static bool Prefix(ref List<KeyValuePair<GameObject, AssetBundleSprite>> ___sprite_list_) {
            if (GSStatic.global_work_.language != Language.USA) {
                return true;
            }

            ___sprite_list_[0].Key.transform.localPosition = new Vector3(-130f, -110f, -10f);
            ___sprite_list_[1].Key.transform.localPosition = new Vector3(-160f, -290f, -10f);
            ___sprite_list_[2].Key.transform.localPosition = new Vector3(-380f, -300f, -10f);
            ___sprite_list_[3].Key.transform.localPosition = new Vector3(-550f, 250f, -10f);
            ___sprite_list_[4].Key.transform.localPosition = new Vector3(567f, -50f, -10f);
            ___sprite_list_[5].Key.transform.localPosition = new Vector3(-400f, -500f, -10f);
            ___sprite_list_[6].Key.transform.localPosition = new Vector3(510f, 135f, -10f);
            ___sprite_list_[7].Key.transform.localPosition = new Vector3(550f, -200f, -10f);
            ___sprite_list_[8].Key.transform.localPosition = new Vector3(50f, -300f, -10f);
            ___sprite_list_[9].Key.transform.localPosition = new Vector3(50f, -100f, -10f);
            ___sprite_list_[10].Key.transform.localPosition = new Vector3(-600f, 80f, -10f);
            ___sprite_list_[11].Key.transform.localPosition = new Vector3(-400f, 250f, -10f);
            ___sprite_list_[12].Key.transform.localPosition = new Vector3(-420f, 50f, -10f);
            ___sprite_list_[13].Key.transform.localPosition = new Vector3(360f, -65f, -10f);
            ___sprite_list_[14].Key.transform.localPosition = new Vector3(210f, -255f, -10f);
            ___sprite_list_[15].Key.transform.localPosition = new Vector3(210f, -100f, -10f);

            return false;
        }
    }
    
    [HarmonyPatch(typeof(DyingMessageMiniGame))]
    [HarmonyPatch("_loadAssetBundle", MethodType.Normal)]
    public class PatchDyingMessageMiniGame__loadAssetBundle {
        /// <summary>
        /// Tests the in_language argument, not the global language, so the choice follows whatever
        /// language the caller loads for.
        /// </summary>
        public static bool Prefix(DyingMessageMiniGame __instance, Language in_language) {
            if (in_language != Language.USA) {
                return true;
            }

            // Sixteen names in load order. Several repeat (eff047 three times; eff046, eff048 and
            // eff049 twice), and each occurrence triggers its own call.
            List<string> bundleNames = new List<string>();
            bundleNames.Add("eff03e");
            bundleNames.Add("eff047");
            bundleNames.Add("eff040");
            bundleNames.Add("eff041");
            bundleNames.Add("eff042");
            bundleNames.Add("eff043");
            bundleNames.Add("eff044");
            bundleNames.Add("eff045");
            bundleNames.Add("eff046");
            bundleNames.Add("eff047");
            bundleNames.Add("eff048");
            bundleNames.Add("eff049");
            bundleNames.Add("eff046");
            bundleNames.Add("eff047");
            bundleNames.Add("eff048");
            bundleNames.Add("eff049");
            foreach (string path in bundleNames)
            {
                Traverse
                    .Create(__instance) // __instance holds the private method _AddAssetBundle.
                    .Method("_AddAssetBundle", "/GS1/minigame/DieMessage/", path) // Pass parameters in here.
                    .GetValue(); // Invoke the method.
            }

            // Returning false means the original loader never runs for USA, so only the bundles
            // listed above are added.
            return false;
        }
    }

    [HarmonyPatch(typeof(DyingMessageUtil))]
    [HarmonyPatch("checkDieMessage_us")]
    public class PatchDyingMessageUtil_checkDieMessage {
        
        /// <summary>
        /// Each line runs from point pt1 to point pt2. Allowed pairs count either toward seven
        /// required lines or toward two alternative groups. Any other pair starting at a point from
        /// 0 to 14 fails the check.
        /// </summary>
        private static bool Prefix(
            List<DyingMessageUtil.tagLINE_LIST> ___line_list_,
            ref bool __result) {
            // correct is a flag (1 pass, 0 fail). requiredLines counts the fixed pairs 0-1, 2-3,
            // 4-7, 8-9, 8-11, 10-11 and 12-14. The other six counters track the groups 4/5/6 and
            // 13/14/15.
            int correct = 1;
            int requiredLines = 0;
            int line4To5 = 0;
            int line4To6 = 0;
            int line5To6 = 0;
            int line13To14 = 0;
            int line13To15 = 0;
            int line14To15 = 0;

            // A pt1 outside 0–14 matches no case and changes no counter, so such a line neither
            // counts nor fails.
            for (int i = 0; i < ___line_list_.Count; i++) {
                switch (___line_list_[i].pt1) {
                case 0:
                    if (___line_list_[i].pt2 == 1) {
                        requiredLines++;
                    } else {
                        correct = 0;
                    }

                    break;
                // Points 1, 3, 6, 7, 9 and 11 are never valid starting points, so any line that
                // starts at one of them fails at once.
                case 1:
                    correct = 0;
                    break;
                case 2:
                    if (___line_list_[i].pt2 == 3) {
                        requiredLines++;
                    } else {
                        correct = 0;
                    }

                    break;
                case 3:
                    correct = 0;
                    break;
                case 4:
                    switch (___line_list_[i].pt2) {
                    case 5:
                        line4To5++;
                        break;
                    case 6:
                        line4To6++;
                        break;
                    case 7:
                        requiredLines++;
                        break;
                    default:
                        correct = 0;
                        break;
                    }

                    break;
                case 5:
                    if (___line_list_[i].pt2 == 6) {
                        line5To6++;
                    } else {
                        correct = 0;
                    }

                    break;
                case 6:
                    correct = 0;
                    break;
                case 7:
                    correct = 0;
                    break;
                case 8:
                    switch (___line_list_[i].pt2) {
                    case 9:
                    case 11:
                        requiredLines++;
                        break;
                    default:
                        correct = 0;
                        break;
                    }

                    break;
                case 9:
                    correct = 0;
                    break;
                case 10:
                    if (___line_list_[i].pt2 == 11) {
                        requiredLines++;
                    } else {
                        correct = 0;
                    }

                    break;
                case 11:
                    correct = 0;
                    break;
                case 12:
                    if (___line_list_[i].pt2 == 14) {
                        requiredLines++;
                    } else {
                        correct = 0;
                    }

                    break;
                case 13:
                    switch (___line_list_[i].pt2) {
                    case 15:
                        line13To15++;
                        break;
                    case 14:
                        line13To14++;
                        break;
                    default:
                        correct = 0;
                        break;
                    }

                    break;
                case 14:
                    if (___line_list_[i].pt2 == 15) {
                        line14To15++;
                    } else {
                        correct = 0;
                    }

                    break;
                }

                // Stops at the first bad line. The flag stays 0, so the checks below are skipped.
                if (correct == 0) break;
            }

            if (correct != 0) {
                // Repeated pairs count again, so a duplicate of an allowed pair can make up the
                // seven in place of a missing one.
                if (requiredLines != 7) {
                    correct = 0;
                } else {
                    // Points 4 and 6 must be joined either directly or through 5 (both 4-5 and
                    // 5-6). Only one of 4-5 or 5-6 fails.
                    if (line4To6 == 0) {
                        if (line4To5 == 0 || line5To6 == 0) {
                            correct = 0;
                        }
                    }

                    // The same rule applies to 13 and 15: either a direct 13-15 line, or both
                    // 13-14 and 14-15.
                    if (line13To15 == 0) {
                        if (line13To14 == 0 || line14To15 == 0) {
                            correct = 0;
                        }
                    }
                }
            }

            __result = correct == 1;
            return false;
        }
    }
    
    [HarmonyPatch(typeof(DyingMessageUtil))]
    [HarmonyPatch("mg_chk_die_", MethodType.Getter)]

    public class PatchDyingMessageUtil_mg_chk_die_ {
        /// <summary>
        /// Built once by the static constructor. The same array is returned on every USA read, so
        /// writing into it changes it for all later reads.
        /// </summary>
        public static readonly DyingMessageUtil.tagMG_CHECK_LINEPOINT[] LinePointPatch;
        
        /// <summary>
        /// For USA the getter yields the table below. For other languages the original getter runs.
        /// </summary>
        public static bool Prefix(ref DyingMessageUtil.tagMG_CHECK_LINEPOINT[] __result) {
            if (GSStatic.global_work_.language != Language.USA) {
                return true;
            }
            __result = LinePointPatch;
            return false;
            
        }

        /// <summary>
        /// Sixteen entries in fixed index order. The six arguments go to the game's constructor
        /// unchanged.
        /// </summary>
        static PatchDyingMessageUtil_mg_chk_die_() {
            PatchDyingMessageUtil_mg_chk_die_.LinePointPatch = new DyingMessageUtil.tagMG_CHECK_LINEPOINT[]
            {
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(37, 57, 16, 32, 41, 65),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(24, 89, 16, 32, 28, 104),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(54, 52, 16, 16, 61, 59),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(52, 90, 16, 16, 58, 98),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(88, 102, 16, 16, 98, 108),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(65, 145, 16, 16, 70, 152),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(50, 160, 16, 32, 59, 170),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(93, 140, 16, 32, 98, 151),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(121, 104, 16, 16, 129, 112),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(126, 146, 16, 16, 133, 152),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(145, 98, 16, 16, 152, 106),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(151, 138, 16, 16, 160, 147),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(170, 110, 16, 16, 179, 119),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(198, 65, 16, 16, 204, 72),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(200, 104, 16, 16, 207, 111),
                new DyingMessageUtil.tagMG_CHECK_LINEPOINT(203, 128, 16, 16, 209, 135)
            };
        }
    }

    [HarmonyPatch(typeof(DyingMessageUtil))]
    [HarmonyPatch("CreatePoint")]
    public class PatchDyingMessageUtil_CreatePoint
    {
        /// <summary>
        /// Runs before every CreatePoint for any language, and returns void, so the original still
        /// runs afterwards. It replaces the private touch_range_USA_ field of the referenced
        /// minigame with a fresh 16-element array of default vectors, discarding what the field
        /// held before.
        /// </summary>
        public static void Prefix(DyingMessageUtil __instance, ref DyingMessageMiniGame ___dyingmessage)
        {
            var traverseInstance = Traverse.Create(___dyingmessage);
            traverseInstance.Field("touch_range_USA_").SetValue(new Vector2[16]);
        }
    }
}
