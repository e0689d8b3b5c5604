// Stand-in for LoopyMSE, the Casio Loopy emulator, which can't be had here. It emulates nothing:
// it does the emulator's side of what SharpRupi hands it, reading the [emulator] section of
// loopymse.ini beside itself and the ROM path that is its only argument, opening the ROM, BIOS
// and sound BIOS, and appending one line about them to loopymse.log beside itself.
using System;
using System.Collections.Generic;
using System.IO;

namespace LoopyMSE
{
    internal static class Program
    {
        private static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;

        private static int Main(string[] args)
        {
            string log = Path.Combine(folder, "loopymse.log");
            if (args.Length == 0)
            {
                File.AppendAllText(log, "started without a ROM" + Environment.NewLine);
                return 0;
            }

            try
            {
                Dictionary<string, string> settings = ReadEmulatorSection(Path.Combine(folder, "loopymse.ini"));
                settings.TryGetValue("start_in_fullscreen", out string fullscreen);
                settings.TryGetValue("int_scale", out string scale);
                File.AppendAllText(log, "rom=" + Describe(args[0]) + "; bios=" + Describe(settings["bios"])
                    + "; sound_bios=" + Describe(settings["sound_bios"]) + "; fullscreen=" + fullscreen
                    + "; int_scale=" + scale + Environment.NewLine);
                return 0;
            }
            catch (Exception e)
            {
                File.AppendAllText(log, "error: " + e.Message + Environment.NewLine);
                return 1;
            }
        }

        private static Dictionary<string, string> ReadEmulatorSection(string path)
        {
            var settings = new Dictionary<string, string>();
            string section = "";
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("["))
                {
                    section = line;
                }
                else if (section == "[emulator]" && equals > 0)
                {
                    settings[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return settings;
        }

        private static string Describe(string path)
        {
            string fullPath = Path.Combine(folder, path);
            using (FileStream file = File.OpenRead(fullPath))
            {
                return fullPath + " (" + file.Length + " bytes)";
            }
        }
    }
}
