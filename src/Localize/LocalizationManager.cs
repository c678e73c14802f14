/*
 * Holds the process-wide localization document and answers string lookups by section and id. It
 * falls back to the caller's default when no document is loaded or no entry matches.
 * LocalizeControl walks a control tree and assigns property values from matching XML. The first
 * time it sees a section, it captures the original values, so that loading an empty file name
 * later restores them. Each load replaces the shared document and navigator and then raises the
 * static Localize event, to which ControlLocalizer instances subscribe.
 */
using System;
using System.Xml.XPath;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SelvaRa.Common;
using System.Collections;

namespace SelvaRa.Localize
{
	public class LocalizationManager
	{
		static private string currentLocalizationFile;
		static private bool defaultLanguage;
		/// <summary>
		/// Maps each section name to a table whose keys are ControlName.Property and whose values
		/// are the property values in place before the first localization.
		/// </summary>
		static private Hashtable defaultValues;
		static private XPathDocument document;
		/// <summary>
		/// Once this is set, Register no longer loads the configured file. Load(Stream) sets it, so
		/// a stream chosen in code is not replaced.
		/// </summary>
		static private bool isRegistered;
		static private bool localizePropertyGrid;
		static private XPathNavigator navigator;

		private LocalizationManager() 
		{
		}

		static LocalizationManager()
		{
			isRegistered = false;
			currentLocalizationFile = String.Empty;
			defaultLanguage = true;
			localizePropertyGrid = true;
			defaultValues = new Hashtable();

			// The type initializer loads a fixed file under PublicVars.CurDir, so the first access
			// to any member already sees that document.
			currentLocalizationFile = PublicVars.CurDir +@"\strings\strings.vietnam.xml";	
			Load(currentLocalizationFile);
		}


		static public string CurrentLocalizationFile
		{
			get
			{
				return currentLocalizationFile;
			}
		}

		static public bool DefaultLanguage
		{
			get
			{
				return defaultLanguage;
			}
		}

		internal static XPathDocument Document
		{
			get
			{
				return document;
			}
		}

		static public bool LocalizePropertyGrid
		{
			get
			{
				return localizePropertyGrid;
			}
			set
			{
				localizePropertyGrid = value;
			}
		}

		static public bool RightToLeft
		{
			get
			{
				// True only when the CommonStrings entry reads exactly Yes. With no document or no
				// entry, the default No gives false.
				return GetString("CommonStrings", "RightToLeft", "No") == "Yes";
			}
		}

		static public string GetCategoryName(string originalName)
		{
			if (!LocalizePropertyGrid)
				return originalName;

			return GetString("Categories", originalName, originalName);
		}

		static public string GetFormattedString(string id, string defaultValue, params object[] parameters)
		{
			return string.Format(
				GetString("CommonStrings", id, defaultValue),
				parameters);
		}

		static public string GetPropertyName(string originalName)
		{
			if (!LocalizePropertyGrid)
				return originalName;

			return GetString("Properties", originalName, originalName);
		}

		static public string GetPropertyString(string section, string obj, string prop, string defaultValue)
		{
			if (document == null)
				return defaultValue;

			// Property strings sit one level deeper than GetString's, under an object element
			// named by obj.
			string path = "//section[@id='" + section + "']/object[@id='" + obj + "']/string[@id='" + prop + "']/text()";
			XPathNodeIterator it = navigator.Select(path);
			if (!it.MoveNext())
				return defaultValue;

			return StringFunctions.AsString(it.Current);
		}

		static private Hashtable GetSectionHashtable(string section)
		{
			if (!defaultValues.Contains(section))
			{
				Hashtable hash = new Hashtable();
				defaultValues.Add(section, hash);
				return hash;
			}

			return (Hashtable) defaultValues[section];
		}

		static public string GetString(string section, string id, string defaultValue)
		{
			return GetString(section, id, defaultValue, false);
		}

		static public string GetString(string section, string id, string defaultValue,bool fontSetting)
		{
			string returnValue =defaultValue;
			if (document != null)
			{

				// Matches a string element directly under the section. When several match, the
				// first in document order wins.
				string path = "//section[@id='" + section + "']/string[@id='" + id + "']/text()";
				XPathNodeIterator it = null;				
				it = navigator.Select(path);

				if(it != null && it.MoveNext())
				{
					returnValue = StringFunctions.AsString(it.Current);
				}
			}
			// Formatting applies to the translated text and to the default alike.
			returnValue = (fontSetting)? PubFuncs.FormatText(returnValue):returnValue;
			return returnValue;			
		}

		static public void Load(Stream stream)
		{
			currentLocalizationFile = String.Empty;
			defaultLanguage = false;
			isRegistered = true;
			StartNavigate(new XPathDocument(stream));
			OnLocalize();
		}

		static public void Load(string fileName)
		{
			// An empty name means the built-in language. The document is dropped, and
			// LocalizeControl then writes the captured original values back.
			defaultLanguage = (fileName == String.Empty);
			if (fileName != String.Empty)
			{
				try
				{
					// If parsing throws, the exception is swallowed and the previously loaded
					// document stays active.
					StartNavigate(new XPathDocument(fileName));
				}
				catch
				{
				}
			}
			else
			{				
				document = null;
			}
			try
			{
				currentLocalizationFile = fileName;
			}
			catch
			{
				LoadLastLocalization();
			}
			try
			{
				OnLocalize();
			}
			catch
			{
			}
		}

		static public void LoadLastLocalization()
		{
			try
			{

			
				string fileName = Config.ReadStrSetting(@"StringFile");
				// Repeatedly collapses doubled backslashes: a run of four becomes two on the first
				// pass and one on the second.
				while(fileName.IndexOf(@"\\")>=0)
				{
					fileName = fileName.Replace(@"\\",@"\");
				}
				if (fileName != String.Empty)
				{
					try
					{
						 Load(fileName);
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

		static public void LocalizeControl(Control control, string section)
		{
			if (document != null)
			{
				Hashtable sectionHash = null;

				// Originals are captured only on the first visit to a section. Later calls pass a
				// null table, so values that are already translated are never recorded as
				// originals.
				if (!defaultValues.Contains(section))
				{
					sectionHash = GetSectionHashtable(section);
				}


				string path = "//section[@id='" + section + "']";
				XPathNodeIterator it = navigator.Select(path);
				if (it.MoveNext())
				{
					LocalizeRootProperties(control, it.Current, sectionHash);
					LocalizeSubControls(control, it.Current, sectionHash);
				}
			}
			else
			{
				// navigate defaults
				if (!defaultValues.Contains(section))
					return;

				// Without a document, the stored originals are written back; each key is split at
				// the dot into a control name and a property name.
				Hashtable sectionHash = GetSectionHashtable(section);
				foreach (string key in sectionHash.Keys)
				{
					string[] keyPath = key.Split('.');
					if (keyPath[0] != control.Name)
						continue;

					PropertyInfo pi = control.GetType().GetProperty(keyPath[1]);
					if (pi != null)
						pi.SetValue(control, sectionHash[key], null);
				}
				LocalizeSubControlsFromHash(control, sectionHash);
			}
		}

		static private void LocalizeRootProperties(Control control, XPathNavigator section, Hashtable sectionHash)
		{
			string path = "string";
			XPathNodeIterator it = section.Select(path);
			while (it.MoveNext())
			{
				string property = it.Current.GetAttribute("id", "");

				PropertyInfo pi = control.GetType().GetProperty(property);
				if (pi == null)
					continue;

				// read the old property
				if (sectionHash != null)
				{
					object oldValue = pi.GetValue(control, null);
					sectionHash.Add(control.Name + "." + property, oldValue);
				}

				// The element text is converted to the property's type with TypeUtils.CastType
				// before it is assigned.
				object val = TypeUtils.CastType(it.Current.Value, pi.PropertyType);
				pi.SetValue(control, val, null);
			}
		}

		static private void LocalizeSubControls(Control control, XPathNavigator section , Hashtable sectionHash)
		{
			foreach (Control subControl in control.Controls)
			{
				// Descendants are handled before the current child. Object elements are matched by
				// control Name alone, so controls at any depth share one flat namespace within the
				// section.
				LocalizeSubControls(subControl, section, sectionHash);

				// next, read the control properties
				string path = "object[@id='" + subControl.Name + "']";
				XPathNodeIterator it = section.Select(path);
				if (!it.MoveNext())
					continue;

				// we just apply properties
				XPathNodeIterator it2 = it.Current.SelectChildren(XPathNodeType.Element);
				while (it2.MoveNext())
				{
					string property = it2.Current.GetAttribute("id", "");
					PropertyInfo pi = subControl.GetType().GetProperty(property);
					if (pi == null)
						continue;

					// read the old property
					if (sectionHash != null)
					{
						object oldValue = pi.GetValue(subControl, null);
						if (!sectionHash.Contains(subControl.Name + "." + property))
							sectionHash.Add(subControl.Name + "." + property, oldValue);
					}

					object val = TypeUtils.CastType(it2.Current.Value, pi.PropertyType);
					pi.SetValue(subControl, val, null);
				}
			}
		}

		static private void LocalizeSubControlsFromHash(Control control, Hashtable sectionHash)
		{
			foreach (Control subControl in control.Controls)
			{
				// Follows the same depth-first order as LocalizeSubControls and assigns each
				// stored value whose key names this child.
				LocalizeSubControlsFromHash(subControl, sectionHash);

				foreach (string key in sectionHash.Keys)
				{
					string[] path = key.Split('.');
					string controlName = path[0];
					string propertyName = path[1];
					if (controlName != subControl.Name)
						continue;

					PropertyInfo pi = subControl.GetType().GetProperty(propertyName);
					if (pi == null)
						continue;

					// read the old property
					object value = sectionHash[key];

					pi.SetValue(subControl, value, null);					
				}
			}
		}

		static protected void OnLocalize()
		{
			// The sender is null because the event is static.
			if (Localize != null)
				Localize(null, EventArgs.Empty);
		}

		static public void Register()
		{
			// Only the first call loads the configured file, and it is skipped entirely after any
			// Load(Stream).
			if (!isRegistered)
			{
				isRegistered = true;
				LoadLastLocalization();
			}
		}

		static private void StartNavigate(XPathDocument doc)
		{			
			document = doc;
			navigator = doc.CreateNavigator();
		}

		#region public events

		public static event EventHandler Localize;


		#endregion
	}
}
