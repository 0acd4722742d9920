using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The tests share one main form's static locale list and one working folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace customcldr.Tests
{
    /// <summary>
    /// Small LDML files, written as a CLDR core.zip holds them in common/main. Every test uses the
    /// same en.xml, since CldrLocaleList keeps the first English locale it finds.
    /// </summary>
    static class Ldml
    {
        internal static readonly Dictionary<string, string> Files = new Dictionary<string, string>
        {
            { "root", "<numbers><symbols><decimal>.</decimal><group>,</group></symbols></numbers>" },
            { "en", Names("Xxish", "Yyland", "Hebrew") },
            { "fr", Names("xxois", "Yyterre", "hébreu") },
            { "fr_FR", "" },
            { "xx", Names("Xxisch", "Yyenland", null) },
            { "xx_YY", "<dates><calendars><calendar type='gregorian'><months><monthContext type='format'>"
                + "<monthWidth type='wide'><month type='1'>Unember</month><month type='2'>Duember</month></monthWidth>"
                + "</monthContext></months></calendar></calendars></dates>"
                + "<numbers><symbols><decimal>,</decimal><group>.</group></symbols>"
                + "<currencies><currency type='YYD'><displayName>Yydollar</displayName><symbol>Y$</symbol></currency></currencies></numbers>" },
            { "xx_Hebr", Names("קסיש", null, "עברית") },
        };

        static string Names(string language, string territory, string script)
        {
            return "<localeDisplayNames><languages><language type='xx'>" + language + "</language></languages>"
                + (territory == null ? "" : "<territories><territory type='YY'>" + territory + "</territory></territories>")
                + (script == null ? "" : "<scripts><script type='Hebr'>" + script + "</script></scripts>")
                + "</localeDisplayNames>";
        }

        /// <summary>
        /// Writes the files into dir and returns their full paths, as Download hands them on.
        /// </summary>
        internal static string[] Write(string dir)
        {
            Directory.CreateDirectory(dir);
            foreach (KeyValuePair<string, string> file in Files)
            {
                File.WriteAllText(Path.Combine(dir, file.Key + ".xml"), "<ldml>" + file.Value + "</ldml>");
            }
            return Directory.GetFiles(Path.GetFullPath(dir));
        }

        /// <summary>
        /// A main form with the test files listed; it is never shown, so the version list is not
        /// fetched.
        /// </summary>
        internal static MainForm ListedForm()
        {
            MainForm form = new MainForm();
            form.SetCldrFiles(Write("ldml"));
            return form;
        }

        /// <summary>
        /// The listed entries, whole or, with namesOnly, up to the first tab.
        /// </summary>
        internal static List<string> Listed(MainForm form, bool namesOnly = false)
        {
            List<string> names = new List<string>();
            foreach (object item in ((ListBox)form.Controls["Locales"]).Items)
            {
                names.Add(namesOnly ? item.ToString().Split('\t')[0] : item.ToString());
            }
            return names;
        }
    }
}
