/*
 * Runs the program both as a separate mono process and in-process through Resizing and
 * CheckOkayForm, and checks each run by the lines appended to board.log. Each test gets a fresh
 * temporary folder seeded with a mode.txt of 1280 720 and made current, so the program's relative
 * files land there. Dispose restores the previous folder and deletes the temporary one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests change the working folder, where the program and the stand-ins in stubs/ keep
// mode.txt and board.log.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ResizingNoDamierCng.Tests
{
    public class ResizingTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is created, before the constructor switches folders, so
        /// Dispose can restore it.
        /// </summary>
        private readonly string previousFolder = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ResizingTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "mode.txt"), "1280 720");
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousFolder;
            Directory.Delete(folder, true);
        }

        private static string[] boardLog()
        {
            return File.Exists("board.log") ? File.ReadAllLines("board.log") : new string[0];
        }

        private Process startProgram(string arguments)
        {
            // The arguments are appended unquoted, so an empty string passes no argument at all.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ResizingNoDamierCng.exe") + "\" " + arguments);
            info.UseShellExecute = false;
            info.WorkingDirectory = folder;
            // The board library reads the PIC firmware version from this variable; without it,
            // reading register 0xF1 at address 0x26 reports failure.
            info.EnvironmentVariables["CGOS_PIC_VERSION"] = "2";
            return Process.Start(info);
        }

        private static void click(CheckOkayForm form, string buttonText)
        {
            form.Controls.OfType<Button>().Single(b => b.Text == buttonText).PerformClick();
        }

        [Fact]
        public void resizeWritesSizeToPicRunsCalibrationAndWaitsInWindow()
        {
            using (Process program = startProgram("1000")) {
                // Polls up to 300 times at 100 ms, about 30 seconds, until two log lines appear.
                // The program should then still be waiting in its window, so not exiting within 2
                // seconds is the passing case, and the process is then killed.
                for (int i = 0; i < 300 && boardLog().Length < 2; i++)
                    Thread.Sleep(100);
                bool ended = program.WaitForExit(2000);
                if (!ended)
                    program.Kill();

                Assert.Equal(new[] { "I2C 26: 54 E8 03 32 02", "CalibFromSettings 1000 1" }, boardLog());
                Assert.False(ended);
            }
        }

        /// <summary>
        /// 399 and 1281 lie outside the accepted widths and an empty argument gives no width; each
        /// must exit with code 0 and write nothing to the board.
        /// </summary>
        [Theory]
        [InlineData("399")]
        [InlineData("1281")]
        [InlineData("")]
        public void widthOutOfRangeOrMissingEndsWithoutTouchingBoard(string arguments)
        {
            using (Process program = startProgram(arguments)) {
                Assert.True(program.WaitForExit(30000));
                Assert.Equal(0, program.ExitCode);
            }
            Assert.Empty(boardLog());
        }

        [Fact]
        public void initCalibDamierRunsCheckerboardCalibration()
        {
            new Resizing().initCalibDamier();

            Assert.Equal(new[] { "ObvolixROICalibration_v2 1" }, boardLog());
        }

        [Fact]
        public void ouiStoresNewModeOnPicInModeFileAndOnSd410()
        {
            // Seeds the file that the form shows in its text box.
            File.WriteAllText("calib_from_settings.txt", "CalibFromSettings 1000 1");
            Resizing resizing = new Resizing();
            using (CheckOkayForm form = new CheckOkayForm(1000, 562, 1280, 720, resizing)) {
                form.Show();
                Assert.Equal("CalibFromSettings 1000 1", form.Controls.OfType<TextBox>().Single().Text);
                click(form, "Oui");
                Assert.True(form.IsDisposed);
            }

            Assert.Equal(new[] { "I2C 26: 56 E8 03 32 02", "saveModeSD410 1000 1" }, boardLog());
            // Reading the initial mode back checks that Oui stored 1000 x 562.
            resizing.setInitMode();
            Assert.Equal(1000, resizing.initWidth);
            Assert.Equal(562, resizing.initHeight);
        }

        [Fact]
        public void nonGoesBackToModeFileSizeAndCalibratesAgain()
        {
            Resizing resizing = new Resizing();
            resizing.setInitMode();
            // The initial size comes from mode.txt, 1280 x 720, so Non must return to it and leave
            // the file unchanged.
            using (CheckOkayForm form = new CheckOkayForm(1000, 562, resizing.initWidth, resizing.initHeight, resizing)) {
                form.Show();
                click(form, "Non");
                Assert.True(form.IsDisposed);
            }

            Assert.Equal(new[] { "I2C 26: 54 00 05 D0 02", "CalibFromSettings 1280 1" }, boardLog());
            Assert.Equal("1280 720", File.ReadAllText("mode.txt"));
        }
    }
}
