/*
 * Writes a two-line font bundle at Config.AssetBundleFontPath. Each tracked Text must then get the
 * first listed font, and both get the same Font object.
 */
using System.IO;
using UnityEngine.UI;
using Xunit;

namespace ALRIMEX.Tests
{
    public class FontTests : PatchedGame
    {
        [Fact]
        public void EveryTrackedTextGetsTheBundlesFirstFont()
        {
            var bundle = Config.AssetBundleFontPath.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(bundle));
            File.WriteAllText(bundle, "Test font\nSecond font\n");
            var first = new Text();
            var second = new Text();
            FontUpdateTracker.TrackText(first);
            FontUpdateTracker.TrackText(second);
            Assert.Equal("Test font", first.font.name);
            Assert.Same(first.font, second.font);
        }
    }
}
