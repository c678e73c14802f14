using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner
{
	/// <summary>
	/// Settings and small helpers of the scanner. Settings live in the program's settings file;
	/// the recognition settings fall back to the defaults below when not set there.
	/// </summary>
	public static class Common
	{
		private static readonly Dictionary<string, string> defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "MarkPercent", "0.8" }, { "CellPercent", "100" }, { "Constant", "1" }, { "CellPosNumber", "0" },
			{ "RemoveCorner", "1" }, { "ValuePositive", "0.2" }, { "PercentOfPositive", "0.75" }, { "DiffPower", "1" },
		};

		public static string FormatText(string text)
		{
			return PubFuncs.FormatText(text);
		}

		/// <summary>
		/// A setting of the program, or with a file, the value of a "key=value" line of that file.
		/// Missing settings give "".
		/// </summary>
		public static string ReadSetting(string key, string file = null)
		{
			string value = null;
			if (file == null)
			{
				try
				{
					value = Config.ReadStrSetting(key);
				}
				catch
				{
				}
				if (string.IsNullOrEmpty(value))
					defaults.TryGetValue(key, out value);
			}
			else if (File.Exists(file))
			{
				value = File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2))
					.Where(p => p.Length == 2 && string.Equals(p[0].Trim(), key, StringComparison.OrdinalIgnoreCase))
					.Select(p => p[1].Trim()).FirstOrDefault();
			}
			return value ?? "";
		}

		public static float ReadFloatSetting(string key)
		{
			return float.Parse(ReadSetting(key), CultureInfo.InvariantCulture);
		}

		public static int ReadIntSetting(string key)
		{
			return int.Parse(ReadSetting(key), CultureInfo.InvariantCulture);
		}

		public static void WriteSetting(string key, string value)
		{
			Config.WriteSetting(key, value);
		}

		/// <summary>Puts a page's fields in scan order, the order of BuildKey.</summary>
		public static void SortOnPage(ref McPage page)
		{
			var sorted = page.Controls.Cast<McControl>().OrderBy(BuildKey, StringComparer.Ordinal).ToList();
			page.Controls.Clear();
			foreach (McControl c in sorted)
				page.Controls.Insert(page.Controls.Count, c);
		}

		/// <summary>
		/// Scan-order key: a field's index ("Số thứ tự"), then its top and left edges; other
		/// controls by name.
		/// </summary>
		public static string BuildKey(McControl control)
		{
			if (control is McField f)
				return string.Format(CultureInfo.InvariantCulture, "{0:D6}{1:D8}{2:D8}", f.Index, (int)f.Location.Y, (int)f.Location.X);
			return control.Name ?? "";
		}

		/// <summary>Reads the recognition parameters of PubVars that are set in the settings file.</summary>
		public static void LoadCommonParams()
		{
			foreach (var field in typeof(PubVars).GetFields())
			{
				if (field.FieldType != typeof(int) && field.FieldType != typeof(float) || field.Name == nameof(PubVars.DemoCount))
					continue;
				string value = ReadSetting(field.Name);
				if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
					field.SetValue(null, Convert.ChangeType(d, field.FieldType, CultureInfo.InvariantCulture));
			}
		}
	}
}
