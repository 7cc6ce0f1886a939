/*
 * After tanteiMenu.init, sets font size 37 on the text of every select plate when the game
 * language is USA. Other languages keep the sizes init set.
 */
using System.Collections.Generic;
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;

namespace ALRIMEX {
    [HarmonyPatch(typeof(tanteiMenu))]
    [HarmonyPatch("init" , MethodType.Normal)]
    internal class PatchTanteiMenu
    {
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

        public static void Postfix(
            ref List<tanteiMenu.SelectPlate> ___select_list_
        )
        {
            if (GSStatic.global_work_.language == Language.USA)
            {
                for (int i = 0; i < ___select_list_.Count; i++)
                {
                    ___select_list_[i].text_.fontSize = 37;
                }
            }
        }
    }
}
