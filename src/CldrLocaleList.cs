/*
 * Holds every loaded CldrLocale and is the single place they are looked up. Constructing a list
 * makes it the static LocaleList that CldrLocale uses and records which locale supplies localized
 * display names.
 */
using System.Collections;
using System.Xml.XPath;
using System.Windows.Forms;


namespace customcldr
{
	internal class CldrLocaleList : ArrayList
	{
		internal static CldrLocaleList LocaleList;

		string strLocalizedLocale;
		
		public CldrLocaleList(string strDisplayLocaleName)
		{
			LocaleList = this;
			strLocalizedLocale = strDisplayLocaleName;
		}

		/// <summary>
		/// Linear search by exact, case-sensitive name; returns null when absent.
		/// </summary>
		public CldrLocale GetLocale(string strName)
		{
			for (int i = 0; i < this.Count; i++) 
			{
				CldrLocale cldr = (CldrLocale) this[i];
				if (cldr.strLocaleName == strName) 
				{
					return cldr;
				}
			}

			return null;
		}

		/// <summary>
		/// Stays null, and the lookup is retried, until the list contains "en".
		/// </summary>
		static CldrLocale english;
		public static CldrLocale English
		{
			get
			{
				if (english == null)
				{
					english = LocaleList.GetLocale("en");
				}

				return english;
			}
		}

		public CldrLocale Localized
		{
			get
			{
				return GetLocale(strLocalizedLocale);
			}
		}

		public string LocalizedLanguageName
		{
			get
			{
				return strLocalizedLocale;
			}
		}


	}
}
