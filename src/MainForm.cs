/*
 * Imports CLDR locale files as custom cultures, and merges the language of one specific culture
 * with the region of another into a new registered culture. A Download built from the URL box
 * reports back through SetVersions, ChangeLoading and SetCldrFiles. File paths become a
 * CldrLocaleList in LoadCultureList, RefreshCultureList filters it into the list box, and Import
 * registers the selection.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Globalization;

namespace customcldr {
    public partial class MainForm : Form {
        /// <summary>
        /// Null until the first GetVersions, which is how MainForm_Activated starts the first
        /// fetch; each URL edit replaces it.
        /// </summary>
        Download download;
        /// <summary>
        /// Same order as the versions list box, so a list index picks its CldrVersionInfo.
        /// </summary>
        ArrayList currentversions;
        /// <summary>
        /// Paths from SetCldrFiles; while null, LoadCultureList builds an empty list.
        /// </summary>
        String[] strFiles;
        /// <summary>
        /// Rebuilt from scratch by each LoadCultureList; RefreshCultureList shows nothing while it
        /// is null.
        /// </summary>
        CldrLocaleList cultures;

        public MainForm() {
            InitializeComponent();
        }

        void MainForm_Load(Object sender, EventArgs e) {
            LoadMergeLists();
        }

        void GetVersions() {
            download = new Download(this.URLTextBox.Text, this);
            download.GetVersions();
        }

        /// <summary>
        /// Selecting the last entry raises versions_SelectedIndexChanged, handing that version to
        /// the download; with 3 versions, i ends at 3 and index 2 is selected. An empty list
        /// selects nothing.
        /// </summary>
        internal void SetVersions(ArrayList versions) {
            currentversions = versions;
            this.versions.Items.Clear();
            int i;
            for (i = 0; i < currentversions.Count; ++i) {
                CldrVersionInfo cvi = (CldrVersionInfo)currentversions[i];
                this.versions.Items.Add(cvi.Label);
            }
            if (i > 0) {
                this.versions.SetSelected(i - 1, true);
            }
        }

        void versions_SelectedIndexChanged(Object sender, EventArgs e) {
            // Clearing the list drops the selection and raises this with index -1.
            if (this.versions.SelectedIndex >= 0) {
                this.SetVersion(this.versions.SelectedIndex);
            }
        }

        /// <summary>
        /// A null element is skipped rather than passed on.
        /// </summary>
        void SetVersion(int i) {
            CldrVersionInfo cvi = (CldrVersionInfo)currentversions[i];
            if (cvi != null) {
                this.download.SetVersion(cvi);
            }
        }

        /// <summary>
        /// Each keystroke starts a fresh Download; InitializeComponent sets the default text before
        /// attaching this handler, so it does not fire at startup.
        /// </summary>
        void URLTextBox_TextChanged(Object sender, EventArgs e) {
            this.GetVersions();
        }

        internal void ChangeLoading(String label) {
            this.Loading.Text = label;
        }

        /// <summary>
        /// The null check limits this fetch to the first activation.
        /// </summary>
        void MainForm_Activated(Object sender, EventArgs e) {
            if (this.download == null) {
                this.GetVersions();
            }
        }

        void systemLocales_CheckedChanged(Object sender, EventArgs e) {
            RefreshCultureList();
        }

        void existingLocales_CheckedChanged(Object sender, EventArgs e) {
            RefreshCultureList();
        }

        /// <summary>
        /// The UI language is fixed when a CldrLocaleList is built, so the list is rebuilt, not
        /// just refiltered.
        /// </summary>
        void uiLanguage_TextChanged(Object sender, EventArgs e) {
            LoadCultureList();
            RefreshCultureList();
        }

        internal void SetCldrFiles(String[] strFiles) {
            this.strFiles = strFiles;
            LoadCultureList();
            RefreshCultureList();
        }

        /// <summary>
        /// A locale must pass every flag it carries, so one that is both system and neutral needs
        /// both boxes checked; root is never shown. Clearing drops the selection, hence the count
        /// resets to 0.
        /// </summary>
        internal void RefreshCultureList() {
            this.Locales.Items.Clear();
            for (int i = 0; this.cultures != null && i < this.cultures.Count; ++i) {
                CldrLocale cldr = (CldrLocale)this.cultures[i];
                if (cldr.IsSystemLocale && !this.systemLocales.Checked) continue;
                if (cldr.IsInstalledLocale && !this.existingLocales.Checked) continue;
                if (cldr.IsNeutralLocale && !this.allowNeutrals.Checked) continue;
                if (cldr.IsRoot) continue;
                this.Locales.Items.Add(cldr);
Console.WriteLine(cldr.ToString());
            }
            this.cntLoc.Text = "Locales: " + this.Locales.Items.Count;
            this.cntsel.Text = "Selected: 0";
        }

        /// <summary>
        /// Takes strFiles from SetCldrFiles, and lists nothing before them; the locale is built from
        /// the full path and the bare file name after the last path separator.
        /// </summary>
        internal void LoadCultureList() {
            cultures = new CldrLocaleList(this.uiLanguage.Text);
            for (int i = 0; this.strFiles != null && i < this.strFiles.Length; ++i) {
                String s = this.strFiles[i];
                int j = s.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                if (j > 0) {
                    s = s.Substring(j + 1);
                }
                cultures.Add(new CldrLocale(this.strFiles[i], s));
            }
        }

        void Import_Click(Object sender, EventArgs e) {
            String s = "Do you want to import these " + Locales.SelectedIndices.Count + " locales?";
            if (MessageBox.Show(s, "Are You Sure?", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK) return;
            int cnt_ok = 0;
            int cnt_bad = 0;
            // Five passes by Dashes(): value 0 registers in the first pass, up to 4 in the last,
            // so lower values go first; any other value is neither registered nor counted.
            for (int pass = 0; pass < 5; ++pass) {
                IEnumerator ie = Locales.SelectedIndices.GetEnumerator();
                while (ie.MoveNext()) {
                    // A failure is counted in cnt_bad and the remaining locales still proceed.
                    try {
                        CldrLocale cldr = (CldrLocale)Locales.Items[(int)ie.Current];
                        if (cldr.Dashes() != pass) continue;
                        cldr.Register();
                        cnt_ok++;
                    }
                    catch (Exception x) {
                        Console.WriteLine(x.ToString());
                        cnt_bad++;
                    }
                }
            }
            // Drops cached culture data so later lookups see the new cultures.
            CultureInfo.InvariantCulture.ClearCachedData();
            MessageBox.Show(cnt_ok.ToString() + " locales were imported", "Task Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            if (cnt_bad > 0) {
                MessageBox.Show(cnt_bad.ToString() + " locales failed", "Task Not Complete", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Rebuilds the locale objects and the filtered view so the list reflects what was just
            // registered.
            LoadCultureList();
            RefreshCultureList();
        }

        void Locales_SelectedIndexChanged(Object sender, EventArgs e) {
            cntsel.Text = "Selected: " + Locales.SelectedIndices.Count;
        }

        void allowNeutrals_CheckedChanged(Object sender, EventArgs e) {
            RefreshCultureList(); 
        }

        void HelpLabel_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e) {
            // Mono's Process.Start never hands a document to xdg-open, so off Windows call it directly.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "help.txt");
            else
                Process.Start("help.txt");
        }

        void MergeLanguageList_SelectedIndexChanged(Object sender, EventArgs e) {
            FixMergeLocaleName(); 
        }

        void MergeRegionList_SelectedIndexChanged(Object sender, EventArgs e) {
            FixMergeLocaleName(); 
        }

        /// <summary>
        /// Language name up to its last dash plus region name from its last dash: fr-FR with de-CH
        /// gives fr-CH, and zh-Hans-CN as language keeps zh-Hans.
        /// </summary>
        void FixMergeLocaleName() {
            CultureInfo language = (CultureInfo)MergeLanguageList.SelectedItem;
            CultureInfo region = (CultureInfo)MergeRegionList.SelectedItem;
            if (language != null && region != null) {
                String s = language.Name;
                int i = s.LastIndexOf('-');
                if (i > 0) {
                    s = s.Substring(0, i);
                }
                i = region.Name.LastIndexOf('-');
                if (i > 0) {
                    s += region.Name.Substring(i);
                }
                MergeResult.Text = s;
            }
            // Names keep the language name up to its first '(' plus the region in parentheses,
            // e.g. French (France) with Switzerland gives French (Switzerland). Native region
            // starts as the ??? placeholder that Merge_Click rejects, except for English, which
            // copies the English texts.
            if (region != null && language != null) {
                RegionInfo r = new RegionInfo(region.Name);
                MergeEnglishRegion.Text = r.EnglishName;
                MergeNativeRegion.Text = "???";
                String s = language.NativeName;
                int i = s.IndexOf('(');
                if (i > 0) {
                    s = s.Substring(0, i);
                } else {
                    s += " ";
                }
                MergeNativeName.Text = s + "(" + MergeNativeRegion.Text + ")";
                s = language.EnglishName;
                i = s.IndexOf('(');
                if (i > 0) {
                    s = s.Substring(0, i);
                } else {
                    s += " ";
                }
                MergeEnglishName.Text = s + "(" + MergeEnglishRegion.Text + ")";
                if (language.TwoLetterISOLanguageName == "en") {
                    MergeNativeRegion.Text = MergeEnglishRegion.Text;
                    MergeNativeName.Text = MergeEnglishName.Text;
                }
            }
        }

        /// <summary>
        /// Also run after each merge so a newly registered culture is offered in both lists.
        /// </summary>
        void LoadMergeLists() {
            MergeLanguageList.Items.Clear();
            MergeRegionList.Items.Clear();
            CultureInfo[] cis = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            for (int i = 0; i < cis.Length; ++i) {
                MergeLanguageList.Items.Add(cis[i]);
                MergeRegionList.Items.Add(cis[i]);
            }
            MergeResult.Text = "";
        }

        void Merge_Click(Object sender, EventArgs e) {
            CultureInfo language = (CultureInfo)MergeLanguageList.SelectedItem;
            CultureInfo regionCi = (CultureInfo)MergeRegionList.SelectedItem;
            if (language == null || regionCi == null) return;
            RegionInfo region = new RegionInfo(regionCi.Name);
            try {
                // An unknown name throws an ArgumentException, swallowed here, meaning the name is
                // free; an empty name returns the invariant culture and is reported as registered.
                if (CultureInfo.GetCultureInfo(MergeResult.Text) != null) {
                    MessageBox.Show(MergeResult.Text + " already registered", "Unable to Merge", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            } catch (ArgumentException) {
            }
            // Data comes from the language and region, then the four names are overridden by the
            // possibly edited text boxes.
            CultureAndRegionInfoBuilder carib = new CultureAndRegionInfoBuilder(MergeResult.Text, CultureAndRegionModifiers.None);
            carib.LoadDataFromCultureInfo(language);
            carib.LoadDataFromRegionInfo(region);
            carib.CultureEnglishName = MergeEnglishName.Text;
            carib.CultureNativeName = MergeNativeName.Text;
            carib.RegionEnglishName = MergeEnglishRegion.Text;
            carib.RegionNativeName = MergeNativeRegion.Text;
            if (carib.RegionNativeName == "???" || carib.CultureNativeName.IndexOf("???") > 0) {
                MessageBox.Show("Native names need filled in before merging", "Unable to Merge", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            carib.Register();
            LoadMergeLists(); 
        }
    }
}
