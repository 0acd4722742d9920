/*
 * Drives the main form without a user, reaching its controls by name through Controls. It covers
 * the listing of locales from the shared test files and the filters for system, registered and
 * neutral cultures. It also covers renaming by display language, merging one culture's language
 * with another's region into a registered culture, and the help link. Most tests fill the list
 * with Ldml.ListedForm before acting on it.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace customcldr.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ListsUnknownLocalesWithEnglishNamesAndNeverRoot()
        {
            MainForm form = Ldml.ListedForm();

            // Each entry is the name, two tabs, then the English name from en.xml: the language
            // alone, or with script or region in parentheses. root, en, fr and fr_FR are written
            // too but are not listed by default.
            Assert.Equal(new[] { "xx\t\tXxish", "xx-Hebr\t\tXxish (Hebrew)", "xx-YY\t\tXxish (Yyland)" }, Ldml.Listed(form));
            Assert.Equal("Locales: 3", form.Controls["cntLoc"].Text);
        }

        [Fact]
        public void FiltersAddAndRemoveLocalesAndNeverShowRoot()
        {
            // Before any locale list is downloaded, a filter lists nothing.
            MainForm early = new MainForm();
            ((CheckBox)early.Controls["systemLocales"]).Checked = true;
            Assert.Empty(Ldml.Listed(early));

            MainForm form = Ldml.ListedForm();
            CheckBox system = (CheckBox)form.Controls["systemLocales"];
            CheckBox registered = (CheckBox)form.Controls["existingLocales"];
            CheckBox neutrals = (CheckBox)form.Controls["allowNeutrals"];

            neutrals.Checked = false;
            // With neutrals off, xx and xx-Hebr both drop out; only xx-YY, which has a region,
            // stays.
            Assert.Equal(new[] { "xx-YY" }, Ldml.Listed(form, true));

            // Mono reports en, fr and fr-FR as installed system cultures, all neutral.
            neutrals.Checked = true;
            system.Checked = true;
            Assert.Equal(new[] { "xx", "xx-Hebr", "xx-YY" }, Ldml.Listed(form, true));
            system.Checked = false;
            registered.Checked = true;
            Assert.Equal(new[] { "xx", "xx-Hebr", "xx-YY" }, Ldml.Listed(form, true));
            system.Checked = true;
            // en, fr and fr-FR appear only with both filters on; either filter alone leaves the
            // three test locales. The count label follows the list.
            Assert.Equal(new[] { "en", "fr", "fr-FR", "xx", "xx-Hebr", "xx-YY" }, Ldml.Listed(form, true));
            Assert.Equal("Locales: 6", form.Controls["cntLoc"].Text);

            ListBox locales = (ListBox)form.Controls["Locales"];
            // Selecting items 0 and 2 updates the selection counter to 2.
            locales.SetSelected(0, true);
            locales.SetSelected(2, true);
            Assert.Equal("Selected: 2", form.Controls["cntsel"].Text);
        }

        [Fact]
        public void DisplayLanguageRenamesTheLocales()
        {
            // Before any locale list is downloaded, the display language lists nothing.
            MainForm early = new MainForm();
            early.Controls["uiLanguage"].Text = "fr";
            Assert.Empty(Ldml.Listed(early));

            MainForm form = Ldml.ListedForm();

            form.Controls["uiLanguage"].Text = "fr";

            // Names now come from fr.xml, its language, script and territory names replacing those
            // in en.xml.
            Assert.Equal(new[] { "xx\t\txxois", "xx-Hebr\t\txxois (hébreu)", "xx-YY\t\txxois (Yyterre)" }, Ldml.Listed(form));
        }

        [Fact]
        public void MergeTakesLanguageAndRegionAndRegistersTheFilledNames()
        {
            MainForm form = new MainForm();
            form.Show();
            // With nothing chosen, Merge does nothing.
            ((Button)form.Controls["Merge"]).PerformClick();
            ((ComboBox)form.Controls["MergeLanguageList"]).SelectedItem = new CultureInfo("fr-FR");
            ((ComboBox)form.Controls["MergeRegionList"]).SelectedItem = new CultureInfo("ja-JP");

            // The name takes fr from the language choice and JP from the region choice. The native
            // region comes out as ??? and is carried into the native name, so both are typed in
            // before the second click registers fr-JP.
            Assert.Equal("fr-JP", form.Controls["MergeResult"].Text);
            Assert.Equal("French (Japan)", form.Controls["MergeEnglishName"].Text);
            Assert.Equal("Japan", form.Controls["MergeEnglishRegion"].Text);
            Assert.Equal("???", form.Controls["MergeNativeRegion"].Text);
            Assert.Equal("français (???)", form.Controls["MergeNativeName"].Text);

            form.Controls["MergeNativeRegion"].Text = "Japon";
            form.Controls["MergeNativeName"].Text = "français (Japon)";
            ((Button)form.Controls["Merge"]).PerformClick();
            form.Close();

            // The registered culture is read back from the file Register writes under
            // Globalization.
            string registered = File.ReadAllText(Path.Combine("Globalization", "fr-JP.xml"));
            Assert.Contains("<CultureNativeName>français (Japon)</CultureNativeName>", registered);
            Assert.Contains("<RegionNativeName>Japon</RegionNativeName>", registered);
            Assert.Contains("<CultureEnglishName>French (Japan)</CultureEnglishName>", registered);
        }

        [Fact]
        public void HelpHandsTheShippedHelpTextToTheOpener()
        {
            // A stand-in xdg-open, first on PATH, records its argument and that file's first line.
            string opener = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string record = Path.Combine(opener, "record");
            Directory.CreateDirectory(opener);
            // The script writes record.part and then renames it, so the wait loop never reads a
            // half-written record.
            File.WriteAllText(Path.Combine(opener, "xdg-open"),
                "#!/bin/sh\n{ echo \"$1\"; head -n 1 \"$1\"; } > " + record + ".part && mv " + record + ".part " + record + "\n");
            Process.Start("chmod", "+x " + Path.Combine(opener, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // PATH is colon-separated here, and the earlier value is put back in finally so later
            // tests see the usual opener.
            Environment.SetEnvironmentVariable("PATH", opener + ":" + path);
            try
            {
                LinkLabel help = (LinkLabel)new MainForm().Controls["HelpLabel"];
                // OnLinkClicked is protected, so reflection calls it with the label's first link,
                // as a click would.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(help, new object[] { new LinkLabelLinkClickedEventArgs(help.Links[0]) });

                // The opener runs as its own process, so the test polls for up to about 5 seconds
                // (50 × 100 ms).
                for (int wait = 0; wait < 50 && !File.Exists(record); ++wait)
                {
                    Thread.Sleep(100);
                }
                // The record must show the relative path help.txt and that file's first line. This
                // proves the shipped help text was the file handed over.
                Assert.Equal(new[] { "help.txt", "CLDR Custom Locale Import" }, File.ReadAllLines(record));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
