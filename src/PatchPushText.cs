/*
 * After startCtrl.keyIconSet, replaces each "Press " in the prompt, trailing space included, with
 * Config.PushText, matched case-sensitively.
 */
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;

namespace ALRIMEX{
    

    [HarmonyPatch(typeof(startCtrl))]
    [HarmonyPatch("keyIconSet")]

    public class PatchPushText {
        public static void Postfix(ref Text ___push_text_){
            ___push_text_.text = ___push_text_.text.Replace("Press ", Config.PushText);

        }
    }
}
