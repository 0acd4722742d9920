namespace customcldr
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every edit to this address re-fetches the version list through a new Download, so each
        /// keystroke starts a fresh request.
        /// </summary>
        private System.Windows.Forms.TextBox URLTextBox;
        /// <summary>
        /// Holds one label per CldrVersionInfo, in the same order as currentversions, so a selected
        /// index maps straight back to that list.
        /// </summary>
        private System.Windows.Forms.ListBox versions;
        private System.Windows.Forms.Label Loading;
        private System.Windows.Forms.CheckBox systemLocales;
        private System.Windows.Forms.CheckBox existingLocales;
        /// <summary>
        /// Language code handed to CldrLocaleList; changing it rebuilds the whole locale list.
        /// </summary>
        private System.Windows.Forms.TextBox uiLanguage;
        /// <summary>
        /// Multi-select and sorted, so Import works from SelectedIndices rather than from the order
        /// the files were loaded in.
        /// </summary>
        private System.Windows.Forms.ListBox Locales;
        private System.Windows.Forms.Button Import;
        private System.Windows.Forms.Label cntLoc;
        private System.Windows.Forms.Label cntsel;
        /// <summary>
        /// Starts checked, so neutral locales are listed unless the user opts out.
        /// </summary>
        private System.Windows.Forms.CheckBox allowNeutrals;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Both merge lists hold CultureInfo objects, and the handlers cast SelectedItem back to
        /// that type.
        /// </summary>
        private System.Windows.Forms.ComboBox MergeRegionList;
        private System.Windows.Forms.ComboBox MergeLanguageList;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lt;
        private System.Windows.Forms.Button Merge;
        private System.Windows.Forms.LinkLabel HelpLabel;
        private System.Windows.Forms.TextBox MergeEnglishName;
        private System.Windows.Forms.Label labelen;
        private System.Windows.Forms.Label labelnn;
        private System.Windows.Forms.TextBox MergeNativeName;
        /// <summary>
        /// Result name of the merged locale; Merge_Click registers exactly this text.
        /// </summary>
        private System.Windows.Forms.TextBox MergeResult;
        private System.Windows.Forms.TextBox MergeNativeRegion;
        private System.Windows.Forms.Label labelnr;
        private System.Windows.Forms.Label labeler;
        private System.Windows.Forms.TextBox MergeEnglishRegion;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here, and only on an explicit dispose; the base
            // class handles the rest.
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
            this.URLTextBox = new System.Windows.Forms.TextBox();
            this.versions = new System.Windows.Forms.ListBox();
            this.Loading = new System.Windows.Forms.Label();
            this.systemLocales = new System.Windows.Forms.CheckBox();
            this.existingLocales = new System.Windows.Forms.CheckBox();
            this.uiLanguage = new System.Windows.Forms.TextBox();
            this.Locales = new System.Windows.Forms.ListBox();
            this.Import = new System.Windows.Forms.Button();
            this.cntLoc = new System.Windows.Forms.Label();
            this.cntsel = new System.Windows.Forms.Label();
            this.allowNeutrals = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.MergeRegionList = new System.Windows.Forms.ComboBox();
            this.MergeLanguageList = new System.Windows.Forms.ComboBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lt = new System.Windows.Forms.Label();
            this.Merge = new System.Windows.Forms.Button();
            this.HelpLabel = new System.Windows.Forms.LinkLabel();
            this.MergeEnglishName = new System.Windows.Forms.TextBox();
            this.labelen = new System.Windows.Forms.Label();
            this.labelnn = new System.Windows.Forms.Label();
            this.MergeNativeName = new System.Windows.Forms.TextBox();
            this.MergeResult = new System.Windows.Forms.TextBox();
            this.MergeNativeRegion = new System.Windows.Forms.TextBox();
            this.labelnr = new System.Windows.Forms.Label();
            this.labeler = new System.Windows.Forms.Label();
            this.MergeEnglishRegion = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // URLTextBox
            // 
            this.URLTextBox.Location = new System.Drawing.Point(18, 50);
            this.URLTextBox.Name = "URLTextBox";
            this.URLTextBox.Size = new System.Drawing.Size(210, 20);
            this.URLTextBox.TabIndex = 0;
            this.URLTextBox.Text = "http://unicode.org/Public/cldr/";
            this.URLTextBox.TextChanged += new System.EventHandler(this.URLTextBox_TextChanged);
            // 
            // versions
            // 
            this.versions.FormattingEnabled = true;
            this.versions.Location = new System.Drawing.Point(18, 76);
            this.versions.Name = "versions";
            this.versions.Size = new System.Drawing.Size(377, 56);
            this.versions.TabIndex = 1;
            this.versions.SelectedIndexChanged += new System.EventHandler(this.versions_SelectedIndexChanged);
            // 
            // Loading
            // 
            this.Loading.AutoSize = true;
            this.Loading.Location = new System.Drawing.Point(245, 53);
            this.Loading.Name = "Loading";
            this.Loading.Size = new System.Drawing.Size(0, 13);
            this.Loading.TabIndex = 2;
            // 
            // systemLocales
            // 
            this.systemLocales.AutoSize = true;
            this.systemLocales.Location = new System.Drawing.Point(18, 139);
            this.systemLocales.Name = "systemLocales";
            this.systemLocales.Size = new System.Drawing.Size(138, 17);
            this.systemLocales.TabIndex = 3;
            this.systemLocales.Text = "Include System Locales";
            this.systemLocales.UseVisualStyleBackColor = true;
            this.systemLocales.CheckedChanged += new System.EventHandler(this.systemLocales_CheckedChanged);
            // 
            // existingLocales
            // 
            this.existingLocales.AutoSize = true;
            this.existingLocales.Location = new System.Drawing.Point(204, 139);
            this.existingLocales.Name = "existingLocales";
            this.existingLocales.Size = new System.Drawing.Size(155, 17);
            this.existingLocales.TabIndex = 4;
            this.existingLocales.Text = "Include Registered Locales";
            this.existingLocales.UseVisualStyleBackColor = true;
            this.existingLocales.CheckedChanged += new System.EventHandler(this.existingLocales_CheckedChanged);
            // 
            // uiLanguage
            // 
            this.uiLanguage.Location = new System.Drawing.Point(353, 50);
            this.uiLanguage.Name = "uiLanguage";
            this.uiLanguage.Size = new System.Drawing.Size(40, 20);
            this.uiLanguage.TabIndex = 5;
            this.uiLanguage.Text = "en";
            this.uiLanguage.TextChanged += new System.EventHandler(this.uiLanguage_TextChanged);
            // 
            // Locales
            // 
            this.Locales.FormattingEnabled = true;
            this.Locales.Location = new System.Drawing.Point(18, 188);
            this.Locales.Name = "Locales";
            this.Locales.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.Locales.Size = new System.Drawing.Size(375, 316);
            this.Locales.Sorted = true;
            this.Locales.TabIndex = 6;
            this.Locales.SelectedIndexChanged += new System.EventHandler(this.Locales_SelectedIndexChanged);
            // 
            // Import
            // 
            this.Import.Location = new System.Drawing.Point(299, 512);
            this.Import.Name = "Import";
            this.Import.Size = new System.Drawing.Size(75, 23);
            this.Import.TabIndex = 7;
            this.Import.Text = "Import";
            this.Import.UseVisualStyleBackColor = true;
            this.Import.Click += new System.EventHandler(this.Import_Click);
            // 
            // cntLoc
            // 
            this.cntLoc.AutoSize = true;
            this.cntLoc.Location = new System.Drawing.Point(22, 517);
            this.cntLoc.Name = "cntLoc";
            this.cntLoc.Size = new System.Drawing.Size(50, 13);
            this.cntLoc.TabIndex = 8;
            this.cntLoc.Text = "Locales: ";
            // 
            // cntsel
            // 
            this.cntsel.AutoSize = true;
            this.cntsel.Location = new System.Drawing.Point(159, 517);
            this.cntsel.Name = "cntsel";
            this.cntsel.Size = new System.Drawing.Size(52, 13);
            this.cntsel.TabIndex = 9;
            this.cntsel.Text = "Selected:";
            // 
            // allowNeutrals
            // 
            this.allowNeutrals.AutoSize = true;
            this.allowNeutrals.Checked = true;
            this.allowNeutrals.CheckState = System.Windows.Forms.CheckState.Checked;
            this.allowNeutrals.Location = new System.Drawing.Point(18, 162);
            this.allowNeutrals.Name = "allowNeutrals";
            this.allowNeutrals.Size = new System.Drawing.Size(138, 17);
            this.allowNeutrals.TabIndex = 10;
            this.allowNeutrals.Text = "Include Neutral Locales";
            this.allowNeutrals.UseVisualStyleBackColor = true;
            this.allowNeutrals.CheckedChanged += new System.EventHandler(this.allowNeutrals_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(307, 31);
            this.label1.TabIndex = 11;
            this.label1.Text = "Import Data from CLDR:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(413, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(199, 31);
            this.label2.TabIndex = 12;
            this.label2.Text = "Merge Locales:";
            // 
            // MergeRegionList
            // 
            this.MergeRegionList.FormattingEnabled = true;
            this.MergeRegionList.Location = new System.Drawing.Point(618, 76);
            this.MergeRegionList.Name = "MergeRegionList";
            this.MergeRegionList.Size = new System.Drawing.Size(187, 21);
            this.MergeRegionList.Sorted = true;
            this.MergeRegionList.TabIndex = 13;
            this.MergeRegionList.Text = "Region";
            this.MergeRegionList.SelectedIndexChanged += new System.EventHandler(this.MergeRegionList_SelectedIndexChanged);
            // 
            // MergeLanguageList
            // 
            this.MergeLanguageList.FormattingEnabled = true;
            this.MergeLanguageList.Location = new System.Drawing.Point(419, 76);
            this.MergeLanguageList.Name = "MergeLanguageList";
            this.MergeLanguageList.Size = new System.Drawing.Size(193, 21);
            this.MergeLanguageList.Sorted = true;
            this.MergeLanguageList.TabIndex = 14;
            this.MergeLanguageList.Text = "Language";
            this.MergeLanguageList.SelectedIndexChanged += new System.EventHandler(this.MergeLanguageList_SelectedIndexChanged);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 544);
            this.splitter1.TabIndex = 15;
            this.splitter1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(416, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Use Language From:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(615, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Use Region From:";
            // 
            // lt
            // 
            this.lt.AutoSize = true;
            this.lt.Location = new System.Drawing.Point(416, 208);
            this.lt.Name = "lt";
            this.lt.Size = new System.Drawing.Size(75, 13);
            this.lt.TabIndex = 18;
            this.lt.Text = "Result Locale:";
            // 
            // Merge
            // 
            this.Merge.Location = new System.Drawing.Point(730, 203);
            this.Merge.Name = "Merge";
            this.Merge.Size = new System.Drawing.Size(75, 23);
            this.Merge.TabIndex = 19;
            this.Merge.Text = "Merge";
            this.Merge.UseVisualStyleBackColor = true;
            this.Merge.Click += new System.EventHandler(this.Merge_Click);
            // 
            // HelpLabel
            // 
            this.HelpLabel.AutoSize = true;
            this.HelpLabel.Location = new System.Drawing.Point(750, 9);
            this.HelpLabel.Name = "HelpLabel";
            this.HelpLabel.Size = new System.Drawing.Size(29, 13);
            this.HelpLabel.TabIndex = 20;
            this.HelpLabel.TabStop = true;
            this.HelpLabel.Text = "Help";
            this.HelpLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpLabel_LinkClicked);
            // 
            // MergeEnglishName
            // 
            this.MergeEnglishName.Location = new System.Drawing.Point(500, 101);
            this.MergeEnglishName.Name = "MergeEnglishName";
            this.MergeEnglishName.Size = new System.Drawing.Size(305, 20);
            this.MergeEnglishName.TabIndex = 21;
            // 
            // labelen
            // 
            this.labelen.AutoSize = true;
            this.labelen.Location = new System.Drawing.Point(416, 104);
            this.labelen.Name = "labelen";
            this.labelen.Size = new System.Drawing.Size(75, 13);
            this.labelen.TabIndex = 22;
            this.labelen.Text = "English Name:";
            // 
            // labelnn
            // 
            this.labelnn.AutoSize = true;
            this.labelnn.Location = new System.Drawing.Point(416, 130);
            this.labelnn.Name = "labelnn";
            this.labelnn.Size = new System.Drawing.Size(72, 13);
            this.labelnn.TabIndex = 23;
            this.labelnn.Text = "Native Name:";
            // 
            // MergeNativeName
            // 
            this.MergeNativeName.Location = new System.Drawing.Point(500, 127);
            this.MergeNativeName.Name = "MergeNativeName";
            this.MergeNativeName.Size = new System.Drawing.Size(305, 20);
            this.MergeNativeName.TabIndex = 25;
            // 
            // MergeResult
            // 
            this.MergeResult.Location = new System.Drawing.Point(500, 205);
            this.MergeResult.Name = "MergeResult";
            this.MergeResult.Size = new System.Drawing.Size(122, 20);
            this.MergeResult.TabIndex = 27;
            // 
            // MergeNativeRegion
            // 
            this.MergeNativeRegion.Location = new System.Drawing.Point(500, 179);
            this.MergeNativeRegion.Name = "MergeNativeRegion";
            this.MergeNativeRegion.Size = new System.Drawing.Size(305, 20);
            this.MergeNativeRegion.TabIndex = 31;
            // 
            // labelnr
            // 
            this.labelnr.AutoSize = true;
            this.labelnr.Location = new System.Drawing.Point(416, 182);
            this.labelnr.Name = "labelnr";
            this.labelnr.Size = new System.Drawing.Size(78, 13);
            this.labelnr.TabIndex = 30;
            this.labelnr.Text = "Native Region:";
            // 
            // labeler
            // 
            this.labeler.AutoSize = true;
            this.labeler.Location = new System.Drawing.Point(416, 156);
            this.labeler.Name = "labeler";
            this.labeler.Size = new System.Drawing.Size(81, 13);
            this.labeler.TabIndex = 29;
            this.labeler.Text = "English Region:";
            // 
            // MergeEnglishRegion
            // 
            this.MergeEnglishRegion.Location = new System.Drawing.Point(500, 153);
            this.MergeEnglishRegion.Name = "MergeEnglishRegion";
            this.MergeEnglishRegion.Size = new System.Drawing.Size(305, 20);
            this.MergeEnglishRegion.TabIndex = 28;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 544);
            this.Controls.Add(this.MergeNativeRegion);
            this.Controls.Add(this.labelnr);
            this.Controls.Add(this.labeler);
            this.Controls.Add(this.MergeEnglishRegion);
            this.Controls.Add(this.MergeResult);
            this.Controls.Add(this.MergeNativeName);
            this.Controls.Add(this.labelnn);
            this.Controls.Add(this.labelen);
            this.Controls.Add(this.MergeEnglishName);
            this.Controls.Add(this.HelpLabel);
            this.Controls.Add(this.Merge);
            this.Controls.Add(this.lt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.MergeLanguageList);
            this.Controls.Add(this.MergeRegionList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.allowNeutrals);
            this.Controls.Add(this.cntsel);
            this.Controls.Add(this.cntLoc);
            this.Controls.Add(this.Import);
            this.Controls.Add(this.Locales);
            this.Controls.Add(this.uiLanguage);
            this.Controls.Add(this.existingLocales);
            this.Controls.Add(this.systemLocales);
            this.Controls.Add(this.Loading);
            this.Controls.Add(this.versions);
            this.Controls.Add(this.URLTextBox);
            this.Name = "MainForm";
            this.Text = "CLDR Custom Locale Import";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
