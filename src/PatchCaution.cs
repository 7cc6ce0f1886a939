/*
 * Replaces cautionCtrl.Play with its own coroutine. The coroutine shows the caution sprite from
 * /menu/title/, fades in, waits through titleCtrlRoot.keyWait(15.5f), fades out, hides the body
 * and switches the title to menu_msl_scene. The prefix calls End first, stores the coroutine in
 * enumerator_state_ before starting it, and returns false so the game's Play never runs.
 */
using HarmonyLib;
using System.Collections;
using UnityEngine;

namespace ALRIMEX {
    
        [HarmonyPatch(typeof(cautionCtrl))]
        [HarmonyPatch("Play")]
        public class PatchCaution {
            private static IEnumerator stateCoroutine(cautionCtrl __instance ,AssetBundleSprite ___caution_ )
        {
            __instance.body.SetActive(true);
            ___caution_.load("/menu/title/", "caution", false);
            ___caution_.spriteNo(0);
            yield return fadeCtrl.instance.play(0.5f, true);
            yield return titleCtrlRoot.instance.keyWait(15.5f);
            yield return fadeCtrl.instance.play(0.5f, false);
            __instance.body.SetActive(false);
            titleCtrlRoot.instance.Scene(titleCtrlRoot.SceneType.menu_msl_scene);
            yield break;
        }
        private static bool Prefix(cautionCtrl __instance, AssetBundleSprite ___caution_){
                    __instance.End();

                    __instance.enumerator_state_ = stateCoroutine(__instance,___caution_);
                    __instance.StartCoroutine(__instance.enumerator_state_);
                    return false;
                }
           
    }

}
