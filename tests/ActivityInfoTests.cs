/*
 * Tests that ActivityInfo finds step assemblies in a temporary folder, lists them by base name,
 * builds their image lists and properties, and hands a loaded step to ActivityRoute. Each test
 * copies built step DLLs from the output folder into its own fresh folder, so the assertions
 * depend on which files are placed there.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Flowchart.Activity;
using Xunit;

namespace Flowchart.Tests
{
    /// <summary>
    /// One class, so that no two tests share ActivityInfo's static image lists at once
    /// </summary>
    public class ActivityInfoTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own empty folder
        /// under the temp path.
        /// </summary>
        private String folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ActivityInfoTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Deletes recursively, because every test leaves DLLs and images behind.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Copies a stand-in step DLL from the tests' output folder into folder under fileName
        /// </summary>
        private String Copy(String step, String fileName)
        {
            String path = Path.Combine(folder, fileName);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, step + ".dll"), path);
            return path;
        }

        [Fact]
        public void LoadListsTheStepsOfAFolderWithTheirIcons()
        {
            String anchor = Copy("Anchor", "Anchor.dll");
            String wait = Copy("Wait", "Wait.dll");
            using (Bitmap png = new Bitmap(16, 16, PixelFormat.Format32bppArgb))
            {
                png.SetPixel(3, 3, Color.Red);
                png.Save(Path.ChangeExtension(wait, ".png"), ImageFormat.Png);
            }

            ActivityInfo info = new ActivityInfo();
            info.Load(folder);

            Assert.Equal(new[] { "Anchor", "Wait" }, info.ActivityList);
            // Dump is expected to put each listed name on its own line, newline included after the
            // last.
            Assert.Equal("Anchor" + Environment.NewLine + "Wait" + Environment.NewLine, info.Dump);
            Assert.Equal(anchor, ((IActivity)info.Items["Anchor"]).Path);
            Assert.Equal(wait, ((IActivity)info.Items["Wait"]).Path);
            // Wait.png sits beside Wait.dll; the expected image indexes follow list order, one
            // image per step.
            Assert.Equal(0, info.ImagePath["Anchor"]);
            Assert.Equal(1, info.ImagePath["Wait"]);
            Assert.Equal(new Size(16, 16), info.SmallImageList.ImageSize);
            Assert.Equal(new Size(16, 16), info.StateImageList.ImageSize);
            Assert.Equal(new Size(32, 32), info.LargeImageList.ImageSize);
            Assert.Equal(2, info.SmallImageList.Images.Count);
            Assert.Equal(2, info.StateImageList.Images.Count);
            Assert.Equal(2, info.LargeImageList.Images.Count);
            // LoadPath keeps the folders that were given.
            Assert.Equal(new[] { folder }, info.LoadPath);

            // With no arguments, Load is expected to reuse LoadPath and give the same list again.
            info.Load();

            Assert.Equal(new[] { "Anchor", "Wait" }, info.ActivityList);
            Assert.Equal(new[] { folder }, info.LoadPath);
        }

        [Fact]
        public void LoadDropsMissingFoldersAndNativeDllsSkipsMatchingFileNamesAndKeepsTheFirstBaseName()
        {
            String calc = Copy("Calc", "Calc.dll");
            Copy("UserCalc", "UserCalc.dll");
            Copy("Calc", "Copy.dll");
            // A file with a .dll name that is not an assembly must not stop the load.
            File.WriteAllText(Path.Combine(folder, "Anative.dll"), "not an assembly");
            Copy("Wait", "Wait.dll");

            ActivityInfo info = new ActivityInfo();
            // The missing folder should be dropped from LoadPath.
            info.Load(Path.Combine(folder, "missing"), folder);

            Assert.Equal(new[] { folder }, info.LoadPath);
            // Files are read in name order: Anative, Calc, Copy, UserCalc, Wait. Copy.dll holds
            // the Calc assembly, so its base name Calc is a duplicate. UserCalc.dll, whose name
            // contains Calc, is expected to be left out.
            Assert.Equal(new[] { "Calc", "Wait" }, info.ActivityList);
            // The first file seen with base name Calc, Calc.dll, is the one kept.
            Assert.Equal(calc, ((IActivity)info.Items["Calc"]).Path);
        }

        [Fact]
        public void DebugLoadListsAllStepsWithTheirImage()
        {
            ActivityInfo info = new ActivityInfo();
            info.DebugLoad();

            Assert.Equal(31, info.ActivityList.Length);
            Assert.Contains("StickMix2", info.ActivityList);
            foreach (String name in info.ActivityList)
            {
                // After DebugLoad, ImagePath holds Image objects rather than the indexes that Load
                // gives.
                Assert.IsAssignableFrom<Image>(info.ImagePath[name]);
            }
        }

        [Fact]
        public void PropertyListAndRouteOfALoadedStep()
        {
            String pio = Copy("Pio", "Pio.dll");
            ActivityInfo info = new ActivityInfo();
            info.Load(folder);
            IActivity step = (IActivity)info.Items["Pio"];

            String[] properties = info.PropertyList(step);

            Assert.Contains("BaseName", properties);
            Assert.Contains("Path=" + pio, properties);
            // The route is expected to be named Pio, after the step's assembly.
            Assert.Equal("Pio", new ActivityRoute((ActivityBase)step).Name);
        }
    }
}
