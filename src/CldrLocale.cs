/*
 * Turns one locale XML file into a custom culture. The constructor derives a hyphenated name from
 * the file name, splits it into subtags and finds the closest installed CultureInfo and
 * RegionInfo. Register seeds a CultureAndRegionInfoBuilder from those, layers data from root and
 * then from each longer prefix of the name, and fills in names through public setters and private
 * fields. It then registers the result. Display names are looked up lazily and cached, falling
 * back through the Parent chain and then to English data; every locale lookup goes through the
 * shared CldrLocaleList.LocaleList.
 */
using System;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Reflection;

using System.Globalization;

namespace customcldr
{
	internal class CldrLocale
	{
		/// <summary>
		/// Full path of the locale's XML file; it is read only when the LdmlData property is first
		/// accessed.
		/// </summary>
		string strFilePath;
		/// <summary>
		/// The .xml suffix is removed and underscores become hyphens, so sr_Latn_CS.xml gives
		/// sr-Latn-CS; this is both the key for CldrLocaleList.GetLocale and the culture name.
		/// </summary>
		public string strLocaleName;
		/// <summary>
		/// Filled by ParseName. strLanguage is always set; sublanguage, script and region stay null
		/// when absent, while strVariant is always assigned and is empty when there is none.
		/// </summary>
		public string strLanguage;
		public string strSublanguage;
		public string strScript;
		public string strRegion;
		public string strVariant;

		/// <summary>
		/// Name caches, where null means not computed yet.
		/// </summary>
		string strLocalizedDisplayName;
		string strEnglishDisplayName;
		string strNativeDisplayName;
		/// <summary>
		/// Created anew by each Register call; InitCarib, LoadDataFrom, FinishCarib and the
		/// currency name getters all read it, so they only work after Register has built it.
		/// </summary>
		CultureAndRegionInfoBuilder carib = null;

		/// <summary>
		/// Closest installed culture and region, set by FindBaseCultureAndRegion; both are non-null
		/// once it returns.
		/// </summary>
		CultureInfo culture;
		RegionInfo region;

		LdmlData ldmlData;

		/// <summary>
		/// IsSystemLocale makes Register build a replacement and keeps TextInfo and the Windows
		/// three-letter names from being overwritten; IsNeutralLocale skips all region, date,
		/// number, calendar and currency data.
		/// </summary>
		public bool IsSystemLocale = false;
		public bool IsInstalledLocale = false;
		public bool IsNeutralLocale = false;

		/// <summary>
		/// Set only for the file named root, which Parent puts at the top of every chain.
		/// </summary>
		public bool IsRoot = false;

		static RegionInfo InvariantRegion = new RegionInfo("en-US");

		string strLocalizedLanguageName;
		string strLocalizedRegionName;
		string strLocalizedScriptName;
		string strLocalizedVariantName;

		/// <summary>
		/// Cached ToString result.
		/// </summary>
		string toStringName;

		string strEnglishLanguageName;
		string strEnglishRegionName;
		string strEnglishScriptName;
		string strEnglishVariantName;
		string strEnglishCurrencyName;

		string strNativeLanguageName;
		string strNativeRegionName;
		string strNativeScriptName;
		string strNativeVariantName;
		string strNativeCurrencyName;


		/// <summary>
		/// Parent name and the locale looked up for it, both filled lazily by Parent.
		/// </summary>
		string strParent;
		CldrLocale parent;


		internal CldrLocale(string strFullPath, string strFileName)
		{
			strFilePath = strFullPath;
			strLocaleName = strFileName.Replace(".xml", "");
			strLocaleName = strLocaleName.Replace("_", "-");

			if (strLocaleName == "root")
			{
				IsRoot = true;
			}

			// ParseName has to run first because FindBaseCultureAndRegion reads strRegion.
			ParseName();
			FindBaseCultureAndRegion();

		}

		/// <summary>
		/// Sets the neutral, installed and system flags and guarantees that culture and region are
		/// non-null by trimming trailing subtags until the framework accepts a name.
		/// </summary>
		internal void FindBaseCultureAndRegion()
		{
			culture = null;
			region = null;

			// Without a region subtag the locale starts as neutral; an installed culture's own
			// neutral flag overrides this below.
			if (strRegion == null || strRegion == "")
			{
				IsNeutralLocale = true;
			}
			else
			{
				IsNeutralLocale = false;
			}



			try
			{
				// GetCultureInfo throws an ArgumentException for unknown names, which the catch
				// below absorbs, so the flags in this block are only assigned when the full name
				// is installed.
				culture = CultureInfo.GetCultureInfo(strLocaleName);
				IsInstalledLocale = true;

				// A culture that is installed but not user-custom, or that replaces a built-in one,
				// counts as a system locale. Register then builds a replacement for it instead of a
				// new culture.
				if ((culture.CultureTypes & CultureTypes.UserCustomCulture ) == 0 || (culture.CultureTypes & CultureTypes.ReplacementCultures) != 0) 
				{
					IsSystemLocale = true;
				}
				else
				{
					IsSystemLocale = false;
				}

				if ((culture.CultureTypes & CultureTypes.NeutralCultures) == CultureTypes.NeutralCultures)
				{
					IsNeutralLocale = true;
				}
				else
				{
					IsNeutralLocale = false;
				}


				// RegionInfo rejects neutral names such as a bare language, so for those region
				// stays null while culture remains set.
				region = new RegionInfo(strLocaleName);
			}
			catch (ArgumentException) {}


			// Falls back to the region subtag alone, e.g. "CS" from "sr-Latn-CS".
			if (region == null && strRegion != null && strRegion != "")
			{
				try
				{
					region = new RegionInfo(strRegion);
				}
				catch (ArgumentException) {}

			}



			// Drops one trailing subtag per pass, so the full name, already rejected above, is not
			// retried. The last try is the empty name, the invariant culture, which ends the loop.
			// Example: "xx-YY-zz" tries "xx-YY", then "xx", then "".
			string strTryCultureName = strLocaleName;
			while (culture == null)
			{
				try
				{
					int i = strTryCultureName.LastIndexOf('-');
					if (i > 0) 
					{
						strTryCultureName = strTryCultureName.Substring(0, i);
					}
					else
					{
						strTryCultureName = "";
					}

					culture = new CultureInfo(strTryCultureName);
				} 
				catch (ArgumentException) {}
			}

			strTryCultureName = strLocaleName;
			// Same trimming for the region, but the final fallback is "en-US" instead of an empty
			// name; a single-subtag name goes straight to "en-US".
			while (region == null)
			{
				try
				{
					int i = strTryCultureName.LastIndexOf('-');
					if (i > 0)
					{
						strTryCultureName = strTryCultureName.Substring(0, i);
					}
					else
					{
						strTryCultureName = "en-US";
					}
					region = new RegionInfo(strTryCultureName);


				}
				catch (ArgumentException) { }
			}

		}

		/// <summary>
		/// Parses the XML file on first access and keeps the result for later calls.
		/// </summary>
		public LdmlData LdmlData
		{
			get
			{
				if (ldmlData == null)
				{
					ldmlData = new LdmlData(strFilePath);
				}

				return ldmlData;
			}
		}


		/// <summary>
		/// Order matters: base culture data first, then file data from general to specific so the
		/// most specific file wins, then names, then registration.
		/// </summary>
		internal void Register()
		{
			Console.WriteLine("Registering " + this.ToString());

			// Recomputed here because the flags decide the builder's modifiers below.
			FindBaseCultureAndRegion();

			CultureAndRegionModifiers cim = CultureAndRegionModifiers.None;
			if (IsSystemLocale) 
			{
				cim = CultureAndRegionModifiers.Replacement;
			}

			if (IsNeutralLocale) 
			{
				cim |= CultureAndRegionModifiers.Neutral;
			}

			carib = new CultureAndRegionInfoBuilder(strLocaleName, cim);
			InitCarib();

			// GetLocale returns null for a name not in the list, so root and every prefix of the
			// name need their own entry.
			LoadDataFrom("root");
			int i = 0;
			// Example "sr-Latn-CS": i becomes 2, 7, then 10 (the length), loading "sr", "sr-Latn"
			// and "sr-Latn-CS" in that order.
			while (i < this.strLocaleName.Length) 
			{
				i = strLocaleName.IndexOf('-', i + 1);
				if (i < 0) 
				{
					i = strLocaleName.Length;
				}
				LoadDataFrom(strLocaleName.Substring(0, i));
			}


			FinishCarib();
			RegisterCarib();
		}

		/// <summary>
		/// Splits the name in order into language, optional three-letter sublanguage, optional
		/// four-letter script, optional region, then variant. An optional part is taken only when
		/// the current subtag fits its shape; otherwise that subtag is tested against the next
		/// part. Anything after the variant subtag is dropped.
		/// </summary>
		void ParseName()
		{
			string strTempLocaleName = strLocaleName;

			int i = strTempLocaleName.IndexOf('-');
			if (i > 0)
			{
				strLanguage = strTempLocaleName.Substring(0, i);
				strTempLocaleName = strTempLocaleName.Substring(i + 1);

			}
			else
			{
				strLanguage = strTempLocaleName;
				strTempLocaleName = "";
			}



			string strWorking;
			
			i = strTempLocaleName.IndexOf('-');
			if (i > 0)
			{
				strWorking = strTempLocaleName.Substring(0, i);
				strTempLocaleName = strTempLocaleName.Substring(i + 1);

			}
			else
			{
				strWorking = strTempLocaleName;
				strTempLocaleName = "";
			}

			// A three-character subtag is a sublanguage only when it starts with a letter; "419"
			// in "es-419" fails this and is taken as a region below.
			if (strWorking.Length == 3 && Char.IsLetter(strWorking[0]))
			{
				strSublanguage = strWorking;

				i = strTempLocaleName.IndexOf('-');
				if (i > 0)
				{
					strWorking = strTempLocaleName.Substring(0, i);
					strTempLocaleName = strTempLocaleName.Substring(i + 1);

				}
				else
				{
					strWorking = strTempLocaleName;
					strTempLocaleName = "";
				}
			}




			if (strWorking.Length == 4 && Char.IsLetter(strWorking[0]))
			{
				strScript = strWorking;
		
				i = strTempLocaleName.IndexOf('-');
				if (i > 0)
				{
					strWorking = strTempLocaleName.Substring(0, i);
					strTempLocaleName = strTempLocaleName.Substring(i + 1);

				}
				else
				{
					strWorking = strTempLocaleName;
					strTempLocaleName = "";
				}

			}


			// A region is two characters starting with a letter or three starting with a digit.
			// Example "sr-Latn-CS": script "Latn", region "CS", variant "".
			if ((strWorking.Length == 2 && Char.IsLetter(strWorking[0]))
				|| (strWorking.Length == 3 && Char.IsDigit(strWorking[0])))
			{
				strRegion = strWorking;

				i = strTempLocaleName.IndexOf('-');
				if (i > 0)
				{
					strWorking = strTempLocaleName.Substring(0, i);
					strTempLocaleName = strTempLocaleName.Substring(i + 1);

				}
				else
				{
					strWorking = strTempLocaleName;
					strTempLocaleName = "";
				}

			}

			// Whatever subtag is left at this point, possibly empty, becomes the variant.
			strVariant = strWorking;

		}

		/// <summary>
		/// Region data is loaded only for specific locales, since a neutral build carries none.
		/// </summary>
		internal void InitCarib()
		{
			carib.LoadDataFromCultureInfo(culture);

			if (!IsNeutralLocale)
			{
				carib.LoadDataFromRegionInfo(region);
			}
		}

		/// <summary>
		/// Looks up the named locale in the shared list and merges its data into the builder.
		/// </summary>
		internal void LoadDataFrom(string strLanguage)
		{
			Console.WriteLine("Loading " + strLanguage);
			CldrLocale cldrLanguage = CldrLocaleList.LocaleList.GetLocale(strLanguage);

			LoadDataFrom(cldrLanguage.LdmlData);
		}

		/// <summary>
		/// Each Update call receives the builder's current value and returns the merged one, so
		/// each call layers on top of the earlier ones.
		/// </summary>
		internal void LoadDataFrom(LdmlData data)
		{
			if (!IsNeutralLocale)
			{
				carib.GregorianDateTimeFormat = data.UpdateGregorian(carib.GregorianDateTimeFormat);

				carib.NumberFormat = data.UpdateNumberFormats(carib.NumberFormat);

				// A null result leaves the existing calendar list in place.
				Calendar[] acals = data.UpdateCalendars(carib.AvailableCalendars);
				if (acals != null)
				{
					carib.AvailableCalendars = acals;
				}
			}

			if (!IsSystemLocale)
			{
				carib.TextInfo = data.UpdateTextInfo(carib.TextInfo);
			}


			if (!IsNeutralLocale)
			{
				// IsMetric is a bit of a hack
				if (strRegion == "US")
				{
					// The value depends only on the region subtag, not on file data, so every
					// layer assigns the same value.
					carib.IsMetric = false;
				}
				else
				{
					carib.IsMetric = true;
				}


			}


			// An empty or missing currency code keeps the one from the base region or an earlier
			// layer.
			if (!IsNeutralLocale && data.IsoCurrencySymbol != null && data.IsoCurrencySymbol != "")
			{
				carib.ISOCurrencySymbol = data.IsoCurrencySymbol;
			}


		}

		/// <summary>
		/// Runs after all data layers are merged. The currency names read carib.ISOCurrencySymbol,
		/// so they rely on LoadDataFrom having set it.
		/// </summary>
		internal void FinishCarib()
		{
			// Currently only *NativeName properties are not localizable

			SetCaribPrivateField("m_calendarNames", this.NativeCalendarNames());

			// Region names are set only for specific locales and only when non-empty, so otherwise
			// the base region's names stay.
			if (!IsNeutralLocale)
			{
				if (this.EnglishRegionName != null && this.EnglishRegionName != "")
				{
					carib.RegionEnglishName = this.EnglishRegionName;
				}

				if (this.NativeRegionName != null && this.NativeRegionName != "")
				{
					carib.RegionNativeName = this.NativeRegionName;
				}
				// A mismatch is only reported on the console; registration still goes on.
				if( strRegion != null && strRegion != "" && carib.RegionName != strRegion)
				{
					Console.WriteLine("Unexpected difference in region names:\ncarib.RegionName {0}\nthis.strRegion {1}", carib.RegionName, strRegion); 	
				}

			}

			// The language names are written straight into the builder's private fields rather
			// than through a setter.
			if (this.EnglishLanguageName != null && this.EnglishLanguageName != "")
			{
				SetCaribPrivateField("m_englishLanguage", this.EnglishLanguageName);
			}


			if (this.NativeLanguageName != null && this.NativeLanguageName != "")
			{
				SetCaribPrivateField("m_nativeLanguage", this.NativeLanguageName);
			}


			if (this.EnglishDisplayName != null && this.EnglishDisplayName != "")
			{
				carib.CultureEnglishName = this.EnglishDisplayName;
			}
			
			if (this.NativeDisplayName != null && this.NativeDisplayName != "")
			{
				carib.CultureNativeName = this.NativeDisplayName;
			}
			

			if (!this.IsNeutralLocale)
			{
				if (this.EnglishCurrencyName != null && this.EnglishCurrencyName != "")
				{
					carib.CurrencyEnglishName = this.EnglishCurrencyName;
				}
			
				if (this.NativeCurrencyName != null && this.NativeCurrencyName != "")
				{
					carib.CurrencyNativeName = this.NativeCurrencyName;
				}
			}

			// The parsed subtags are written as the ISO names. A two-letter language or region
			// known to the installed culture or region takes its three-letter names from there;
			// otherwise the subtag stands as it is. The Windows three-letter names are set only
			// for non-replacement cultures.
			carib.TwoLetterISOLanguageName = strLanguage;

			if (strSublanguage == null || strSublanguage == "")
			{
				// Example: language "en" with base culture "en" takes "eng" from it, and the
				// Windows name becomes "ENG"; an unmatched language "xx" uses "xx" itself.
				string strThreeLetterLanguage = culture.TwoLetterISOLanguageName == strLanguage ? culture.ThreeLetterISOLanguageName : strLanguage;
				carib.ThreeLetterISOLanguageName = strThreeLetterLanguage;

				if (!IsSystemLocale)
				{
					carib.ThreeLetterWindowsLanguageName = strThreeLetterLanguage.ToUpper();
				}
			}
			else 
			{
				// A sublanguage "abc" in "xx-abc" is used as is, upper-cased to "ABC" for the
				// Windows name.
				carib.ThreeLetterISOLanguageName = strSublanguage;

				if (!IsSystemLocale)
				{
					carib.ThreeLetterWindowsLanguageName = strSublanguage.ToUpper();
				}

			}

			if (!IsNeutralLocale && strRegion != null && strRegion != "")
			{
				// True only when the base region really is this subtag rather than a fallback such
				// as en-US.
				bool bKnownRegion = region.TwoLetterISORegionName == strRegion;
				carib.TwoLetterISORegionName = strRegion;
				carib.ThreeLetterISORegionName = bKnownRegion ? region.ThreeLetterISORegionName : strRegion;
				
				if (!IsSystemLocale)
				{
					carib.ThreeLetterWindowsRegionName = bKnownRegion ? region.ThreeLetterWindowsRegionName : strRegion;
				}

			}

			// Parent

			CultureInfo cultureParent = null;
			// Trims subtags until an installed culture accepts the name, ending at the invariant
			// culture at worst; this builder parent is separate from the Parent property used for
			// name lookups.
			string strParentName = this.strLocaleName;
			while (cultureParent == null)
			{
				try
				{
					int i = strParentName.LastIndexOf('-');
					if (i > 0)
					{
						strParentName = strParentName.Substring(0, i);
					}
					else
					{
						strParentName = "";
					}

					cultureParent = new CultureInfo(strParentName);
				}
				catch (ArgumentException) { }
			}

			carib.Parent = cultureParent;


			// Scripts
			string strScripts = VistaNative.GetStringScripts(carib.CultureNativeName);
			// The scripts are taken from the native display name's characters; a list containing
			// Hebr or Arab makes the culture right-to-left below.
			SetCaribPrivateField("m_scripts", strScripts);

			// Console fallback, we default to en-US
			carib.ConsoleFallbackUICulture = new CultureInfo("en-US");

			// Right to left
			carib.IsRightToLeft = strScripts.IndexOf("Hebr") >= 0 || strScripts.IndexOf("Arab") >= 0;

		}

		/// <summary>
		/// The builder type is cached statically and reused for every instance.
		/// </summary>
		static Type tCarib = null;

		/// <summary>
		/// Use reflection to set one of the internal fields in carib that isn't accessible from .NET code
		/// </summary>
		/// <param name="strFieldName"></param>
		/// <param name="oValue"></param>
		void SetCaribPrivateField(string strFieldName, object oValue)
		{
			if (tCarib == null)
			{
				tCarib = carib.GetType();
			}

			// The field name must exist on the builder's runtime type; otherwise GetField returns
			// null and SetValue cannot run.
			FieldInfo fieldInfo = tCarib.GetField(strFieldName, BindingFlags.NonPublic | BindingFlags.Instance);
			fieldInfo.SetValue(carib, oValue);

		}

		/// <summary>
		/// Any exception from Unregister is swallowed, so a name that was never registered does not
		/// stop the new registration.
		/// </summary>
		internal void RegisterCarib()
		{
			try
			{
				// Currently we need to unregister it, if it exists
				CultureAndRegionInfoBuilder.Unregister(this.strLocaleName);
			}
			catch {}

			carib.Register();
		}


		/// <summary>
		/// Uses the installed culture's DisplayName only when it matches this exact name; otherwise
		/// it composes "Language, Variant (Script, Region)" from the display locale's names.
		/// Example: language L, script S and region R give "L (S, R)"; a region alone gives "L
		/// (R)".
		/// </summary>
		string LocalizedDisplayName
		{
			get
			{
				if (strLocalizedDisplayName == null)
				{
					if (culture != null && culture.Name == strLocaleName)
					{
						strLocalizedDisplayName = culture.DisplayName;
					}
					else
					{
						if (strLocalizedDisplayName == null || strLocalizedDisplayName == "")
						{
							strLocalizedDisplayName = LocalizedLanguageName;

							if (!string.IsNullOrEmpty(strVariant))
							{
								strLocalizedDisplayName += ", " + LocalizedVariantName;
							}

							if (!string.IsNullOrEmpty(strRegion) || !string.IsNullOrEmpty(strScript))
							{
								strLocalizedDisplayName += " (";

								if (!string.IsNullOrEmpty(strScript))
								{
									strLocalizedDisplayName += LocalizedScriptName;
									if (!string.IsNullOrEmpty(strRegion))
									{
										strLocalizedDisplayName += ", ";
									}
								}

								if (!string.IsNullOrEmpty(strRegion))
								{
									strLocalizedDisplayName += LocalizedRegionName;
								}
								strLocalizedDisplayName += ")";
							}
						}
					}
				}

				return strLocalizedDisplayName;
			}

		}

		/// <summary>
		/// Localized names come from the display locale chosen in CldrLocaleList; a null lookup is
		/// not cached and is repeated on the next call.
		/// </summary>
		string LocalizedLanguageName
		{
			get
			{
				if (strLocalizedLanguageName == null)
				{
					strLocalizedLanguageName = CldrLocaleList.LocaleList.Localized.LdmlData.GetLanguageDisplayName(strLanguage);
				}

				return strLocalizedLanguageName;
			}
		}

		string LocalizedRegionName
		{
			get
			{
				if (strLocalizedRegionName == null)
				{
					strLocalizedRegionName = CldrLocaleList.LocaleList.Localized.LdmlData.GetRegionDisplayName(strRegion);
				}

				return strLocalizedRegionName;
			}
		}

		string LocalizedScriptName
		{
			get
			{
				if (strLocalizedScriptName == null)
				{
					strLocalizedScriptName = CldrLocaleList.LocaleList.Localized.LdmlData.GetScriptDisplayName(strScript);
				}

				return strLocalizedScriptName;
			}
		}

		string LocalizedVariantName
		{
			get
			{
				if (strLocalizedVariantName == null)
				{
					strLocalizedVariantName = CldrLocaleList.LocaleList.Localized.LdmlData.GetVariantDisplayName(strVariant);
				}

				return strLocalizedVariantName;
			}
		}

		/// <summary>
		/// A name under 8 characters gets two tabs and a longer one gets one, so the display names
		/// line up. The string is built once and then cached.
		/// </summary>
		public override string ToString()
		{
			if (toStringName == null)
			{
				toStringName = strLocaleName;

				if (toStringName.Length < 8)
				{
					toStringName += "\t";
				}

				toStringName += "\t" + LocalizedDisplayName;


			}

			return toStringName;
		}

		/// <summary>
		/// Prefers the explicit English display name in this locale's own file; only when that is
		/// missing does it build one from English parts in the same shape as LocalizedDisplayName.
		/// </summary>
		string EnglishDisplayName
		{
			get
			{
				if (strEnglishDisplayName == null)
				{
					strEnglishDisplayName = this.LdmlData.GetMicrosoftEnglishDisplayName();

					if (strEnglishDisplayName == null || strEnglishDisplayName == "")
					{
						// OK, no data. Kind of lame, but the first use of this is the "root" of the culture, so we
						// can't do the proper algorithm at this level, so just do something that will come out right?

						strEnglishDisplayName = EnglishLanguageName;

						if (!string.IsNullOrEmpty(strVariant))
						{
							strEnglishDisplayName += ", " + EnglishVariantName;
						}

						if (!string.IsNullOrEmpty(strRegion) || !string.IsNullOrEmpty(strScript))
						{
							strEnglishDisplayName += " (";

							if (!string.IsNullOrEmpty(strScript))
							{
								strEnglishDisplayName += EnglishScriptName;
								if (!string.IsNullOrEmpty(strRegion))
								{
									strEnglishDisplayName += ", ";
								}
							}

							if (!string.IsNullOrEmpty(strRegion))
							{
								strEnglishDisplayName += EnglishRegionName;
							}
							strEnglishDisplayName += ")";
						}

					}
				}

				return strEnglishDisplayName;
			}
		}

		/// <summary>
		/// English names come from the "en" locale's data. The sublanguage's name is preferred, and
		/// the base language is used when the sublanguage has none.
		/// </summary>
		string EnglishLanguageName
		{
			get
			{
				if (strEnglishLanguageName == null)
				{
					if (strSublanguage != null && strSublanguage != "")
					{
						strEnglishLanguageName = CldrLocaleList.English.LdmlData.GetLanguageDisplayName(strSublanguage);
					}

					if (strEnglishLanguageName == null || strEnglishLanguageName == "")
					{
						strEnglishLanguageName = CldrLocaleList.English.LdmlData.GetLanguageDisplayName(strLanguage);
					}
				}

				return strEnglishLanguageName;
			}
		}

		string EnglishRegionName
		{
			get
			{
				if (strEnglishRegionName == null)
				{
					strEnglishRegionName = CldrLocaleList.English.LdmlData.GetRegionDisplayName(strRegion);
				}

				return strEnglishRegionName;
			}
		}

		string EnglishScriptName
		{
			get
			{
				if (strEnglishScriptName == null)
				{
					strEnglishScriptName = CldrLocaleList.English.LdmlData.GetScriptDisplayName(strScript);
				}

				return strEnglishScriptName;
			}
		}

		string EnglishVariantName
		{
			get
			{
				if (strEnglishVariantName == null)
				{
					strEnglishVariantName = CldrLocaleList.English.LdmlData.GetVariantDisplayName(strVariant);
				}

				return strEnglishVariantName;
			}
		}

		string EnglishCurrencyName
		{
			get
			{
				if (strEnglishCurrencyName == null)
				{
					strEnglishCurrencyName = CldrLocaleList.English.LdmlData.GetCurrencyDisplayName(carib.ISOCurrencySymbol);
				}

				return strEnglishCurrencyName;
			}
		}

		/// <summary>
		/// Same approach as EnglishDisplayName, using this file's native display name and the
		/// native parts.
		/// </summary>
		string NativeDisplayName
		{
			get
			{
				if (strNativeDisplayName == null)
				{
					strNativeDisplayName = this.LdmlData.GetMicrosoftNativeDisplayName();

					if (strNativeDisplayName == null || strNativeDisplayName == "")
					{
						// OK, no data. Kind of lame, but the first use of this is the "root" of the culture, so we
						// can't do the proper algorithm at this level, so just do something that will come out right?

						strNativeDisplayName = NativeLanguageName;

						if (!string.IsNullOrEmpty(strVariant))
						{
							strNativeDisplayName += ", " + NativeVariantName;
						}

						if (!string.IsNullOrEmpty(strRegion) || !string.IsNullOrEmpty(strScript))
						{
							strNativeDisplayName += " (";

							if (!string.IsNullOrEmpty(strScript))
							{
								strNativeDisplayName += NativeScriptName;
								if (!string.IsNullOrEmpty(strRegion))
								{
									strNativeDisplayName += ", ";
								}
							}

							if (!string.IsNullOrEmpty(strRegion))
							{
								strNativeDisplayName += NativeRegionName;
							}
							strNativeDisplayName += ")";
						}

					}
				}

				return strNativeDisplayName;
			}
		}


		/// <summary>
		/// Searches this locale and then each Parent up to root, first for the sublanguage and then
		/// for the base language, stopping at the first non-empty name. Only a null result falls
		/// back to English; an empty string from the last lookup is kept.
		/// </summary>
		string NativeLanguageName
		{
			get
			{
				if (strNativeLanguageName == null)
				{
					CldrLocale cldrSearch = this;
					if (strSublanguage != null && strSublanguage != "")
					{
						while ((strNativeLanguageName == null || strNativeLanguageName == "") && cldrSearch != null)
						{
							strNativeLanguageName = cldrSearch.LdmlData.GetLanguageDisplayName(strSublanguage);
							cldrSearch = cldrSearch.Parent;
						}
					}

					cldrSearch = this;
					while ((strNativeLanguageName == null || strNativeLanguageName == "") && cldrSearch != null)
					{
						strNativeLanguageName = cldrSearch.LdmlData.GetLanguageDisplayName(strLanguage);
						cldrSearch = cldrSearch.Parent;
					}

					if (strNativeLanguageName == null)
					{
						strNativeLanguageName = EnglishLanguageName;
					}

				}

				return strNativeLanguageName;
			}
		}

		/// <summary>
		/// Same parent walk for the region subtag, with the English name as a fallback only on
		/// null.
		/// </summary>
		string NativeRegionName
		{
			get
			{
				if (strNativeRegionName == null)
				{
					CldrLocale cldrLocale = this;

					while ((strNativeRegionName == null || strNativeRegionName == string.Empty) && cldrLocale != null)
					{
						strNativeRegionName = cldrLocale.LdmlData.GetRegionDisplayName(strRegion);
						cldrLocale = cldrLocale.Parent;
					}

					if (strNativeRegionName == null)
					{
						strNativeRegionName = EnglishRegionName;
					}
				}

				return strNativeRegionName;
			}
		}

		/// <summary>
		/// Same parent walk for the script subtag.
		/// </summary>
		string NativeScriptName
		{
			get
			{
				if (strNativeScriptName == null)
				{
					CldrLocale cldrLocale = this;

					while ((strNativeScriptName == null || strNativeScriptName == string.Empty) && cldrLocale != null)
					{
						strNativeScriptName = cldrLocale.LdmlData.GetScriptDisplayName(strScript);
						cldrLocale = cldrLocale.Parent;
					}

					if (strNativeScriptName == null)
					{
						strNativeScriptName = EnglishScriptName;
					}
				}

				return strNativeScriptName;
			}
		}

		/// <summary>
		/// Same parent walk for the variant subtag.
		/// </summary>
		string NativeVariantName
		{
			get
			{
				if (strNativeVariantName == null)
				{
					CldrLocale cldrLocale = this;

					while ((strNativeVariantName == null || strNativeVariantName == string.Empty) && cldrLocale != null)
					{
						strNativeVariantName = cldrLocale.LdmlData.GetVariantDisplayName(strVariant);
						cldrLocale = cldrLocale.Parent;
					}

					if (strNativeVariantName == null)
					{
						strNativeVariantName = EnglishVariantName;
					}
				}

				return strNativeVariantName;
			}
		}

		/// <summary>
		/// Uses the builder's current currency code, so it only works after Register has created
		/// carib and merged the data.
		/// </summary>
		string NativeCurrencyName
		{
			get
			{
				if (strNativeCurrencyName == null)
				{
					CldrLocale cldrLocale = this;

					while ((strNativeCurrencyName == null || strNativeCurrencyName == string.Empty) && cldrLocale != null)
					{
						strNativeCurrencyName = cldrLocale.LdmlData.GetCurrencyDisplayName(carib.ISOCurrencySymbol);
						cldrLocale = cldrLocale.Parent;
					}

					if (strNativeCurrencyName == null)
					{
						strNativeCurrencyName = EnglishCurrencyName;
					}
				}

				return strNativeCurrencyName;
			}
		}



		/// <summary>
		/// Drops the last subtag to get the parent name; a single-subtag name has parent root, and
		/// root has none. Example: "sr-Latn-CS" leads to "sr-Latn", "sr", "root", then null. A
		/// parent name missing from the list gives null and ends a walk early, and root's null is
		/// recomputed on each access.
		/// </summary>
		CldrLocale Parent
		{
			get
			{
				if (parent == null)
				{
					int iLastDash = strLocaleName.LastIndexOf("-");
					if (iLastDash == -1)
					{
						if (strLocaleName != "root")
						{
							strParent = "root";
						}
						else
						{
							strParent = string.Empty;
						}
					}
					else
					{
						strParent = strLocaleName.Substring(0, iLastDash);
					}

					if (strParent == string.Empty)
					{
						return null;
					}

					parent = CldrLocaleList.LocaleList.GetLocale(strParent);
				}

				return parent;

			}

		}




		/// <summary>
		/// -1 means not yet counted.
		/// </summary>
		int dashes = -1;
		/// <summary>
		/// Counts hyphens after the first character, e.g. 2 for "sr-Latn-CS", and caches the count.
		/// </summary>
		internal int Dashes()
		{
			if (dashes < 0) 
			{
				dashes = 0;
				int i = 0;
				while ((i = strLocaleName.IndexOf('-', i + 1)) > 0) 
				{
					dashes++;
				}
			}

			

			return dashes;
		}

		/// <summary>
		/// Entry i-1 holds the name for calendar id i, for ids 1 through 23. Each id is searched up
		/// the Parent chain until a non-empty name turns up, so an id with no name anywhere stays
		/// null.
		/// </summary>
		internal string[] NativeCalendarNames()
		{
			string[] array = new string[23];

			for (int i = 1; i <= array.Length; i++)
			{
				CldrLocale cldrFind = this;

				while (string.IsNullOrEmpty(array[i-1]) && cldrFind != null)
				{
					array[i-1] = cldrFind.LdmlData.GetCalendarName(i);

					cldrFind = cldrFind.Parent;
				}

			}

			return array;
		}



	}


}
