/*
 * Takes the Harmony ID from the first string literal in MainLoader.Main. For each of the 14
 * classes that carry HarmonyPatch, it checks that the patched target has a prefix or postfix from
 * that class under that ID.
 */
using System.Linq;
using System.Reflection;
using HarmonyLib;
using Xunit;

namespace ALRIMEX.Tests
{
    public class LoadTests : PatchedGame
    {
        [Fact]
        public void MainAppliesEveryPatchClassToItsTargetUnderItsHarmonyId()
        {
            var harmonyId = FirstString(typeof(MainLoader).GetMethod("Main"));
            var patchClasses = typeof(MainLoader).Assembly.GetTypes()
                .Where(type => type.GetCustomAttributes<HarmonyPatch>().Any()).ToList();
            Assert.Equal(14, patchClasses.Count);
            foreach (var patchClass in patchClasses)
            {
                // Merge folds all the class's HarmonyPatch attributes into one target description.
                var target = HarmonyMethod.Merge(HarmonyMethodExtensions.GetFromType(patchClass));
                // Property getters such as mg_chk_die_ must be resolved as getters; other targets
                // are looked up by name.
                MethodBase method = target.methodType == MethodType.Getter
                    ? AccessTools.PropertyGetter(target.declaringType, target.methodName)
                    : AccessTools.Method(target.declaringType, target.methodName);
                var patches = Harmony.GetPatchInfo(method);
                Assert.Contains(patches.Prefixes.Concat(patches.Postfixes),
                    patch => patch.owner == harmonyId && patch.PatchMethod.DeclaringType == patchClass);
            }
        }
    }
}
