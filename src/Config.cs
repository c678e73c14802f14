using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SelvaRa
{
    /// <summary>
    /// Program settings. The main store is the settings file next to the executable
    /// (&lt;exe&gt;.xml, appSettings key/value pairs); keys held in the main database's SysVar table
    /// (_settingDB, filled when the database opens) take precedence and are written back there.
    /// A missing key reads as an empty string.
    /// </summary>
    public static class Config
    {
        public static Dictionary<string, string> _settingDB;
        private static readonly Random random = new Random();

        private static string SettingFile => Application.ExecutablePath.Trim() + ".xml";

        private static XDocument Load()
        {
            try { return XDocument.Load(SettingFile); }
            catch { return new XDocument(new XElement("configuration", new XElement("appSettings"))); }
        }

        public static string ReadStrSetting(string key)
        {
            if (_settingDB != null && _settingDB.TryGetValue(key, out var value))
                return value;
            return Load().Descendants("add").FirstOrDefault(e => (string)e.Attribute("key") == key)?.Attribute("value")?.Value ?? "";
        }

        public static string ReadSetting(string key) => ReadStrSetting(key);

        public static void WriteSetting(string key, string value)
        {
            value = value ?? "";
            if (_settingDB != null && _settingDB.ContainsKey(key))
            {
                _settingDB[key] = value;
                DbConnect.ExecSql("Update SysVar Set KeyValue=@1 Where KeyCode=@0", DbConnect.CnMain, key, value);
                return;
            }
            var doc = Load();
            var settings = doc.Root.Element("appSettings") ?? new XElement("appSettings");
            if (settings.Parent == null) doc.Root.Add(settings);
            var item = settings.Elements("add").FirstOrDefault(e => (string)e.Attribute("key") == key);
            if (item == null) settings.Add(new XElement("add", new XAttribute("key", key), new XAttribute("value", value)));
            else item.SetAttributeValue("value", value);
            try { doc.Save(SettingFile); }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        /// <summary>A random string of letters and digits.</summary>
        public static string RandString(int length = 8)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            return new string(Enumerable.Range(0, length).Select(_ => chars[random.Next(chars.Length)]).ToArray());
        }
    }
}
