/*
 * Adjusts the option key guide after guideIconSet runs. For guide_title_hide it reads the private
 * guide_list_ by reflection, then shifts and widens the third icon's touch collider, sprite and
 * text. Every other guide type keeps what the game set. GetGuideList and SetGuideList look the
 * field up two base classes above the runtime type of the object passed in.
 */
using System.Collections.Generic;
using System.Reflection;
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;

namespace  ALRIMEX{
    
    [HarmonyPatch(typeof(optionKeyGuide))]
    [HarmonyPatch("guideIconSet")]
    public class PatchGuideTitle :guideCtrl{
        /// <summary>
        /// Requires guide_list_ to be declared exactly two levels above the instance's runtime
        /// type. Otherwise GetField finds nothing and the call throws.
        /// </summary>
        public static List<keyGuideBase.GuideIcon> GetGuideList(object __instance)
        {
            return (List<keyGuideBase.GuideIcon>)__instance.GetType().BaseType.BaseType.GetField("guide_list_",
                BindingFlags.Instance | BindingFlags.NonPublic).GetValue(__instance);
        }
        public static void SetGuideList(object __instance, List<keyGuideBase.GuideIcon> listUpdate)
        {
            __instance.GetType().BaseType.BaseType.GetField("guide_list_", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(__instance, listUpdate);
        }
        public static void Postfix(bool in_guide, GuideType in_type, object __instance)
        {
            switch (in_type)
            {
                case GuideType.guide_title_0:
                {
                    return;
                }
                case GuideType.guide_title_hide:
                {
                    List<keyGuideBase.GuideIcon> GuideList = GetGuideList(__instance);
                    // Index 2 requires at least three icons. The collider is offset by 110 and
                    // sized 260 wide.
                    GuideList[2].touch_.SetColliderOffset(new Vector2(110, 0f));
                    GuideList[2].touch_.SetColliderSize(new Vector2(260, 40f));
                    // localPosition returns a copy, so the vector is edited and written back. Only
                    // x changes; y and z keep their values.
                    Vector3 tempSprite = GuideList[2].sprite_.transform.localPosition;
                    tempSprite.x = 530f;
                    GuideList[2].sprite_.transform.localPosition = tempSprite;

                    Vector3 tempText = GuideList[2].text_.transform.localPosition;
                    tempText.x = 162f;
                    GuideList[2].text_.transform.localPosition = tempText;
                    GuideList[2].text_.rectTransform.sizeDelta = new Vector2(280, 30);
                    return;
                }
                default:
                    return;
            }
        }
    }
}
