/*
 * Points the main form at a site whose files come from the folder in CLDR_SITE_ROOT. Entering an
 * address lists the release versions, selects the newest, saves its core.zip under a name made
 * from the URL and lists the locales inside. Each test uses a fresh GUID-named site, so saved zips
 * from other runs never share its file names.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Xunit;

namespace customcldr.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// Puts a core.zip of the test files under the folder that the site stand-in serves
        /// (CLDR_SITE_ROOT, set by .ci/run); xx_Hebr is left out unless all is true.
        /// </summary>
        static void Publish(string path, bool all)
        {
            // GetEnvironmentVariable gives null when CLDR_SITE_ROOT is unset, and Path.Combine
            // then throws.
            string dir = Path.Combine(Environment.GetEnvironmentVariable("CLDR_SITE_ROOT"), path);
            Directory.CreateDirectory(dir);
            using (ZipArchive zip = System.IO.Compression.ZipFile.Open(Path.Combine(dir, "core.zip"), ZipArchiveMode.Create))
            {
                foreach (string file in Ldml.Write(Path.Combine("ldml", path)))
                {
                    // Version 1.0 is published without xx_Hebr, so seeing xx-Hebr listed proves
                    // the 1.1 archive was the one read.
                    if (all || !file.EndsWith("xx_Hebr.xml"))
                    {
                        zip.CreateEntryFromFile(file, "common/main/" + Path.GetFileName(file));
                    }
                }
                // Only files in a folder named main are locales.
                zip.CreateEntryFromFile(Path.Combine("ldml", path, "root.xml"), "common/supplemental/other.xml");
            }
        }

        [Fact]
        public void AddressListsVersionsAndTheNewestIsDownloadedAndListed()
        {
            string site = "site" + Guid.NewGuid().ToString("N");
            Publish(site + "/1.0", false);
            Publish(site + "/1.1", true);
            MainForm form = new MainForm();

            form.Controls["URLTextBox"].Text = "http://127.0.0.1/" + site + "/";

            ListBox versions = (ListBox)form.Controls["versions"];
            Assert.Equal(2, versions.Items.Count);
            // Each version entry starts with its number and a tab, in ascending order, and the
            // last one is selected.
            Assert.StartsWith("1.0\t", (string)versions.Items[0]);
            Assert.StartsWith("1.1\t", (string)versions.Items[1]);
            Assert.Equal(1, versions.SelectedIndex);
            Assert.True(File.Exists("http___127.0.0.1_" + site + "_1.1_core.zip"));
            Assert.Equal(new[] { "xx", "xx-Hebr", "xx-YY" }, Ldml.Listed(form, true));

            // An IPv6 address is reached too, and a site that can't be reached leaves no versions.
            form.Controls["URLTextBox"].Text = "http://[::1]/" + site + "/";
            Assert.Equal(1, versions.SelectedIndex);
            Assert.True(File.Exists("http___[__1]_" + site + "_1.1_core.zip"));
            // Setting the text fetches again at once. An unreachable address empties the list
            // rather than keeping the previous site's versions.
            form.Controls["URLTextBox"].Text = "http://127.0.0.2/" + site + "/";
            Assert.Equal(0, versions.Items.Count);
        }

        [Fact]
        public void ASavedFileThatIsNoZipIsFetchedAgain()
        {
            string site = "site" + Guid.NewGuid().ToString("N");
            Publish(site + "/1.0", true);
            // Text in place of the zip looks like a cut-off download. ZipFile.Read throws on such
            // a file, so the locales can only be listed if the zip is fetched again.
            File.WriteAllText("http___127.0.0.1_" + site + "_1.0_core.zip", "<html>cut off</html>");
            MainForm form = new MainForm();

            form.Controls["URLTextBox"].Text = "http://127.0.0.1/" + site + "/";

            Assert.Equal(0, ((ListBox)form.Controls["versions"]).SelectedIndex);
            Assert.Equal(new[] { "xx", "xx-Hebr", "xx-YY" }, Ldml.Listed(form, true));
        }
    }
}
