/*
 * Reads one LDML locale file into an XmlDocument and copies its locale data into .NET
 * globalization objects. Each Update method takes an existing DateTimeFormatInfo,
 * NumberFormatInfo, TextInfo or Calendar array, or null for a fresh one, and overwrites only the
 * fields for which the file supplies a non-empty value. Number symbols and patterns are read
 * lazily through cached properties. The number, currency and percent pattern strings are parsed by
 * private helpers into the integer pattern codes NumberFormatInfo uses. Every XPath read goes
 * through GetNodeText, GetAttribute or the SafeSelect helpers, which turn any lookup failure into
 * an empty string or null rather than an exception.
 */
using System;
using System.Xml;
using System.Globalization;

namespace customcldr
{
    /// <summary>
    /// This class provides an easy interface to reading LDML documents.
    /// </summary>
    internal class LdmlData
    {
        /// <summary>
        /// The file path is kept after loading for two uses: UpdateCalendars checks it for
        /// "root.xml", and the text helpers print it when they truncate an over-long value.
        /// </summary>
        private string strPath;
        private XmlDocument doc;
        /// <summary>
        /// The document element; every relative XPath in the one-argument lookups starts here.
        /// </summary>
        private XmlElement root;

        internal LdmlData(string strPath)
        {
            this.strPath = strPath;
            doc = new XmlDocument();
            // With no resolver set, loading does not fetch external DTDs or entities that the
            // document refers to. The file is parsed completely in the constructor, so a missing
            // or malformed file throws here.
            doc.XmlResolver = null;
            doc.Load(strPath);
            root = doc.DocumentElement;
        }

        internal string GetMicrosoftEnglishDisplayName()
        {
            return GetNodeText("identity/special/msLocale:englishName");
        }

        internal string GetMicrosoftNativeDisplayName()
        {
            return GetNodeText("identity/special/msLocale:nativeName");
        }

        internal string GetLanguageDisplayName(string strLanguage)
        {
            // The code is inserted between single quotes in the XPath. An unmatched code gives an
            // empty string, because GetNodeText catches the failed lookup.
            return GetNodeText("localeDisplayNames/languages/language[@type='" + strLanguage + "']");
        }

        internal string GetScriptDisplayName(string strScript)
        {
            return GetNodeText("localeDisplayNames/scripts/script[@type='" + strScript + "']");
        }

        internal string GetRegionDisplayName(string strRegion)
        {
            return GetNodeText("localeDisplayNames/territories/territory[@type='" + strRegion + "']");
        }

        internal string GetVariantDisplayName(string strVariant)
        {
            return GetNodeText("localeDisplayNames/variants/variant[@type='" + strVariant + "']");
        }

        internal string GetCurrencyDisplayName(string strCurrency)
        {
            // Reads the displayName child of the matching currency element, not the currency
            // element's own text.
            return GetNodeText("numbers/currencies/currency[@type='" + strCurrency + "']/displayName");
        }

        /// <summary>
        /// The passed object must be writable, because DateTimeFormatInfo setters throw on a
        /// read-only instance. When the file has no gregorian calendar element, greg is returned
        /// unchanged.
        /// </summary>
        public DateTimeFormatInfo UpdateGregorian(DateTimeFormatInfo greg)
        {
            if (greg == null)
            {
                greg = new DateTimeFormatInfo();
            }

            XmlNode node = SafeSelectSingleNode(root, "dates/calendars/calendar[@type='gregorian']");

            if (node != null)
            {
                // The name arrays are read from greg, edited in place, and written back through
                // the setters further down, so entries the file lacks keep their previous values.
                string[] dayNames = greg.DayNames;
                string[] abDayNames = greg.AbbreviatedDayNames;
                string[] sDayNames = greg.ShortestDayNames;

                string ss;
                // The days array runs sun through sat, which matches the Sunday-first order of the
                // DateTimeFormatInfo day arrays, so index i addresses the same weekday in both.
                for (int i = 0; i < days.Length; i++)
                {
                    // The same format-context node is selected again on each pass. If it is
                    // absent, none of the three day arrays changes, including the narrow names,
                    // which come from a different context.
                    XmlNode dayNode = SafeSelectSingleNode(node,
                        "days/dayContext[@type='format']");
                    if (dayNode != null)
                    {
                        ss = GetNodeText(dayNode,
                            "dayWidth[@type='abbreviated']/day[@type='" + days[i] + "']");
                        if (ss != string.Empty)
                        {
                            abDayNames[i] = ss;
                        }

                        // Since no clear choice of day names between elements.  Use 'wide'
                        ss = GetNodeText(dayNode,
                            "dayWidth[@type='wide']/day[@type='" + days[i] + "']");
                        if (ss != string.Empty)
                        {
                            dayNames[i] = ss;
                        }

                        // Use narrow for shortest
                        ss = GetNodeText(node,
                            "days/dayContext[@type='stand-alone']/dayWidth[@type='narrow']/day[@type='" + days[i] + "']");
                        if (ss != string.Empty)
                        {
                            sDayNames[i] = ss;
                        }
                    }
                }

                greg.DayNames = dayNames;
                greg.AbbreviatedDayNames = abDayNames;
                greg.ShortestDayNames = sDayNames;

                // Month names
                string[] monthNames = greg.MonthNames;
                string[] abMonthNames = greg.AbbreviatedMonthNames;

                // Only indices 0 to 11 are filled from month types "1" to "12". Any further entry
                // in the month arrays keeps the value it already had.
                for (int i = 0; i < months.Length; i++)
                {
                    XmlNode monthNode = SafeSelectSingleNode(node,
                            "months/monthContext[@type='format']");
                    if (monthNode != null)
                    {
                        // Since no clear choice of month names between elements.  Use 'abbreviated'
                        ss = GetNodeText(monthNode,
                            "monthWidth[@type='abbreviated']/month[@type='" + months[i] + "']");
                        if (ss != string.Empty)
                        {
                            abMonthNames[i] = ss;
                        }

                        // Since no clear choice of month names between elements.  Use 'wide'
                        ss = GetNodeText(monthNode,
                            "monthWidth[@type='wide']/month[@type='" + months[i] + "']");
                        if (ss != string.Empty)
                        {
                            monthNames[i] = ss;
                        }
                    }
                }

                // Genitive month names are set to the same arrays as the nominative ones, so both
                // forms are identical after this call.
                greg.MonthNames = greg.MonthGenitiveNames = monthNames;
                greg.AbbreviatedMonthNames = greg.AbbreviatedMonthGenitiveNames = abMonthNames;

                XmlNode dfn = SafeSelectSingleNode(node, "dateFormats");
                if (dfn != null)
                {
                    // CLDR never overwrites UniversalSortableDateTimePattern, leave it as invariant.
                    ss = GetNodeText(dfn,
                        "dateFormatLength[@type='long']/dateFormat/pattern");
                    if (!string.IsNullOrEmpty(ss))
                    {
                        ss = ss.Replace('E', 'g');
                        greg.LongDatePattern = ss;
                    }

                    // CLDR never overwrites either FullDateTimePattern
                    // or RFC1123Pattern, leave them as invariant.

                    // Make ShortDatePattern match what CLDR would generate
                    ss = GetNodeText(dfn,
                        "dateFormatLength[@type='short']/dateFormat/pattern");
                    if (!string.IsNullOrEmpty(ss))
                    {
                        ss = ss.Replace('E', 'g');
                        greg.ShortDatePattern = ss;
                    }
                }

                XmlNode tnn = SafeSelectSingleNode(node, "timeFormats");
                if (tnn != null)
                {
                    // The 'medium' CLDR time length fills LongTimePattern, and 'short' fills
                    // ShortTimePattern.
                    ss = GetNodeText(tnn,
                        "timeFormatLength[@type='medium']/timeFormat/pattern");
                    if (!string.IsNullOrEmpty(ss))
                    {
                        greg.LongTimePattern = ss;
                    }

                    // CLDR never overwrites UniversalSortableDateTimePattern, 
                    // leave it as invariant

                    // Make ShortTimePattern match what CLDR would generate.
                    ss = GetNodeText(tnn,
                        "timeFormatLength[@type='short']/timeFormat/pattern");
                    if (!string.IsNullOrEmpty(ss))
                    {
                        greg.ShortTimePattern = ss;
                    }
                }

                // The am and pm designators are read from direct children of the calendar element.
                ss = GetNodeText(node, "am");
                if (!string.IsNullOrEmpty(ss))
                {
                    greg.AMDesignator = ss;
                }

                ss = GetNodeText(node, "pm");
                if (!string.IsNullOrEmpty(ss))
                {
                    greg.PMDesignator = ss;
                }
            }

            return greg;
        }

        /// <summary>
        /// Each symbol or pattern is copied only when the file gives a non-empty value; otherwise
        /// nfi keeps its current setting. The passed object must be writable, because
        /// NumberFormatInfo setters throw on a read-only instance.
        /// </summary>
        public NumberFormatInfo UpdateNumberFormats(NumberFormatInfo nfi)
        {
            if (nfi == null)
            {
                nfi = new NumberFormatInfo();
            }

            if (! string.IsNullOrEmpty(PositiveSign))
            {
                nfi.PositiveSign = PositiveSign;
            }

            if (!string.IsNullOrEmpty(NegativeSign))
            {
                nfi.NegativeSign = NegativeSign;
            }

            if (!string.IsNullOrEmpty(PercentSymbol))
            {
                nfi.PercentSymbol = PercentSymbol;
            }

            if (!string.IsNullOrEmpty(PerMilleSymbol))
            {
                nfi.PerMilleSymbol = PerMilleSymbol;
            }

            if (!string.IsNullOrEmpty(NaN))
            {
                nfi.NaNSymbol = NaN;
            }

            // NativeDigits is either null or a fully filled ten-entry array, so checking entry 1
            // amounts to checking that the file gave a zero digit. The getter call has already
            // cached the array in nativeDigits, and that field is what gets assigned.
            if (NativeDigits != null && !string.IsNullOrEmpty(NativeDigits[1]))
            {
                nfi.NativeDigits = nativeDigits;
            }

            if (!string.IsNullOrEmpty(Infinity))
            {
                nfi.PositiveInfinitySymbol = Infinity;
                // The negativeSign field is already filled here, because the NegativeSign getter
                // ran in the check above. The negative infinity symbol is the sign followed by the
                // infinity text; for example "-" and "∞" give "-∞".
                if (!string.IsNullOrEmpty(negativeSign))
                {
                    nfi.NegativeInfinitySymbol = NegativeSign + Infinity;
                }
            }

            if (!string.IsNullOrEmpty(Decimal))
            {
                // A single decimal symbol from the file sets the currency, number and percent
                // separators alike; the group symbol below does the same for the three group
                // separators.
                nfi.CurrencyDecimalSeparator = nfi.NumberDecimalSeparator =
                    nfi.PercentDecimalSeparator = Decimal;
            }

            if (!string.IsNullOrEmpty(Thousands))
            {
                nfi.CurrencyGroupSeparator = nfi.NumberGroupSeparator =
                    nfi.PercentGroupSeparator = Thousands;
            }

            if (!string.IsNullOrEmpty(NumberFormat))
            {
                // Group sizes, decimal digits and the negative pattern are all derived by parsing
                // the one decimal pattern string; the currency and percent blocks below do the
                // same with their own patterns.
                nfi.NumberGroupSizes = GetGrouping(NumberFormat);
                nfi.NumberDecimalDigits = GetDecimalDigits(NumberFormat);
                nfi.NumberNegativePattern = GetNumberNegativePattern(NumberFormat);
            }

            if (!string.IsNullOrEmpty(CurrencySymbol))
            {
                nfi.CurrencySymbol = CurrencySymbol;
            }

            if (!string.IsNullOrEmpty(CurrencyFormat))
            {
                nfi.CurrencyGroupSizes = GetGrouping(CurrencyFormat);
                nfi.CurrencyDecimalDigits = GetDecimalDigits(CurrencyFormat);
                nfi.CurrencyPositivePattern = GetCurrencyPositivePattern(CurrencyFormat);
                nfi.CurrencyNegativePattern = GetCurrencyNegativePattern(CurrencyFormat);
            }

            if (!string.IsNullOrEmpty(PercentFormat))
            {
                nfi.PercentGroupSizes = GetGrouping(PercentFormat);
                nfi.PercentDecimalDigits = GetDecimalDigits(PercentFormat);
                nfi.PercentPositivePattern = GetPercentPositivePattern(PercentFormat);
                nfi.PercentNegativePattern = GetPercentNegativePattern(PercentFormat);
            }

            return nfi;
        }

        public TextInfo UpdateTextInfo(TextInfo ti)
        {
            if (ti == null)
            {
                // The invariant TextInfo is read-only, so a clone is taken to get an instance
                // whose ListSeparator can be set.
                ti = (TextInfo) CultureInfo.InvariantCulture.TextInfo.Clone();
            }

            if (!string.IsNullOrEmpty(ListSeparator))
            {
                ti.ListSeparator = ListSeparator;
            }

            return ti;
        }

        /// <summary>
        /// Builds a new array: the default calendar first, then each calendar element in document
        /// order, then the entries of cals, and finally Gregorian if it is still absent. Names with
        /// no .NET mapping are skipped. Apart from the root.xml case, the result always holds at
        /// least the Gregorian calendar.
        /// </summary>
        public Calendar[] UpdateCalendars(Calendar[] cals)
        {
            Calendar[] clar = null;
            
            // Any path containing "root.xml" returns the caller's array as it is, which may be
            // null.
            if (strPath.IndexOf("root.xml")>=0) // don't generate calendars from root
            {
                return cals;
            }
            
            XmlNode node = SafeSelectSingleNode(root, "dates/calendars");
            if (node != null)
            {
                // Reads the type attribute of the default child of the calendars element. An empty
                // result maps to no calendar and is skipped.
                string calType = GetAttribute(node, "default", "type");
                Calendar cal = GetCalendarFromName(calType);

                if (cal != null)
                {
                    CheckAndInsertCalendar(ref clar, cal);
                }

                XmlNodeList calNodes = SafeSelectMultipleNodes(node, "calendar");

                if (calNodes != null)
                {
                    for (int i = 0; i < calNodes.Count; i++)
                    {
                        XmlNode calNode = calNodes.Item(i);
                        Calendar newCal = GetCalendarFromName(
                            GetAttribute(calNode, "type"));
                        if (newCal != null)
                        {
                            CheckAndInsertCalendar(ref clar, newCal);
                        }
                    }
                }
            }

            if (cals != null)
            {
                for (int i = 0; i < cals.Length; i++)
                {
                    CheckAndInsertCalendar(ref clar, cals[i]);
                }
            }

            // Always make sure Gregorian is available
            CheckAndInsertCalendar(ref clar, GetCalendarFromName("gregorian"));

            return clar;
        }

        /// <summary>
        /// Appends calAdd unless an entry with the same ToString() text is already present, growing
        /// the array by one element per insert. Because ToString() is called on both sides, calAdd
        /// and the existing entries must be non-null once the array exists. A null array becomes a
        /// one-element array.
        /// </summary>
        private void CheckAndInsertCalendar(ref Calendar[] temp, Calendar calAdd)
        {
            // Look for dupes
            
            if (temp != null)
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    if (temp[i].ToString() == calAdd.ToString())
                    {
                        return;
                    }
                }
                
                Calendar[] temp2 = new Calendar[temp.Length + 1];
                for (int i = 0; i < temp.Length; i++)
                {
                    temp2[i] = temp[i];
                }

                temp = temp2;
            }
            else
            {
                temp = new Calendar[1];
            }

            // After either branch, the last slot is the empty one, so this single assignment
            // serves both the grown array and the new one-element array.
            temp[temp.Length - 1] = calAdd;
        }

        /// <summary>
        /// The match is case-sensitive, so only the lower-case and listed capitalised spellings are
        /// recognised. Every other name, including the coptic and ethiopic types, returns null, and
        /// callers skip null results.
        /// </summary>
        private Calendar GetCalendarFromName(string strName)
        {
            switch (strName)
            {
            case "gregorian":
            case "Gregorian":
                    return new GregorianCalendar();

            case "buddhist":
            case "Buddhist":        // This is Thai Buddhist
                    return new ThaiBuddhistCalendar();

            case "chinese":
            case "Chinese":
                    return new ChineseLunisolarCalendar();

            case "coptic":
            case "Coptic":          // Not supported under .Net
                    return null;

            case "ethiopic":
            case "Ethiopic":
                    return null;

            case "hebrew":
            case "Hebrew":
                    return new HebrewCalendar();

            case "islamic":
            case "Islamic":
                    return new HijriCalendar();

            case "islamic-civil":
            case "Islamic-civil":
            case "Islamic-Civil":
                    return new UmAlQuraCalendar();

            case "japanese":
            case "Japanese":
                    return new JapaneseCalendar();

            case "persian":
            case "Persian":
                return new PersianCalendar();

            default:
                return null;
            }
        }
        
        /// <summary>
        /// Maps a Windows calendar identifier to the CLDR calendar type.
        /// </summary>
        /// <param name="cal">Windows calendar identifier</param>
        /// <returns></returns>
        private string GetCalendarNameFromNumber(int cal)
        {
            switch (cal)
            {
            case 1:  // gregorian
                return "gregorian";

            case 2:  // gregorian (US English)
                return "gregorian";

            case 3:  // japanese
                return "japanese";

            case 6:  // hijri
                return "islamic";

            case 7:  // Thai buddhist
                return "buddhist";

            case 8:  // hebrew
                return "hebrew";

            case 9: // gregorian
                return "gregorian";

            case 10: // gregorian
                return "gregorian";

            case 11: // gregorian
                return "gregorian";

            case 12: // gregorian
                return "gregorian";

            case 23: // UmAlQuraCalendar
                return "islamic-civil";

            default:
                return "don't know";
            }
        }

        /// <summary>
        /// cal must be 1 to 23, because it indexes the 23-slot cache as cal - 1. Each result is
        /// cached, including an empty string, so the document is searched at most once per number.
        /// </summary>
        internal string GetCalendarName(int cal)
        {
            if (calendarNames[cal - 1] == null)
            {
                string calendarDef = GetCalendarNameFromNumber(cal);
                // For example, cal 6 maps to "islamic" and reads the text of the types/type
                // element whose type is 'islamic'.
                calendarNames[cal - 1] = GetNodeText(
                    "localeDisplayNames/types/type[@type='" + calendarDef + "']");
            }

            return calendarNames[cal - 1];
        }

        /// <summary>
        /// Each cached property below works the same way: null means not yet read. Because
        /// GetNodeText returns an empty string rather than null, a missing element is cached as
        /// empty and is never queried again.
        /// </summary>
        string isoCurrencySymbol;
        public string IsoCurrencySymbol
        {
            get
            {
                if (isoCurrencySymbol == null)
                {
                    // Takes the type attribute of the first currency element in document order.
                    isoCurrencySymbol = GetAttribute(
                        "numbers/currencies/currency", "type");
                }

                return isoCurrencySymbol;
            }
        }

        string currencySymbol;
        public string CurrencySymbol
        {
            get
            {
                if (currencySymbol == null)
                {
                    // Reading IsoCurrencySymbol here fills that cache too. If no ISO code was
                    // found, the query uses an empty type and yields an empty symbol.
                    currencySymbol =
                        GetNodeText(
                        "numbers/currencies/currency[@type='" + IsoCurrencySymbol +
                        "']/symbol");
                }

                return currencySymbol;
            }
        }

        string currencyFormat;
        public string CurrencyFormat
        {
            get
            {
                if (currencyFormat == null)
                {
                    // Only the first pattern under the first format length is used; the same holds
                    // for the percent and decimal patterns below.
                    currencyFormat =
                        GetNodeText(
                        "numbers/currencyFormats/currencyFormatLength" +
                        "/currencyFormat/pattern");
                }

                return currencyFormat;
            }
        }

        string percentFormat;
        public string PercentFormat
        {
            get
            {
                if (percentFormat == null)
                {
                    percentFormat =
                        GetNodeText(
                        "numbers/percentFormats/percentFormatLength" +
                        "/percentFormat/pattern");
                }

                return percentFormat;
            }
        }

        string numberFormat;
        public string NumberFormat
        {
            get
            {
                if (numberFormat == null)
                {
                    numberFormat =
                        GetNodeText(
                        "numbers/decimalFormats/decimalFormatLength" +
                        "/decimalFormat/pattern");
                }

                return numberFormat;
            }
        }

        string percentSymbol;
        public string PercentSymbol
        {
            get
            {
                if (percentSymbol == null)
                {
                    percentSymbol =
                        GetNodeText("numbers/symbols/percentSymbol");
                }

                return percentSymbol;
            }
        }

        string perMille;
        public string PerMilleSymbol
        {
            get
            {
                if (perMille == null)
                {
                    perMille = GetNodeText("numbers/symbols/perMille");
                }

                return perMille;
            }
        }

        string positiveSign;
        public string PositiveSign
        {
            get
            {
                if (positiveSign == null)
                {
                    positiveSign = GetNodeText("numbers/symbols/positiveSign");
                }

                return positiveSign;
            }
        }

        string negativeSign;
        public string NegativeSign
        {
            get
            {
                if (negativeSign == null)
                {
                    negativeSign = GetNodeText("numbers/symbols/negativeSign");
                }

                return negativeSign;
            }
        }

        string infinity;
        public string Infinity
        {
            get
            {
                if (infinity == null)
                {
                    infinity = GetNodeText("numbers/symbols/infinity");
                }

                return infinity;
            }
        }

        string nan;
        public string NaN
        {
            get
            {
                if (nan == null)
                {
                    nan = GetNodeText("numbers/symbols/NaN");
                }

                return nan;
            }
        }

        string decimalChar;
        public string Decimal
        {
            get
            {
                if (decimalChar == null)
                {
                    decimalChar = GetNodeText("numbers/symbols/decimal");
                }

                return decimalChar;
            }
        }

        string groupChar;
        public string Thousands
        {
            get
            {
                if (groupChar == null)
                {
                    groupChar = GetNodeText("numbers/symbols/group");
                }

                return groupChar;
            }
        }

        string listSep;
        public string ListSeparator
        {
            get
            {
                if (listSep == null)
                {
                    listSep = GetNodeText("numbers/symbols/list");
                }

                return listSep;
            }
        }

        /// <summary>
        /// Day and month type keys as used in LDML attributes. Their order fixes which index of the
        /// .NET name arrays each value lands in.
        /// </summary>
        private readonly string[] days = new string[]
           { "sun", "mon", "tue", "wed", "thu", "fri", "sat" };

        private readonly string[] months = new string[]
           { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };

        /// <summary>
        /// Cache for GetCalendarName, indexed by calendar number minus one.
        /// </summary>
        private readonly string[] calendarNames = new string[23];

        private string[] nativeDigits;
        /// <summary>
        /// Produces ten digit strings by starting from the file's zero digit and adding one to its
        /// character code for each later digit. For example, a zero of U+0660 gives U+0660 through
        /// U+0669. If the zero is longer than one character, all ten entries repeat it. With no
        /// zero digit, the property stays null and is read from the file again on each access.
        /// </summary>
        public string[] NativeDigits
        {
            get
            {
                if (nativeDigits == null)
                {
                    string nativeZero = GetNodeText("numbers/symbols/nativeZeroDigit");
                    if (!string.IsNullOrEmpty(nativeZero))
                    {
                        nativeDigits = new string[10];
                        for (int i = 0; i < nativeDigits.Length; i++)
                        {
                            nativeDigits[i] = nativeZero;

                            // Only non-surrogate pairs as of yet
                            if (nativeZero.Length == 1)
                            {
                                nativeZero = ("" + (char) (nativeZero[0] + 1));
                            }
                        }
                    }
                }

                return nativeDigits;
            }
        }

        /// <summary>
        /// Returns NumberFormatInfo group sizes: the last group size, and the one before it if
        /// there is a second comma. For example, "#,##0.###" is cut to "#,##0", the comma at 1
        /// gives 5 - 1 - 1 = 3, and the result is {3}. "#,##,##0" gives 3, then 2 from the prefix
        /// "#,##", so the result is {3, 2}.
        /// </summary>
        private int[] GetGrouping(string format)
        {
            // let only positive value through
            int index1 = format.IndexOf(';');
            // A semicolon at position 0 is not treated as a separator, so the whole string is
            // kept.
            if (index1 > 0 && index1 < format.Length)
            {
                format = format.Substring(0, index1);
            }

            // Depends on not being passed a string like '####,##,###'
            index1 = format.IndexOf('.');
            if (index1 >= 0)
            {
                // A pattern starting with '.' has no integer part and is replaced by the default
                // "#,###".
                if (index1 > 0)
                    format = format.Substring(0, index1);
                else
                    format = "#,###";
            }
            index1 = format.LastIndexOf(',');
            // With no comma, or one only at position 0, the default "#,###" is used, which yields
            // a single group size of 3.
            if (index1 <= 0) // pattern does not contain , 
            {
                format = "#,###";
                index1 = 1;
            }

            int period1 = format.Length - index1 - 1;

            format = format.Substring(0, index1);
            int index2 = format.LastIndexOf(',');
            if (index2 <= 0)
            {
                int[] results1 = new int[1];
                results1[0] = period1;

                return results1;
            }

            int[] results2 = new int[2];
            results2[0] = period1;
            results2[1] = format.Length - index2 - 1;

            return results2;
        }

        /// <summary>
        /// Counts the '0' characters directly after the first '.' in the positive subpattern.
        /// "#,##0.00" gives 2, and "#,##0.###" gives 0 because optional '#' digits are not counted.
        /// A pattern with no '.' also gives 0.
        /// </summary>
        private int GetDecimalDigits(string format)
        {
            // let only positive value through
            int index1 = format.IndexOf(';');
            if (index1 > 0 && index1 < format.Length)
            {
                format = format.Substring(0, index1);
            }

            int count = 0;
            index1 = format.IndexOf('.');
            if (index1 < 0)
            {
                return count;
            }

            index1++;

            while (index1 < format.Length && format[index1] == '0')
            {
                index1++;
                count++;
            }

            return count;
        }

        /// <summary>
        /// Maps the negative subpattern to a NumberNegativePattern code. For example,
        /// "#,##0.###;-#,##0.###" leaves "-#,##0.###": '-' at 0 comes before '#' at 1, and the next
        /// character is not a space, so the result is 1. Without a subpattern after ';', the result
        /// is 1.
        /// </summary>
        private int GetNumberNegativePattern(string format)
        {
            int index1 = format.IndexOf(';');
            if (index1 <= 0 || index1 >= format.Length)
            {
                return 1; // CLDR does not cover this case
            }

            // Munge format so negative pattern can be determined
            if (index1 > 0 && index1 < format.Length)
            {
                format = format.Substring(index1 + 1);
            }

            if (format.IndexOf('(') >= 0)
            {
                return 0; // "(n)"
            }

            // The sign's position relative to the first '#' decides whether it is a prefix or a
            // suffix. The character after a leading sign decides between "-n" and "- n".
            index1 = format.IndexOf('-');
            if (index1 < format.IndexOf("#"))
            {
                if (format[index1 + 1] == ' ') // can't be 0 or length
                {
                    return 2; // "- n"
                }

                return 1; // "-n"
            }
        
            // Else Pattern's a non-Invariant style
            if (index1 > 0 && format[index1 - 1] == ' ') // can't be 0
            {
                return 4; // "n -"
            }

            return 3; // "n-"
        }

        /// <summary>
        /// Maps the positive subpattern to a CurrencyPositivePattern code from where '¤' sits
        /// relative to the first '#' and whether a space touches it. "¤#,##0.00" gives 0, and
        /// "#,##0.00 ¤" gives 3.
        /// </summary>
        private int GetCurrencyPositivePattern(string format)
        {
            // Isn't normalized by CLDR, sans the normalization happening 
            // within nfi
            int index1 = format.IndexOf(';');
            if (index1 > 0)
            {
                format = format.Substring(0, index1);
            }

            index1 = format.IndexOf('¤');
            if (index1 < format.IndexOf("#"))
            {
                if (format[index1 + 1] == ' ') // can't be 0 or length
                {
                    return 2; // "$ n"
                }

                return 0;     // "$n"
            }

            // Else Pattern's not Invariant style
            if (index1 > 0 && format[index1 - 1] == ' ') // can't be 0
            {
                return 3; // "n $"
            }

            return 1; // "n$" - output is already trimmed of any extra whitespace and such.
        }

        /// <summary>
        /// Maps the currency pattern to a CurrencyNegativePattern code. With no explicit negative
        /// subpattern, the code is derived from the positive placement. For example, "#,##0.00 ¤"
        /// has positive code 3, so it gives 8, "-n $".
        /// </summary>
        private int GetCurrencyNegativePattern(string format)
        {
            int index1 = format.IndexOf(';');

            if (index1 <= 0 || index1 >= format.Length)
            {
                // No negative subpattern, derive it from the positive one
                switch (GetCurrencyPositivePattern(format))
                {
                case 0: // "$n"
                    return 1; // "-$n"
                case 1: // "n$"
                    return 5; // "-n$"
                case 2: // "$ n"
                    return 9; // "-$ n"
                case 3: // "n $"
                    return 8; // "-n $"
                default:
                    return 1;
                }
            }

            // Munge format so negative pattern can be determined
            if (index1 > 0 && index1 < format.Length)
            {
                format = format.Substring(index1 + 1);
            }

            // A parenthesised subpattern picks among the four bracketed codes, using the same
            // before-or-after and space tests as the positive pattern.
            if (format.IndexOf('(') >= 0)
            {
                index1 = format.IndexOf('¤');
                if (index1 < format.IndexOf("#"))
                {
                    if (format[index1 + 1] == ' ') // can't be 0 or length
                    {
                        return 14; // "($ n)"
                    }

                    return 0;      // "($n)"
                }

                // Else Pattern's a non-Invariant style
                if (index1 > 0 && format[index1 - 1] == ' ') // can't be 0
                {
                    return 15; // "(n $)"
                }

                return 4; // "(n$)"
            }

            // Without parentheses, three positions decide the code: the symbol, the minus sign and
            // the first '#'. For example, "¤-#,##0.00" has '¤' at 0, '-' at 1 and '#' at 2; the
            // symbol comes before the sign with no space, so the result is 2, "$-n".
            index1 = format.IndexOf('¤');
            int index2;
            if (index1 < format.IndexOf("#"))
            {
                index2 = format.IndexOf('-');
                if (index2 < format.IndexOf("#"))   // valid case '$-n'
                {
                    if (format[index1 + 1] == ' ') // can't be 0 or length
                    {
                        if (index1 < index2)
                        {
                            return 12; // "$ -n"
                        }
                        return 9; // "-$ n"
                    }
                    else if (index1 < index2)
                    {
                        return 2; // "$-n"
                    }

                    return 1; // "-$n"
                }

                if (format[index1 + 1] == ' ') // can't be 0 or length
                {
                    return 11; // "$ n-"
                }
                
                return 3; // "$n-"
            }
        
            // Else Pattern's not Invariant style
            index2 = format.IndexOf('-');
            if (index2 < format.IndexOf("#"))
            {
                if (format[index1 - 1] == ' ') // can't be 0 or length
                {
                    return 8; // "-n $"
                }

                return 5;  // "-n$"
            }
        
            // Else Weirdest case
            if (format[index1 - 1] == ' ') // can't be 0 or length
            {
                if (index1 < index2)
                {
                    return 10; // "n $-"
                }

                return 13; // "n- $"
            }

            if (index1 < index2)
            {
                return 7; // "n$-"
            }

            return 6; // "n-$"
        }

        /// <summary>
        /// Maps the positive subpattern to a PercentPositivePattern code. "#,##0%" gives 1, because
        /// '%' comes after the first '#' with no space before it; "#,##0 %" gives 0, and "%#,##0"
        /// gives 2.
        /// </summary>
        private int GetPercentPositivePattern(string format)
        {
            // let only positive value through
            int index1 = format.IndexOf(';');
            if (index1 > 0)
            {
                format = format.Substring(0, index1);
            }

            index1 = format.IndexOf('%');
            if (index1 < format.IndexOf("#"))
            {
                if (format[index1 + 1] == ' ') // can't be 0 or length
                {
                    return 3; // "% n"
                }

                return 2;    // "%n"
            }

            // Else Pattern's not Invariant style
            if (index1 > 0 && format[index1 - 1] == ' ') // can't be 0
            {
                return 0; // "n %"
            }

            return 1; // "n%" - output is already trimmed of any extra whitespace and such.
        }

        /// <summary>
        /// Maps the percent pattern to a PercentNegativePattern code. With no negative subpattern,
        /// the code follows from the positive code: 0, 1 and 2 map to themselves and 3 maps to 7.
        /// Otherwise, the placement of '%', '-' and the first '#' picks the code, in the same way
        /// as for currency.
        /// </summary>
        private int GetPercentNegativePattern(string format)
        {
            int index1 = format.IndexOf(';');

            // No negative subpattern, derive it from the positive one
            if (index1 <= 0 || index1 >= format.Length)
            {
                switch (GetPercentPositivePattern(format))
                {
                case 0: // "n %"
                    return 0; // "-n %"
                case 1: // "n%"
                    return 1; // "-n%"
                case 2: // "%n"
                    return 2; // "-%n"
                case 3: // "% n"
                    return 7; // "-% n"
                default:
                    return 0;
                }
            }

            // Munge format so negative pattern can be determined
            if (index1 > 0 && index1 < format.Length)
            {
                format = format.Substring(index1 + 1);
            }

            index1 = format.IndexOf('%');
            int index2;
            if (index1 < format.IndexOf("#"))
            {
                index2 = format.IndexOf('-');
                if (index2 < format.IndexOf("#"))
                {
                    if (format[index1 + 1] == ' ') // can't be 0 or length
                    {
                        if (index1 < index2)
                        {
                            return 10; // "% -n"
                        }
                        return 7; // "-% n"
                    }

                    if (index1 < index2)
                    {
                        return 3; // "%-n"
                    }

                    return 2; // "-%n"
                }

                if (format[index1 + 1] == ' ') // can't be 0 or length
                {
                    return 9; // "% n-"
                }
                
                return 4; // "%n-"
            }
        
            // Else Pattern's not Invariant style
            index2 = format.IndexOf('-');
            if (index2 < format.IndexOf("#"))
            {
                if (format[index1 - 1] == ' ') // can't be 0 or length
                {
                    return 0; // "-n %"
                }

                return 1;  // "-n%"
            }
        
            // Else Weirdest case
            if (format[index1 - 1] == ' ') // can't be 0 or length
            {
                if (index1 < index2)
                {
                    return 8; // "n %-"
                }

                return 11; // "n- %"
            }

            if (index1 < index2)
            {
                return 6; // "n%-"
            }

            return 5; // "n-%"
        }

        private string GetNodeText(string xpath)
        {
            return GetNodeText(root, xpath);
        }

        /// <summary>
        /// Returns the inner text of the first node matching xpath under node. Any exception,
        /// including the one raised when no node matches and text is null or when the XPath cannot
        /// be parsed, yields an empty string. Text longer than 78 characters is logged to the
        /// console with the file path and XPath, then cut to its first 78 characters.
        /// </summary>
        private string GetNodeText(XmlNode node, string xpath)
        {
            try
            {
                XmlNode text = node.SelectSingleNode(xpath);
                string name = text.InnerText;
                if (name.Length > 78)
                {
                    Console.WriteLine(strPath);
                    Console.WriteLine(xpath);
                    Console.WriteLine("TOO LONG: " + name);
                    name = name.Substring(0, 78);
                }

                return name;
            }
            catch
            {
                // return empty
            }

            return string.Empty;
        }

        private string GetAttribute(string xpath, string type)
        {
            return GetAttribute(root, xpath, type);
        }

        /// <summary>
        /// Selects the first node matching xpath and returns its named attribute, with the same
        /// 78-character cut and console report as GetNodeText. A missing node or attribute gives an
        /// empty string.
        /// </summary>
        private string GetAttribute(XmlNode node, string xpath, string type)
        {
            try
            {
                XmlNode text = node.SelectSingleNode(xpath);
                string name = GetAttribute(text, type);
                if (name.Length > 78)
                {
                    Console.WriteLine(strPath);
                    Console.WriteLine(xpath);
                    Console.WriteLine("TOO LONG: " + name);
                    name = name.Substring(0, 78);
                }

                return name;
            }
            catch
            {
                // return empty
            }

            return string.Empty;
        }

        private string GetAttribute(XmlNode node, string type)
        {
            try
            {
                // A missing attribute or a null node throws inside this expression; the catch
                // turns that into an empty string.
                return node.Attributes.GetNamedItem(type).InnerText;
            }
            catch
            {
                // return empty
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null both when nothing matches and when the XPath throws, so callers only need
        /// to check for null.
        /// </summary>
        private static XmlNode SafeSelectSingleNode(XmlNode node, string xpath)
        {
            try
            {
                return node.SelectSingleNode(xpath);
            }
            catch
            {
                // return empty
            }

            return null;
        }

        private static XmlNodeList SafeSelectMultipleNodes(XmlNode node, string xpath)
        {
            try
            {
                // Returns null when the XPath throws; otherwise the matched list, which may be
                // empty.
                return node.SelectNodes(xpath);
            }
            catch
            {
                // return empty
            }

            return null;
        }
    }
}
