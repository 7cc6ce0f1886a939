/*
 * Diverts the first request for menu_msl_scene to scene_list_[0].Play() when the caution bundle
 * exists under Localization, skipping the original Scene call. Because isShowed limits this to
 * once per run, the later menu_msl_scene request from PatchCaution's coroutine reaches the game's
 * Scene normally.
 */
using System.Collections.Generic;
using HarmonyLib;
using System.IO;

namespace ALRIMEX{

        [HarmonyPatch(typeof(titleCtrlRoot))]
        [HarmonyPatch("Scene")]
        public class PatchTitleCtrScene {
                private static bool isShowed = false;

        private static bool IsPatchFileAvailable() {
            return File.Exists("Localization/PWAAT_Data/StreamingAssets/menu/title/caution.unity3d");
        }
        private static bool Prefix(titleCtrlRoot.SceneType in_scene_type,  List<sceneCtrl> ___scene_list_ ){
                if (isShowed == false && in_scene_type == titleCtrlRoot.SceneType.menu_msl_scene && IsPatchFileAvailable()) {
                    isShowed = true;
                    ___scene_list_[0].Play();
                    return false;
                } 
                
                return true;
            }
            
        }

}
