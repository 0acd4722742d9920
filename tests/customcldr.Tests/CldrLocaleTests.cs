/*
 * Checks, for several LDML file names, how CldrLocale splits the name without .xml at underscores
 * into language, sublanguage, script, region and variant, and that only root.xml counts as root.
 * Dashes() is expected to equal the count of underscores in each case: 4 for xx_yyy_Latn_YY_POSIX,
 * 0 for root.
 */
using Xunit;

namespace customcldr.Tests
{
    public class CldrLocaleTests
    {
        [Theory]
        [InlineData("root.xml", "root", "", "", "", "", 0)]
        [InlineData("xx.xml", "xx", "", "", "", "", 0)]
        [InlineData("es_419.xml", "es", "", "", "419", "", 1)]
        [InlineData("ca_ES_VALENCIA.xml", "ca", "", "", "ES", "VALENCIA", 2)]
        [InlineData("zh_Hant_TW.xml", "zh", "", "Hant", "TW", "", 2)]
        [InlineData("xx_yyy_Latn_YY_POSIX.xml", "xx", "yyy", "Latn", "YY", "POSIX", 4)]
        [InlineData("xx_Latn_POSIX.xml", "xx", "", "Latn", "", "POSIX", 2)]
        public void NameSplitsIntoItsPartsAndCountsDashes(string file, string language, string sublanguage,
            string script, string region, string variant, int dashes)
        {
            CldrLocale locale = new CldrLocale("/nowhere/" + file, file);

            Assert.Equal(language, locale.strLanguage);
            // Sublanguage, script and region are compared through ?? "", so either null or empty
            // passes. Language and variant must match exactly, so an absent variant must come out
            // as "".
            Assert.Equal(sublanguage, locale.strSublanguage ?? "");
            Assert.Equal(script, locale.strScript ?? "");
            Assert.Equal(region, locale.strRegion ?? "");
            Assert.Equal(variant, locale.strVariant);
            Assert.Equal(dashes, locale.Dashes());
            Assert.Equal(file == "root.xml", locale.IsRoot);
        }
    }
}
