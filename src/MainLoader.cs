/*
 * Applies every Harmony patch class in the assembly through one Harmony instance. If patching
 * throws, the exception's message, source and stack trace are written to Localization\Error.txt
 * instead of propagating.
 */
using System;
using System.IO;
using HarmonyLib;

namespace ALRIMEX {
public static class MainLoader
{

  public static void Main()
  {
    try{
    var harmony = new Harmony("PhxPatcherTL.Patches");
    harmony.PatchAll();
       }
catch(Exception ex){
  // The writer overwrites the file, so only the latest failure is kept.
  using (StreamWriter writer = new StreamWriter(@"Localization\Error.txt"))
                {
                    writer.WriteLine(String.Format("\nMessage ---\n{0}", ex.Message));
                    writer.WriteLine(String.Format("\nSource  ---\n{0}", ex.Source));
                    writer.WriteLine(String.Format("\nStackTrace  ---\n{0}", ex.StackTrace));
                }
            }
  }
}

}
