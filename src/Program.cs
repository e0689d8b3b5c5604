/*
 * Prepares the program's folder and settings before opening the main window, and decides whether
 * that window starts in first-run mode. Main first unpacks embedded files next to the program,
 * then checks for the emulator executable and its ini, then for the zRupi.cfg settings file. Each
 * check either launches the emulator, sets the shared static first_time flag, or ends the process
 * with a message. The flag's final value goes to mainFRM, so the order of the checks decides which
 * write to it wins.
 */
using SharpRupi;
using System;
using System.IO;
using System.Windows.Forms;

namespace sharpRupi
{
    internal static class MainClass
    {
        /// <summary>
        /// Shared by the checks and Main: set true by RunRupiFirstTime and recomputed by
        /// ValidatePaths; its value after VerifyCFG is what the main form receives.
        /// </summary>
        public static bool first_time;

        /// <summary>
        /// Writes a template with each known key and an empty value; ReadCFGFile trims values, so
        /// the space after FULLSCREEN= reads back as empty.
        /// </summary>
        private static void CreateConfigFile(string path)
        {
            //key=value
            string[] lines = {
                "ROM_PATH=",
                "BIOS_LOCATION=",
                "SOUNDBIOS_LOCATION=",
                "FULLSCREEN= ",
                "INTEGER_SCALING="
            };

            File.WriteAllLines(path, lines);
        }

        private static void VerifyCFG()
        {
            string fileName = "zRupi.cfg";
            string filePath = Path.Combine(Application.StartupPath, fileName);

            // A missing settings file counts as a first run: the template is written and the
            // emulator launched, and ValidatePaths is skipped, so first_time stays true.
            if (!File.Exists(filePath))
            {
                CreateConfigFile(filePath);
                RunRupiFirstTime();
            }
            else
            {
                ReadCFGFile(filePath);
            }
        }

        private static void VerifyIni()
        {
            string fileName = "loopymse.ini";
            string filePath = Path.Combine(Application.StartupPath, fileName);
            if (!File.Exists(filePath))
            {
                // loopymse.ini is written by ExtractDataFromRes into this folder just before this
                // check, so this branch only runs when that copy is gone by then.
                RunRupiFirstTime();
            }
        }

        private static void VerifyRupi()
        {
            // Must run before the existence checks here and in VerifyIni, because it is what puts
            // LoopyMSE.exe and loopymse.ini in place when they are absent.
            ExtractDataFromRes();
            string fileName = "LoopyMSE.exe";
            string filePath = Path.Combine(Application.StartupPath, fileName);
            if (!File.Exists(filePath))
            {
                MessageBox.Show(fileName + " is mandatory. Just put the exe in same folder as this app.");
                Environment.Exit(0);
            }
        }

        private static void RunRupiFirstTime()
        {
            string exePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoopyMSE.exe");

            if (File.Exists(exePath))
            {
                first_time = true;
                // Launches the emulator without waiting for it to exit, then pauses the startup
                // thread for one second before the remaining checks and the form continue.
                System.Diagnostics.Process.Start(exePath);
                System.Threading.Thread.Sleep(1000);
            }
            else
            {
                MessageBox.Show(exePath + " is mandatory.Just put the LoopyMSE.exe in same folder as this app.");
                Environment.Exit(0);
            }
        }

        private static void ReadCFGFile(string cfgFilePath)
        {
            string[] lines = File.ReadAllLines(cfgFilePath);
            string romPath = "";
            string biosLocation = "";
            string soundBiosLocation = "";

            foreach (var line in lines)
            {
                // Only lines with exactly one '=' are used: "ROM_PATH=C:\Roms" gives key ROM_PATH
                // and value C:\Roms, while "ROM_PATH=a=b" splits into three parts and is skipped,
                // leaving romPath empty. Lines without '=' and keys such as FULLSCREEN are
                // ignored, and a repeated key keeps its last value.
                string[] parts = line.Split('=');
                if (parts.Length == 2)
                {
                    string key = parts[0].Trim();
                    string value = parts[1].Trim();

                    if (key == "ROM_PATH")
                    {
                        romPath = value;
                    }
                    else if (key == "BIOS_LOCATION")
                    {
                        biosLocation = value;
                    }
                    else if (key == "SOUNDBIOS_LOCATION")
                    {
                        soundBiosLocation = value;
                    }
                }
            }

            ValidatePaths(romPath, biosLocation, soundBiosLocation);
        }

        /// <summary>
        /// first_time ends false only when romPath names an existing folder and both BIOS paths
        /// name existing files; any empty or missing one makes it true. The first assignment is
        /// unconditional, so this replaces a true set earlier by VerifyIni's launch.
        /// </summary>
        private static void ValidatePaths(string romPath, string biosLocation, string soundBiosLocation)
        {
            // Validar esta ok folder
            if (!string.IsNullOrEmpty(romPath) && Directory.Exists(romPath))
            { first_time = false; } else { first_time = true; }

            // Validar esta ok bios file
            if (string.IsNullOrEmpty(biosLocation) || !File.Exists(biosLocation))
            { first_time = true; }

            // Validar esta ok bios file sound
            if (string.IsNullOrEmpty(soundBiosLocation) || !File.Exists(soundBiosLocation))
            { first_time = true; }
        }

        private static void ExtractDataFromRes()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string savePath = Path.Combine(folder, "LoopyMSE.exe");
            string resourcePath = "SharpRupi.LoopyMSE.exe";
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The files go into the program's folder, where the checks and RunRupiFirstTime look,
            // whatever the current directory. A file that already exists is kept as is and never
            // overwritten, so a user-edited copy survives restarts.
            if (!File.Exists(savePath))
            {
                // A null stream means the assembly has no resource by that name; the
                // FileNotFoundException thrown then is not caught by VerifyRupi or Main, so
                // startup stops before the form opens.
                using (Stream? stream = assembly.GetManifestResourceStream(resourcePath))
                {
                    if (stream != null)
                    {
                        using (var fileStream = new FileStream(savePath, FileMode.Create, FileAccess.Write))
                        {
                            stream.CopyTo(fileStream);
                        }
                    }
                    else
                    {
                        throw new FileNotFoundException("Embedded EXE not found.");
                    }
                }
            }

            //gamecontrollerdb.txt
            savePath = Path.Combine(folder, "gamecontrollerdb.txt");
            resourcePath = "SharpRupi.gamecontrollerdb.txt";
            if (!File.Exists(savePath))
            {
                using (Stream? stream = assembly.GetManifestResourceStream(resourcePath))
                {
                    if (stream != null)
                    {
                        using (var fileStream = new FileStream(savePath, FileMode.Create, FileAccess.Write))
                        {
                            stream.CopyTo(fileStream);
                        }
                    }
                    else
                    {
                        throw new FileNotFoundException("Embedded gamecontrollerdb.txt not found.");
                    }
                }
            }

            //loopymse.ini
            savePath = Path.Combine(folder, "loopymse.ini");
            resourcePath = "SharpRupi.loopymse.ini";
            if (!File.Exists(savePath))
            {
                using (Stream? stream = assembly.GetManifestResourceStream(resourcePath))
                {
                    if (stream != null)
                    {
                        using (var fileStream = new FileStream(savePath, FileMode.Create, FileAccess.Write))
                        {
                            stream.CopyTo(fileStream);
                        }
                    }
                    else
                    {
                        throw new FileNotFoundException("Embedded loopymse.ini not found.");
                    }
                }
            }
        }

        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // VerifyRupi goes first because its extraction supplies the files VerifyIni checks;
            // VerifyCFG goes last, so its result decides first_time.
            VerifyRupi();
            VerifyIni();
            VerifyCFG();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ApplicationConfiguration.Initialize();
            // Blocks until the main form closes.
            Application.Run(new mainFRM(first_time));
        }
    }
}
