/*
 * Runs a launcher window with two panels that fill the same space, one for settings and one
 * listing the games. On load it copies key=value lines from zRupi.cfg into the settings controls,
 * then ShowSettings picks the panel to show and, for the game list, builds one button per .bin
 * file in the ROM folder, each with the cover that CoverName chooses. Clicking a game writes the
 * settings shown on screen into the [emulator] section of loopymse.ini and starts LoopyMSE.exe on
 * that ROM. Save writes all five settings back to zRupi.cfg and switches to the game list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SharpRupi
{
    public partial class mainFRM : Form
    {
        // The covers of Resources.Designer.cs by title, not the numbered variants. A ROM whose name
        // holds none of them gets casio-loopy.
        private static readonly string[] covers =
        {
            "Anime-Land", "Chakrakun-no-Omajinai-Paradise", "Dream-Change-Kokinchan-no-Fashion-Party",
            "HARIHARI-Seal-Paradise", "Little-Romance", "Loopy-Town-no-Oheya-ga-Hoshii",
            "Lupiton's-Wonder-Palette", "Magical-Shop", "Nigaoe-Artist", "PC-Collection",
            "Puppy-Love-Story", "Wanwan-Aijou-Monogatari"
        };

        /// <summary>
        /// Set by the caller; when true, the form opens on the settings panel instead of the game
        /// list.
        /// </summary>
        private readonly bool first_time;
        // The program's folder: VerifyCFG keeps zRupi.cfg there, and RunRupiFirstTime finds the
        // emulator there, beside the loopymse.ini that it reads.
        private static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Read on every load and overwritten in full by Save.
        /// </summary>
        private readonly string cfgPath = Path.Combine(folder, "zRupi.cfg");

        public mainFRM(bool first_time)
        {
            InitializeComponent();
            this.first_time = first_time;
        }

        private void mainFRM_Load(object sender, EventArgs e)
        {
            // The file must exist; a missing zRupi.cfg makes ReadAllLines throw before the form is
            // shown.
            foreach (var line in File.ReadAllLines(cfgPath))
            {
                string[] parts = line.Split('=');
                // A line with no '=', with more than one '=', or with a blank value is skipped, so
                // "ROM_PATH=C:\a=b" splits into three parts and leaves the textbox unchanged.
                if (parts.Length != 2 || parts[1].Trim() == "")
                {
                    continue;
                }

                string value = parts[1].Trim();
                switch (parts[0].Trim())
                {
                    case "ROM_PATH":
                        textBoxRomPath.Text = value;
                        break;
                    case "BIOS_LOCATION":
                        textBoxBios.Text = value;
                        break;
                    case "SOUNDBIOS_LOCATION":
                        textBoxSoundBios.Text = value;
                        break;
                    case "FULLSCREEN":
                        // Only the exact trimmed text "true" checks the box, so "True" or "1"
                        // leaves it unchecked.
                        checkBoxFullscreen.Checked = value == "true";
                        break;
                    case "INTEGER_SCALING":
                        // The value is clamped to the control's range of 1 to 8 instead of being
                        // rejected, so "12" becomes 8 and "0" becomes 1, while text that is not a
                        // number leaves the default of 3.
                        if (int.TryParse(value, out int scale))
                        {
                            numericUpDownScale.Value = Math.Max(numericUpDownScale.Minimum, Math.Min(numericUpDownScale.Maximum, scale));
                        }
                        break;
                }
            }

            // Runs after the loop because the game list is built from the ROM path that the loop
            // has just loaded.
            ShowSettings(first_time);
        }

        private void ShowSettings(bool settings)
        {
            panelSettings.Visible = settings;
            panelGames.Visible = !settings;
            // Cleared on every call, so leaving and re-entering the game list rescans the folder
            // instead of adding a second set of buttons.
            flowLayoutPanelGames.Controls.Clear();
            // An empty or missing ROM folder leaves the game panel showing only the Settings
            // button.
            if (settings || !Directory.Exists(textBoxRomPath.Text))
            {
                return;
            }

            // The names are sorted so the buttons appear in a stable order, whatever order the
            // file system returns.
            foreach (string rom in Directory.GetFiles(textBoxRomPath.Text, "*.bin").OrderBy(rom => rom))
            {
                var button = new Button
                {
                    Size = new Size(150, 110),
                    Text = Path.GetFileName(rom),
                    Image = (Bitmap)Resources.ResourceManager.GetObject(CoverName(rom), Resources.Culture),
                    TextImageRelation = TextImageRelation.ImageAboveText
                };
                // Each loop pass captures its own rom, so every button starts the file it is
                // labelled with.
                button.Click += (sender, e) => PlayGame(rom);
                flowLayoutPanelGames.Controls.Add(button);
            }
        }

        private static string CoverName(string rom)
        {
            string name = LettersAndDigits(Path.GetFileNameWithoutExtension(rom));
            // Both sides are cut down to lowercase letters and digits before comparing, so
            // "LUPITONS WONDER PALETTE (J)" gives "lupitonswonderpalettej", which holds
            // "lupitonswonderpalette" from "Lupiton's-Wonder-Palette"; the first title in array
            // order that matches wins.
            return covers.FirstOrDefault(title => name.Contains(LettersAndDigits(title))) ?? "casio-loopy";
        }

        private static string LettersAndDigits(string text)
        {
            return new string(text.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
        }

        private void PlayGame(string rom)
        {
            string iniPath = Path.Combine(folder, "loopymse.ini");
            // These keys replace any lines with the same keys in the [emulator] section; all other
            // lines and sections of the file are kept as they are.
            var values = new Dictionary<string, string>
            {
                { "bios", textBoxBios.Text },
                { "sound_bios", textBoxSoundBios.Text },
                { "start_in_fullscreen", checkBoxFullscreen.Checked ? "true" : "false" },
                { "int_scale", numericUpDownScale.Value.ToString() }
            };

            // loopymse.ini must already exist beside the program, or ReadAllLines throws and the
            // emulator is not started.
            List<string> lines = File.ReadAllLines(iniPath).ToList();
            int section = lines.FindIndex(line => line.Trim() == "[emulator]");
            // With no [emulator] header, one is appended, so the section starts out empty at the
            // end of the file.
            if (section < 0)
            {
                lines.Add("[emulator]");
                section = lines.Count - 1;
            }
            // The section runs up to the next line that starts with "[", or to the end of the
            // file; for example, a header at index 0 and the next header at index 3 give end = 3.
            int end = lines.FindIndex(section + 1, line => line.Trim().StartsWith("["));
            if (end < 0)
            {
                end = lines.Count;
            }
            foreach (var pair in values)
            {
                // The search covers only the lines between the header and end, so a key of the
                // same name in another section is never touched.
                int index = lines.FindIndex(section + 1, end - section - 1, line => line.Split('=')[0].Trim() == pair.Key);
                if (index < 0)
                {
                    // end is incremented after each insert so the section boundary stays correct;
                    // in the example above, two missing keys go to indices 3 and 4, both ahead of
                    // the next header.
                    lines.Insert(end++, pair.Key + "=" + pair.Value);
                }
                else
                {
                    lines[index] = pair.Key + "=" + pair.Value;
                }
            }
            File.WriteAllLines(iniPath, lines);

            // The ROM path is wrapped in quotes so that a path containing spaces reaches the
            // emulator as a single argument.
            Process.Start(Path.Combine(folder, "LoopyMSE.exe"), "\"" + rom + "\"");
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The keys of CreateConfigFile, in its order.
            File.WriteAllLines(cfgPath, new[]
            {
                "ROM_PATH=" + textBoxRomPath.Text,
                "BIOS_LOCATION=" + textBoxBios.Text,
                "SOUNDBIOS_LOCATION=" + textBoxSoundBios.Text,
                "FULLSCREEN=" + (checkBoxFullscreen.Checked ? "true" : "false"),
                "INTEGER_SCALING=" + numericUpDownScale.Value
            });
            // Saving rebuilds the game list from the ROM folder that has just been saved.
            ShowSettings(false);
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            ShowSettings(true);
        }

        private void buttonRomPath_Click(object sender, EventArgs e)
        {
            // The dialog is disposed after use; cancelling leaves the current text unchanged.
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxRomPath.Text = dialog.SelectedPath;
                }
            }
        }

        private void buttonBios_Click(object sender, EventArgs e)
        {
            BrowseFile(textBoxBios);
        }

        private void buttonSoundBios_Click(object sender, EventArgs e)
        {
            BrowseFile(textBoxSoundBios);
        }

        /// <summary>
        /// Shared by both BIOS buttons; like the folder picker, it changes the textbox only when
        /// the user confirms.
        /// </summary>
        private static void BrowseFile(TextBox textBox)
        {
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBox.Text = dialog.FileName;
                }
            }
        }
    }
}
