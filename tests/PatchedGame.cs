using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using HarmonyLib;
using Xunit;

// The language, the patches and the files under Localization are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALRIMEX.Tests
{
    // Every test runs in the game after it has loaded ALRIMEX, once for the whole run.
    public abstract class PatchedGame
    {
        static PatchedGame()
        {
            MainLoader.Main();
        }

        protected static T Field<T>(object instance, string name)
        {
            return Traverse.Create(instance).Field<T>(name).Value;
        }

        // The first string constant in a method's body, as src/ names it.
        protected static string FirstString(MethodBase method)
        {
            return (string)PatchProcessor.GetOriginalInstructions(method).First(instruction => instruction.opcode == OpCodes.Ldstr).operand;
        }
    }
}
