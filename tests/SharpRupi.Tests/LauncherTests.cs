/*
 * Tests the launcher in two ways: as a separate mono process started from an empty folder, and in
 * process, through mainFRM and, by reflection, non-public static methods and the public static
 * first_time field of the type sharpRupi.MainClass. The in-process tests share the test output
 * folder with mainFRM, whose folder is the test host's base directory, so zRupi.cfg, loopymse.ini
 * and loopymse.log there are read and written by both the tests and the form; this is why parallel
 * runs are turned off. The emulator's output is checked by polling its log, because it runs as a
 * separate process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SharpRupi.Tests
{
    // The forms need a display: run under xvfb-run -a.
    public class LauncherTests
    {
        private static readonly string output = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string logPath = Path.Combine(output, "loopymse.log");
        /// <summary>
        /// Looked up by name at run time, so its members are reached only through reflection.
        /// </summary>
        private static readonly Type mainClass = typeof(mainFRM).Assembly.GetType("sharpRupi.MainClass");

        private static object CallMainClass(string method, params object[] args)
        {
            // Finds a non-public static method by name and passes args as its parameters, in
            // order.
            return mainClass.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        private static bool FirstTime()
        {
            // Read through GetField with default binding, so first_time must be a public static
            // field.
            return (bool)mainClass.GetField("first_time").GetValue(null);
        }

        private static string NewFolder()
        {
            // A new GUID per call keeps each test's files apart from the files of every other
            // test.
            string folder = Path.Combine(Path.GetTempPath(), "sharprupi-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string NewFile(string folder, string name, int size)
        {
            string path = Path.Combine(folder, name);
            // The file holds size zero bytes; the sizes matter because the stub reports each
            // file's length, which shows which file reached which setting.
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls as well; Single throws unless exactly one control has the
            // name.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static string WaitForLog(string path)
        {
            // Polls every 100 ms for up to 300 tries, about 30 seconds, until the log exists and
            // is not empty.
            for (int i = 0; i < 300 && (!File.Exists(path) || File.ReadAllText(path) == ""); i++)
            {
                Thread.Sleep(100);
            }
            return File.ReadAllText(path);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StartFromEmptyFolderExtractsFilesWritesConfigAndRunsEmulatorWithoutRom(bool fromOtherFolder)
        {
            string folder = NewFolder();
            string workingFolder = fromOtherFolder ? NewFolder() : folder;
            // Copies only the launcher and its System assemblies, so every other file found
            // afterwards must come from the launcher itself.
            foreach (string file in Directory.GetFiles(output, "SharpRupi.exe*").Concat(Directory.GetFiles(output, "System.*.dll")))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }

            // When run from another working folder, the test checks that the files still land
            // beside the executable rather than in the working directory.
            using (Process program = Process.Start(new ProcessStartInfo("mono", Path.Combine(folder, "SharpRupi.exe")) { WorkingDirectory = workingFolder, UseShellExecute = false }))
            {
                try
                {
                    // The stub writes this line when it is started with no arguments, so the
                    // launcher is expected to start the emulator before any ROM is chosen.
                    Assert.Equal("started without a ROM", WaitForLog(Path.Combine(folder, "loopymse.log")).Trim());
                    Assert.True(File.Exists(Path.Combine(folder, "LoopyMSE.exe")));
                    Assert.True(File.Exists(Path.Combine(folder, "gamecontrollerdb.txt")));
                    Assert.Contains("int_scale=3", File.ReadAllText(Path.Combine(folder, "loopymse.ini")));
                    Thread.Sleep(2000); // the form opens after the emulator is started
                    Assert.Equal(new[] { "ROM_PATH", "BIOS_LOCATION", "SOUNDBIOS_LOCATION", "FULLSCREEN", "INTEGER_SCALING" },
                        File.ReadAllLines(Path.Combine(folder, "zRupi.cfg")).Select(line => line.Split('=')[0]));
                    // The process must still be running, which means the window is open after
                    // startup.
                    Assert.False(program.HasExited);
                }
                finally
                {
                    // The process is killed in finally, so a failed assertion does not leave it
                    // running.
                    if (!program.HasExited)
                    {
                        program.Kill();
                    }
                }
            }
        }

        [Fact]
        public void ConfigIsSetUpOnlyWhenRomFolderBiosAndSoundBiosAllExist()
        {
            string folder = NewFolder();
            string bios = NewFile(folder, "bios.bin", 1);
            string soundBios = NewFile(folder, "soundbios.bin", 1);
            string cfg = Path.Combine(folder, "zRupi.cfg");

            // Each write replaces the whole file; the first case has all three paths existing and
            // leaves out FULLSCREEN and INTEGER_SCALING, and first_time is still expected to be
            // false.
            File.WriteAllLines(cfg, new[] { "ROM_PATH=" + folder, "BIOS_LOCATION=" + bios, "SOUNDBIOS_LOCATION=" + soundBios });
            CallMainClass("ReadCFGFile", cfg);
            Assert.False(FirstTime());

            // A ROM folder that does not exist should on its own make first_time true.
            File.WriteAllLines(cfg, new[] { "ROM_PATH=" + folder + "/missing", "BIOS_LOCATION=" + bios, "SOUNDBIOS_LOCATION=" + soundBios });
            CallMainClass("ReadCFGFile", cfg);
            Assert.True(FirstTime());

            // An empty BIOS value should also make first_time true, even though the other two
            // paths exist.
            File.WriteAllLines(cfg, new[] { "ROM_PATH=" + folder, "BIOS_LOCATION=", "SOUNDBIOS_LOCATION=" + soundBios });
            CallMainClass("ReadCFGFile", cfg);
            Assert.True(FirstTime());
        }

        [Fact]
        public void FirstRunSettingsAreSavedAndShowTheGameList()
        {
            string folder = NewFolder();
            string bios = NewFile(folder, "bios.bin", 1);
            string soundBios = NewFile(folder, "soundbios.bin", 1);
            // The file is created in the output folder because mainFRM reads zRupi.cfg from there
            // when Show fires Load.
            CallMainClass("CreateConfigFile", Path.Combine(output, "zRupi.cfg"));

            using (var form = new mainFRM(true))
            {
                form.Show();
                Assert.True(Find<Panel>(form, "panelSettings").Visible);
                Find<TextBox>(form, "textBoxRomPath").Text = folder;
                Find<TextBox>(form, "textBoxBios").Text = bios;
                Find<TextBox>(form, "textBoxSoundBios").Text = soundBios;
                Find<CheckBox>(form, "checkBoxFullscreen").Checked = true;
                Find<NumericUpDown>(form, "numericUpDownScale").Value = 4;
                // The cfg is expected to hold exactly the five values typed in, in
                // CreateConfigFile's order, with the scale of 4 written as plain "4".
                Find<Button>(form, "buttonSave").PerformClick();

                Assert.Equal(new[] { "ROM_PATH=" + folder, "BIOS_LOCATION=" + bios, "SOUNDBIOS_LOCATION=" + soundBios, "FULLSCREEN=true", "INTEGER_SCALING=4" },
                    File.ReadAllLines(Path.Combine(output, "zRupi.cfg")));
                Assert.True(Find<Panel>(form, "panelGames").Visible);
            }
        }

        [Fact]
        public void CoverIsTheTitleThatTheRomNameHoldsElseCasioLoopy()
        {
            MethodInfo coverName = typeof(mainFRM).GetMethod("CoverName", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal("Lupiton's-Wonder-Palette", coverName.Invoke(null, new object[] { "/roms/LUPITONS WONDER PALETTE (J).bin" }));
            Assert.Equal("casio-loopy", coverName.Invoke(null, new object[] { "/roms/test.bin" }));
        }

        [Fact]
        public void ClickingAGameHandsTheSettingsToTheEmulator()
        {
            string folder = NewFolder();
            string rom = NewFile(folder, "Anime Land (Japan).bin", 5);
            NewFile(folder, "test.bin", 1);
            NewFile(folder, "notes.txt", 1);
            // The BIOS files are placed in the output folder; the paths are absolute, so the
            // stub's Path.Combine leaves them unchanged.
            string bios = NewFile(output, "bios.bin", 2);
            string soundBios = NewFile(output, "soundbios.bin", 3);
            File.WriteAllLines(Path.Combine(output, "zRupi.cfg"), new[]
            {
                "ROM_PATH=" + folder, "BIOS_LOCATION=" + bios, "SOUNDBIOS_LOCATION=" + soundBios, "FULLSCREEN=true", "INTEGER_SCALING=5"
            });
            // PlayGame reads loopymse.ini and starts LoopyMSE.exe from the output folder, so this
            // call comes first; the old log is deleted so that WaitForLog sees only this click's
            // line.
            CallMainClass("ExtractDataFromRes");
            File.Delete(logPath);

            using (var form = new mainFRM(false))
            {
                form.Show();
                Button[] games = Find<FlowLayoutPanel>(form, "flowLayoutPanelGames").Controls.Cast<Button>().ToArray();
                // notes.txt is not listed because only .bin files are shown, and the two ROMs
                // appear in sorted order.
                Assert.Equal(new[] { "Anime Land (Japan).bin", "test.bin" }, games.Select(game => game.Text));
                // The click runs PlayGame, which rewrites loopymse.ini and starts the emulator;
                // the emulator keeps running after the form is disposed.
                games[0].PerformClick();
            }

            // The sizes 5, 2 and 3 show that the ROM, BIOS and sound BIOS each reached the right
            // setting, and fullscreen and int_scale come from the loaded cfg.
            Assert.Equal("rom=" + rom + " (5 bytes); bios=" + bios + " (2 bytes); sound_bios=" + soundBios
                + " (3 bytes); fullscreen=true; int_scale=5", WaitForLog(logPath).Trim());
        }
    }
}
