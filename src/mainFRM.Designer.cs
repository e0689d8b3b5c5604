namespace SharpRupi
{
    partial class mainFRM
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelSettings = new System.Windows.Forms.Panel();
            this.textBoxRomPath = new System.Windows.Forms.TextBox();
            this.buttonRomPath = new System.Windows.Forms.Button();
            this.textBoxBios = new System.Windows.Forms.TextBox();
            this.buttonBios = new System.Windows.Forms.Button();
            this.textBoxSoundBios = new System.Windows.Forms.TextBox();
            this.buttonSoundBios = new System.Windows.Forms.Button();
            this.checkBoxFullscreen = new System.Windows.Forms.CheckBox();
            this.labelScale = new System.Windows.Forms.Label();
            this.numericUpDownScale = new System.Windows.Forms.NumericUpDown();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panelGames = new System.Windows.Forms.Panel();
            this.flowLayoutPanelGames = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.panelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScale)).BeginInit();
            this.panelGames.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSettings
            // 
            this.panelSettings.BackColor = System.Drawing.Color.Transparent;
            this.panelSettings.Controls.Add(this.textBoxRomPath);
            this.panelSettings.Controls.Add(this.buttonRomPath);
            this.panelSettings.Controls.Add(this.textBoxBios);
            this.panelSettings.Controls.Add(this.buttonBios);
            this.panelSettings.Controls.Add(this.textBoxSoundBios);
            this.panelSettings.Controls.Add(this.buttonSoundBios);
            this.panelSettings.Controls.Add(this.checkBoxFullscreen);
            this.panelSettings.Controls.Add(this.labelScale);
            this.panelSettings.Controls.Add(this.numericUpDownScale);
            this.panelSettings.Controls.Add(this.buttonSave);
            this.panelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSettings.Name = "panelSettings";
            // 
            // textBoxRomPath
            // 
            this.textBoxRomPath.Location = new System.Drawing.Point(180, 35);
            this.textBoxRomPath.Name = "textBoxRomPath";
            this.textBoxRomPath.Size = new System.Drawing.Size(420, 23);
            // 
            // buttonRomPath
            // 
            this.buttonRomPath.Image = global::SharpRupi.Resources.cute_folder_icon_cyan;
            this.buttonRomPath.Location = new System.Drawing.Point(20, 20);
            this.buttonRomPath.Name = "buttonRomPath";
            this.buttonRomPath.Size = new System.Drawing.Size(150, 52);
            this.buttonRomPath.Text = "ROM folder";
            this.buttonRomPath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRomPath.Click += new System.EventHandler(this.buttonRomPath_Click);
            // 
            // textBoxBios
            // 
            this.textBoxBios.Location = new System.Drawing.Point(180, 105);
            this.textBoxBios.Name = "textBoxBios";
            this.textBoxBios.Size = new System.Drawing.Size(420, 23);
            // 
            // buttonBios
            // 
            this.buttonBios.Image = global::SharpRupi.Resources.cute_folder_icon_cyan;
            this.buttonBios.Location = new System.Drawing.Point(20, 90);
            this.buttonBios.Name = "buttonBios";
            this.buttonBios.Size = new System.Drawing.Size(150, 52);
            this.buttonBios.Text = "BIOS";
            this.buttonBios.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonBios.Click += new System.EventHandler(this.buttonBios_Click);
            // 
            // textBoxSoundBios
            // 
            this.textBoxSoundBios.Location = new System.Drawing.Point(180, 175);
            this.textBoxSoundBios.Name = "textBoxSoundBios";
            this.textBoxSoundBios.Size = new System.Drawing.Size(420, 23);
            // 
            // buttonSoundBios
            // 
            this.buttonSoundBios.Image = global::SharpRupi.Resources.cute_folder_icon_cyan;
            this.buttonSoundBios.Location = new System.Drawing.Point(20, 160);
            this.buttonSoundBios.Name = "buttonSoundBios";
            this.buttonSoundBios.Size = new System.Drawing.Size(150, 52);
            this.buttonSoundBios.Text = "Sound BIOS";
            this.buttonSoundBios.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSoundBios.Click += new System.EventHandler(this.buttonSoundBios_Click);
            // 
            // checkBoxFullscreen
            // 
            this.checkBoxFullscreen.AutoSize = true;
            this.checkBoxFullscreen.Location = new System.Drawing.Point(20, 240);
            this.checkBoxFullscreen.Name = "checkBoxFullscreen";
            this.checkBoxFullscreen.Text = "Fullscreen";
            // 
            // labelScale
            // 
            this.labelScale.AutoSize = true;
            this.labelScale.Location = new System.Drawing.Point(20, 280);
            this.labelScale.Name = "labelScale";
            this.labelScale.Text = "Integer scale";
            // 
            // numericUpDownScale
            // 
            this.numericUpDownScale.Location = new System.Drawing.Point(140, 278);
            this.numericUpDownScale.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.numericUpDownScale.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownScale.Name = "numericUpDownScale";
            this.numericUpDownScale.Size = new System.Drawing.Size(60, 23);
            this.numericUpDownScale.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::SharpRupi.Resources.cute_diskette_cyan;
            this.buttonSave.Location = new System.Drawing.Point(20, 330);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(120, 60);
            this.buttonSave.Text = "Save";
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // panelGames
            // 
            this.panelGames.BackColor = System.Drawing.Color.Transparent;
            this.panelGames.Controls.Add(this.flowLayoutPanelGames);
            this.panelGames.Controls.Add(this.buttonSettings);
            this.panelGames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGames.Name = "panelGames";
            // 
            // flowLayoutPanelGames
            // 
            this.flowLayoutPanelGames.AutoScroll = true;
            this.flowLayoutPanelGames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelGames.Name = "flowLayoutPanelGames";
            // 
            // buttonSettings
            // 
            this.buttonSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(640, 40);
            this.buttonSettings.Text = "Settings";
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // mainFRM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::SharpRupi.Resources.bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.panelSettings);
            this.Controls.Add(this.panelGames);
            this.Name = "mainFRM";
            this.Text = "SharpRupi";
            this.Load += new System.EventHandler(this.mainFRM_Load);
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScale)).EndInit();
            this.panelGames.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.TextBox textBoxRomPath;
        private System.Windows.Forms.Button buttonRomPath;
        private System.Windows.Forms.TextBox textBoxBios;
        private System.Windows.Forms.Button buttonBios;
        private System.Windows.Forms.TextBox textBoxSoundBios;
        private System.Windows.Forms.Button buttonSoundBios;
        private System.Windows.Forms.CheckBox checkBoxFullscreen;
        private System.Windows.Forms.Label labelScale;
        private System.Windows.Forms.NumericUpDown numericUpDownScale;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Panel panelGames;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGames;
        private System.Windows.Forms.Button buttonSettings;
    }
}
