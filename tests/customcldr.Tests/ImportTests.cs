/*
 * Checks how LDML data becomes registered cultures. Locales listed from the shared test files are
 * registered, then values are read back from the XML files written under Globalization. LdmlData's
 * conversion of Gregorian data and number patterns into .NET format settings is also checked,
 * using small files written on the spot.
 */
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace customcldr.Tests
{
    public class ImportTests
    {
        static string Registered(string name, string element)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine("Globalization", name + ".xml"));
            return doc.DocumentElement.SelectSingleNode(element).InnerText;
        }

        [Fact]
        public void ImportRegistersEachLocaleFromItsLdmlData()
        {
            MainForm form = Ldml.ListedForm();
            ListBox locales = (ListBox)form.Controls["Locales"];

            // As Import_Click does, without its message boxes: parents first, by dash count.
            for (int pass = 0; pass < 5; ++pass)
            {
                // Only dash counts 0 to 4 are visited, so a locale with five or more dashes would
                // never be registered by this loop.
                foreach (CldrLocale locale in locales.Items)
                {
                    if (locale.Dashes() == pass)
                    {
                        locale.Register();
                    }
                }
            }

            // xx_YY.xml gives decimal ',' and group '.', the reverse of root.xml. A ',' here
            // therefore shows the locale's own value won over root's, and CurrencyGroupSeparator
            // follows the group symbol.
            Assert.Equal("Unember", Registered("xx-YY", "GregorianDateTimeFormat/MonthNames/item[1]"));
            Assert.Equal("Duember", Registered("xx-YY", "GregorianDateTimeFormat/MonthNames/item[2]"));
            Assert.Equal(",", Registered("xx-YY", "NumberFormat/NumberDecimalSeparator"));
            Assert.Equal(".", Registered("xx-YY", "NumberFormat/CurrencyGroupSeparator"));
            Assert.Equal("Y$", Registered("xx-YY", "NumberFormat/CurrencySymbol"));
            Assert.Equal("YYD", Registered("xx-YY", "ISOCurrencySymbol"));
            Assert.Equal("Yydollar", Registered("xx-YY", "CurrencyNativeName"));
            // The native name joins xx.xml's own language and region names, not the English Xxish
            // (Yyland) from en.xml.
            Assert.Equal("Xxisch (Yyenland)", Registered("xx-YY", "CultureNativeName"));
            // Script codes are each followed by ';'. xx-YY gets Latn though its name holds no
            // script, while xx-Hebr takes Hebr from its name.
            Assert.Equal("Latn;", Registered("xx-YY", "m_scripts"));
            Assert.Equal("False", Registered("xx-YY", "IsRightToLeft"));
            // xx has no region, and it is the one expected to carry the Neutral flag.
            Assert.Equal("Neutral", Registered("xx", "@modifiers"));
            Assert.Equal("Hebr;", Registered("xx-Hebr", "m_scripts"));
            Assert.Equal("True", Registered("xx-Hebr", "IsRightToLeft"));

            // A known language and region give their three-letter names.
            Directory.CreateDirectory("known");
            // The file holds no data, so fra, FRA and BRA cannot come from LDML; they come from
            // what the platform knows of French and Brazil.
            File.WriteAllText(Path.Combine("known", "fr_BR.xml"), "<ldml/>");
            CldrLocale known = new CldrLocale(Path.GetFullPath(Path.Combine("known", "fr_BR.xml")), "fr_BR.xml");
            CldrLocaleList.LocaleList.Add(known);
            known.Register();
            Assert.Equal("fra", Registered("fr-BR", "ThreeLetterISOLanguageName"));
            Assert.Equal("FRA", Registered("fr-BR", "ThreeLetterWindowsLanguageName"));
            Assert.Equal("BRA", Registered("fr-BR", "ThreeLetterISORegionName"));
            Assert.Equal("BRA", Registered("fr-BR", "ThreeLetterWindowsRegionName"));
        }

        [Fact]
        public void GregorianDataGivesShortestDayNamesAndTheLongDatePattern()
        {
            string file = Path.GetFullPath("gregorian.xml");
            File.WriteAllText(file, "<ldml><dates><calendars><calendar type='gregorian'><days>"
                + "<dayContext type='format'><dayWidth type='wide'><day type='sun'>Sunday</day></dayWidth></dayContext>"
                + "<dayContext type='stand-alone'><dayWidth type='narrow'><day type='sun'>S</day><day type='mon'>M</day></dayWidth></dayContext>"
                + "</days><dateFormats><dateFormatLength type='long'><dateFormat><pattern>EEEE d MMMM y</pattern></dateFormat></dateFormatLength></dateFormats>"
                + "</calendar></calendars></dates></ldml>");

            // Sunday is the only wide format name, but the stand-alone narrow set has S and M.
            // ShortestDayNames must therefore take the narrow names.
            DateTimeFormatInfo dtfi = new LdmlData(file).UpdateGregorian(null);

            Assert.Equal(new[] { "S", "M" }, new[] { dtfi.ShortestDayNames[0], dtfi.ShortestDayNames[1] });
            Assert.Equal("gggg d MMMM y", dtfi.LongDatePattern);
        }

        /// <summary>
        /// Expected values are .NET pattern numbers. The negative form is read after ';' or, when
        /// absent, is the positive form with a leading minus. For example, '¤ #,##0.00' gives
        /// currency positive 2 ($ n) and negative 9 (-$ n). '#,##,##0.###' gives group sizes 3 then
        /// 2 and, with only optional decimals, 0 decimal digits. '(#,##0.00)' gives number negative
        /// 0 ((n)).
        /// </summary>
        [Theory]
        [InlineData("#,##,##0.###", "¤ #,##0.00", "#,##0 %", new[] { 3, 2 }, 0, 1, 2, 9, 0, 0)]
        [InlineData("#,##0.00;(#,##0.00)", "#,##0.00 ¤", "%#,##0", new[] { 3 }, 2, 0, 3, 8, 2, 2)]
        [InlineData("#,##0.###;- #,##0.###", "¤#,##0.00;(¤#,##0.00)", "#,##0%;-#,##0%", new[] { 3 }, 0, 2, 0, 0, 1, 1)]
        [InlineData("#,##0.###;#,##0.###-", "#,##0.00 ¤;-#,##0.00 ¤", "% #,##0;% -#,##0", new[] { 3 }, 0, 3, 3, 8, 3, 10)]
        [InlineData("0.###;#,##0.### -", "#,##0.00¤;#,##0.00-¤", "#,##0%;#,##0%-", new[] { 3 }, 0, 4, 1, 6, 1, 6)]
        public void NumberPatternsGiveTheirFormatSettings(string number, string currency, string percent, int[] groups,
            int decimalDigits, int numberNegative, int currencyPositive, int currencyNegative, int percentPositive, int percentNegative)
        {
            string file = Path.GetFullPath("rules.xml");
            File.WriteAllText(file, "<ldml><numbers>"
                + "<decimalFormats><decimalFormatLength><decimalFormat><pattern>" + number + "</pattern></decimalFormat></decimalFormatLength></decimalFormats>"
                + "<currencyFormats><currencyFormatLength><currencyFormat><pattern>" + currency + "</pattern></currencyFormat></currencyFormatLength></currencyFormats>"
                + "<percentFormats><percentFormatLength><percentFormat><pattern>" + percent + "</pattern></percentFormat></percentFormatLength></percentFormats>"
                + "</numbers></ldml>");

            NumberFormatInfo nfi = new LdmlData(file).UpdateNumberFormats(null);

            Assert.Equal(groups, nfi.NumberGroupSizes);
            Assert.Equal(decimalDigits, nfi.NumberDecimalDigits);
            Assert.Equal(numberNegative, nfi.NumberNegativePattern);
            Assert.Equal(currencyPositive, nfi.CurrencyPositivePattern);
            Assert.Equal(currencyNegative, nfi.CurrencyNegativePattern);
            Assert.Equal(percentPositive, nfi.PercentPositivePattern);
            Assert.Equal(percentNegative, nfi.PercentNegativePattern);
        }
    }
}
