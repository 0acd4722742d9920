// Stand-in for Windows' custom-culture registration (sysglobl's CultureAndRegionInfoBuilder).
// Windows registers a culture with the operating system; this stand-in writes what was built to
// Globalization/<name>.xml under the working folder. Mono's CultureInfo never reads those files.
using System.IO;
using System.Reflection;
using System.Xml;

namespace System.Globalization
{
    [Flags]
    public enum CultureAndRegionModifiers
    {
        None = 0,
        Neutral = 1,
        Replacement = 2
    }

    public sealed class CultureAndRegionInfoBuilder
    {
        string m_name;
        CultureAndRegionModifiers m_modifiers;
        string m_regionName;

        // Set by the caller through reflection; no public member reaches them.
#pragma warning disable 0649
        string[] m_calendarNames;
        string m_englishLanguage;
        string m_nativeLanguage;
        string m_scripts;
#pragma warning restore 0649

        public CultureAndRegionInfoBuilder(string cultureName, CultureAndRegionModifiers flags)
        {
            m_name = cultureName;
            m_modifiers = flags;
        }

        public DateTimeFormatInfo GregorianDateTimeFormat { get; set; }
        public NumberFormatInfo NumberFormat { get; set; }
        public Calendar[] AvailableCalendars { get; set; }
        public TextInfo TextInfo { get; set; }
        public bool IsMetric { get; set; }
        public string ISOCurrencySymbol { get; set; }
        public string RegionEnglishName { get; set; }
        public string RegionNativeName { get; set; }
        public string CultureEnglishName { get; set; }
        public string CultureNativeName { get; set; }
        public string CurrencyEnglishName { get; set; }
        public string CurrencyNativeName { get; set; }
        public string TwoLetterISOLanguageName { get; set; }
        public string ThreeLetterISOLanguageName { get; set; }
        public string ThreeLetterWindowsLanguageName { get; set; }
        public string TwoLetterISORegionName { get; set; }
        public string ThreeLetterISORegionName { get; set; }
        public string ThreeLetterWindowsRegionName { get; set; }
        public CultureInfo Parent { get; set; }
        public CultureInfo ConsoleFallbackUICulture { get; set; }
        public bool IsRightToLeft { get; set; }

        public string RegionName
        {
            get { return m_regionName; }
        }

        public void LoadDataFromCultureInfo(CultureInfo culture)
        {
            GregorianDateTimeFormat = (DateTimeFormatInfo)culture.DateTimeFormat.Clone();
            NumberFormat = (NumberFormatInfo)culture.NumberFormat.Clone();
            TextInfo = (TextInfo)culture.TextInfo.Clone();
            AvailableCalendars = (Calendar[])culture.OptionalCalendars.Clone();
            CultureEnglishName = culture.EnglishName;
            CultureNativeName = culture.NativeName;
            TwoLetterISOLanguageName = culture.TwoLetterISOLanguageName;
            ThreeLetterISOLanguageName = culture.ThreeLetterISOLanguageName;
            ThreeLetterWindowsLanguageName = culture.ThreeLetterWindowsLanguageName;
            Parent = culture.Parent;
            IsRightToLeft = culture.TextInfo.IsRightToLeft;
        }

        public void LoadDataFromRegionInfo(RegionInfo region)
        {
            m_regionName = region.Name;
            RegionEnglishName = region.EnglishName;
            RegionNativeName = region.NativeName;
            TwoLetterISORegionName = region.TwoLetterISORegionName;
            ThreeLetterISORegionName = region.ThreeLetterISORegionName;
            ThreeLetterWindowsRegionName = region.ThreeLetterWindowsRegionName;
            ISOCurrencySymbol = region.ISOCurrencySymbol;
            CurrencyEnglishName = region.CurrencyEnglishName;
            CurrencyNativeName = region.CurrencyNativeName;
            if (NumberFormat != null)
            {
                NumberFormat.CurrencySymbol = region.CurrencySymbol;
            }
            IsMetric = region.IsMetric;
        }

        /// <summary>
        /// Writes every property and the reflected fields to Globalization/name.xml, replacing an
        /// earlier file of that name.
        /// </summary>
        public void Register()
        {
            // The Windows class needs administrator rights and throws when the culture is already
            // registered. This stub needs no rights and simply overwrites the file for the name.
            Directory.CreateDirectory("Globalization");
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(FileName(m_name), settings))
            {
                writer.WriteStartElement("CultureAndRegionInfoBuilder");
                writer.WriteAttributeString("name", m_name);
                writer.WriteAttributeString("modifiers", m_modifiers.ToString());
                foreach (PropertyInfo property in GetType().GetProperties())
                {
                    WriteValue(writer, property.Name, property.GetValue(this, null));
                }
                WriteValue(writer, "m_calendarNames", m_calendarNames);
                WriteValue(writer, "m_englishLanguage", m_englishLanguage);
                WriteValue(writer, "m_nativeLanguage", m_nativeLanguage);
                WriteValue(writer, "m_scripts", m_scripts);
                writer.WriteEndElement();
            }
        }

        public static void Unregister(string cultureName)
        {
            // A name with no file is passed over silently here. The Windows class throws when the
            // culture is not registered.
            if (File.Exists(FileName(cultureName)))
            {
                File.Delete(FileName(cultureName));
            }
        }

        static string FileName(string cultureName)
        {
            return Path.Combine("Globalization", cultureName + ".xml");
        }

        static void WriteValue(XmlWriter writer, string name, object value)
        {
            writer.WriteStartElement(name);
            if (value is CultureInfo)
            {
                writer.WriteString(((CultureInfo)value).Name);
            }
            else if (value is Calendar)
            {
                writer.WriteString(value.GetType().Name);
            }
            else if (value is DateTimeFormatInfo || value is NumberFormatInfo || value is TextInfo)
            {
                // Of the format and text infos, their strings, numbers, flags and arrays of these.
                foreach (PropertyInfo property in value.GetType().GetProperties())
                {
                    Type type = property.PropertyType;
                    if (type == typeof(string) || type == typeof(string[]) || type == typeof(int)
                        || type == typeof(int[]) || type == typeof(bool))
                    {
                        WriteValue(writer, property.Name, property.GetValue(value, null));
                    }
                }
            }
            else if (value is Array)
            {
                foreach (object item in (Array)value)
                {
                    WriteValue(writer, "item", item);
                }
            }
            else if (value != null)
            {
                writer.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            writer.WriteEndElement();
        }
    }
}
