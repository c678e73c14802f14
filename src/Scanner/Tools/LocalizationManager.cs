/*
 * Holds process-wide localization state in static fields: an XPath document of translations, its
 * navigator, and per-section tables of original control property values. The XML holds section
 * elements with ids, which contain string elements and object elements for named child controls.
 * Load swaps the document and raises Localize so every ControlLocalizer reapplies its section.
 * Loading an empty file name drops the document, after which LocalizeControl restores the recorded
 * originals.
 */
namespace SelvaRa.Scanner.Tools
{
	#region Imports

	using System;
	using System.Collections;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Xml.XPath;

	using SelvaRa.Scanner;
	using SelvaRa.Localize;

	#endregion

	[NeedRegister]
	public class LocalizationManager
	{
		#region Fields

		private static string currentLocalizationFile;
		private static bool defaultLanguage;
		/// <summary>
		/// Maps a section id to a Hashtable of original values keyed "ControlName.PropertyName".
		/// </summary>
		private static Hashtable defaultValues;
		private static XPathDocument document;
		/// <summary>
		/// Set by Register or Load(Stream) so that a later Register does not reload the saved file.
		/// </summary>
		private static bool isRegistered;
		private static bool localizePropertyGrid;
		private static XPathNavigator navigator;

		#endregion

		#region Events

		public static event EventHandler Localize;
		#endregion

		#region Ctor

		private LocalizationManager()
		{
		}
		static LocalizationManager()
		{
			isRegistered = false;
			currentLocalizationFile = string.Empty;
			defaultLanguage = true;
			localizePropertyGrid = true;
			defaultValues = new Hashtable();
		}

		#endregion

		#region Props

		public static string CurrentLocalizationFile
		{
			get { return currentLocalizationFile; }
		}

		public static bool DefaultLanguage
		{
			get { return defaultLanguage; }
		}

		internal static XPathDocument Document
		{
			get { return document; }
		}

		public static bool LocalizePropertyGrid
		{
			get { return localizePropertyGrid; }
			set	{ localizePropertyGrid = value; }
		}

		public static bool RightToLeft
		{
			get
			{
				// Right-to-left is on only when CommonStrings/RightToLeft is exactly "Yes"; with
				// no document or no entry the fallback "No" gives false.
				string v = GetString("CommonStrings", "RightToLeft", "No");
				return (v == "Yes");
			}
		}
		#endregion

		#region Methods
		public static string GetCategoryName(string originalName)
		{
			if (!LocalizePropertyGrid) return originalName;
			return GetString("Categories", originalName, originalName);
		}

		public static string GetFormattedString(string id, string defaultValue, params object[] parameters)
		{
			return string.Format(GetString("CommonStrings", id, defaultValue), parameters);
		}

		public static string GetPropertyName(string originalName)
		{
			if (!LocalizePropertyGrid) return originalName;
			return GetString("Properties", originalName, originalName);
		}

		public static string GetPropertyString(string section, string obj, string prop, string defaultValue)
		{
			if (document == null)
			{
				return defaultValue;
			}

			// Selects the text of the first string with id prop under object obj in the given
			// section.
			string query = "//section[@id='" + section + "']/object[@id='" + obj + "']/string[@id='" + prop + "']/text()";

			XPathNodeIterator ni = navigator.Select(query);
			if (!(ni.MoveNext()))
			{
				return defaultValue;
			}

			return SelvaRa.Common.StringFunctions.AsString(ni.Current);
		}

		private static Hashtable GetSectionHashtable(string section)
		{
			// Creates and stores an empty table the first time a section is asked for, so later
			// calls return the same instance.
			if (!defaultValues.Contains(section))
			{
				Hashtable h = new Hashtable();
				defaultValues.Add(section, h);

				return h;
			}

			return (Hashtable) defaultValues[section];
		}

		public static string GetString(string section, string id, string defaultValue)
		{
			return GetString(section, id, defaultValue, false);
		}

		public static string GetString(string section, string id, string defaultValue, bool fontSetting)
		{
            // Ham lay String thay the cho ResourceString
			if (document != null)
			{
				string query = "//section[@id='" + section + "']/string[@id='" + id + "']/text()";

				XPathNodeIterator ni = null;

				ni = navigator.Select(query);

				// Only the first matching node is used; without a match the caller's default is
				// returned unchanged.
				if (ni != null && ni.MoveNext())
				{
					defaultValue = SelvaRa.Common.StringFunctions.AsString(ni.Current);
				}
			}

			defaultValue = fontSetting ? Common.FormatText(defaultValue) : defaultValue;
			return defaultValue;
		}

		public static void Load(Stream stream)
		{
			currentLocalizationFile = string.Empty;
			defaultLanguage = false;
			isRegistered = true;
			StartNavigate(new XPathDocument(stream));
			OnLocalize();
		}

		public static void Load(string fileName)
		{
			// An empty file name means the default language: the document is cleared, and controls
			// fall back to the recorded originals on the next localization.
			defaultLanguage = (fileName == string.Empty);

			// If the XPathDocument cannot be read, the exception leaves this method before the
			// file name is recorded or Localize is raised.
			if (fileName != string.Empty)
				StartNavigate(new XPathDocument(fileName));
			else
				document = null;

			try
			{
				currentLocalizationFile = fileName;
			}
			catch
			{
				LoadLastLocalization();
			}

			OnLocalize();
		}

		public static void LoadLastLocalization()
		{
			try
			{
				// A null setting makes IndexOf throw, which the outer catch absorbs; failures
				// inside Load are ignored the same way.
				string lastLocalization = Common.ReadSetting("StringFile", null);

				// Collapses doubled backslashes repeatedly, so four in a row become two and then
				// one.
				while (lastLocalization.IndexOf("\\\\") >= 0)
				{
					lastLocalization = lastLocalization.Replace("\\\\", "\\");
				}

				if (lastLocalization != string.Empty)
				{
					try
					{
						Load(lastLocalization);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}

		public static void LocalizeControl(Control control, string section)
		{
			if (document != null)
			{
				Hashtable hash = null;

				// Originals are recorded only the first time a section is localized, while the
				// controls still hold their designer values. Later calls pass a null table, so
				// translated values never overwrite the originals.
				if (!defaultValues.Contains(section))
				{
					hash = GetSectionHashtable(section);
				}

                string query = "//section[@id='" + section + "']";

				XPathNodeIterator ni = navigator.Select(query);

                if (ni.MoveNext())
                {
					// The section's direct string elements go to the root control's properties,
					// and object elements go to child controls matched by Name.
					LocalizeRootProperties(control, ni.Current, hash);
					LocalizeSubControls(control, ni.Current, hash);
				}
			}
			else
			{
				// With no document and nothing ever recorded for the section, there is nothing to
				// restore.
				if (!defaultValues.Contains(section))
				{
					return;
				}

				Hashtable h = GetSectionHashtable(section);
				// Children are restored first, then the root's own entries, whose first key part
				// must equal the root control's Name.
				LocalizeSubControlsFromHash(control, h);

				foreach (string s in h.Keys)
				{
					string[] s2 = s.Split(new char[] { '.' });
					if (s2[0] == control.Name)
					{
						PropertyInfo pi = control.GetType().GetProperty(s2[1]);
						if (pi != null)
							pi.SetValue(control, h[s], null);
					}
				}
			}
		}

        private static void LocalizeRootProperties(Control control, XPathNavigator section, Hashtable sectionHash)
        {
            string childQuery = "string";
            XPathNodeIterator ni = section.Select(childQuery);

			while (ni.MoveNext())
            {
				string propName = ni.Current.GetAttribute("id", "");

				// The id attribute names a public property; ids with no such property on the
				// control are ignored.
				PropertyInfo pi = control.GetType().GetProperty(propName);


                if (pi != null)
				{
					if (sectionHash != null)
					{
						// Luu cac gia tri goc
						object oldValue = pi.GetValue(control, null);
                        // Thay the ten duoi dang control_name.control_prop_name
                        sectionHash.Add(control.Name + "." + propName, oldValue);
                    }

                    object newValue = TypeUtils.CastType(ni.Current.Value, pi.PropertyType);
					// Thay the cac gia tri lay duoc tu file language
                    pi.SetValue(control, newValue, null);
                }
            }
        }

		private static void LocalizeSubControls(Control control, XPathNavigator section, Hashtable sectionHash)
		{
			foreach(Control c in control.Controls)
			{
				LocalizeSubControls(c, section, sectionHash);

                string query = "object[@id='" + c.Name + "']";
				XPathNodeIterator ni = section.Select(query);

                if (ni.MoveNext())
				{
                    // Every element under the matching object is treated as a property entry keyed
                    // by its id attribute.
                    XPathNodeIterator ni2 = ni.Current.SelectChildren(XPathNodeType.Element);

					while (ni2.MoveNext())
					{
						string propName = ni2.Current.GetAttribute("id", "");
						PropertyInfo pi = c.GetType().GetProperty(propName);

                        if (pi != null)
						{
							if (sectionHash != null)
							{
								object oldValue = pi.GetValue(c, null);
								// Controls with the same Name share one key; only the first
								// original seen is kept.
								if (!sectionHash.Contains(c.Name + "." + propName))
									sectionHash.Add(c.Name + "." + propName, oldValue);
							}

							object newValue = TypeUtils.CastType(ni2.Current.Value, pi.PropertyType);
							pi.SetValue(c, newValue, null);
						}
					}
				}
			}
		}

		private static void LocalizeSubControlsFromHash(Control control, Hashtable sectionHash)
		{
			foreach(Control c in control.Controls)
			{
				LocalizeSubControlsFromHash(c, sectionHash);

                foreach (string s in sectionHash.Keys)
                {
					// Keys split on '.', so "lblTitle.Text" gives control lblTitle and property
					// Text.
					string[] s2 = s.Split(new char[] { '.' });
					string componentName = s2[0];
					string propertyName = s2[1];

                    if (componentName == c.Name)
                    { 
						PropertyInfo pi = c.GetType().GetProperty(propertyName);

                        if (pi != null)
						{
							object value = sectionHash[s];
							pi.SetValue(c, value , null);
						}
					}
				}
			}
		}

		protected static void OnLocalize()
		{
			if (Localize != null)
			{
				Localize(null, EventArgs.Empty);
			}
		}

		public static void Register()
		{
            // Neu chua diem ngon ngu nao thi goi ham dieu kien duoi day
			if (!isRegistered)
			{
				isRegistered = true;
				LoadLastLocalization();
			}
		}

		private static void StartNavigate(XPathDocument doc)
		{
			document = doc;
			navigator = doc.CreateNavigator();
		}
		#endregion
	}

}
