using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TeacherManager
{
    // global settings: section, group, key, value
    public static class Preferences
    {
        private static Dictionary<string, Dictionary<string, Dictionary<string, string>>> global;

        // the settings, read from where they are kept on first use; set null to read them afresh
        public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> system_global_XML
        {
            get
            {
                // A missing file gives null, so the file is looked for again on every get until it
                // exists.
                if (global == null)
                    global = MemoryXmlHelper.LoadXmlDictionary(MemoryStreamXmlHelper.GetAppdata().GetConnection());
                return global;
            }
            set { global = value; }
        }
    }

    // where the settings are kept
    public class MemoryStreamXmlHelper
    {
        private string path;

        private MemoryStreamXmlHelper(string path)
        {
            this.path = path;
        }

        // the application's data: system_global.xml beside the library
        public static MemoryStreamXmlHelper GetAppdata()
        {
            // The path is taken from the assembly's folder, not the working directory.
            return new MemoryStreamXmlHelper(Path.Combine(Path.GetDirectoryName(typeof(MemoryStreamXmlHelper).Assembly.Location), "system_global.xml"));
        }

        // the settings file
        public string GetConnection()
        {
            return path;
        }
    }

    // settings dictionary to and from xml: <settings><section name><group name><add key value/>
    public static class MemoryXmlHelper
    {
        // read the settings file; none when it is missing
        public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> LoadXmlDictionary(string file)
        {
            // A missing file gives null, not an empty dictionary, so callers must check for null.
            if (!File.Exists(file)) return null;
            // A repeated or missing name or key attribute at any level makes ToDictionary throw,
            // and nothing is loaded.
            return XDocument.Load(file).Root.Elements("section").ToDictionary(
                s => (string)s.Attribute("name"),
                s => s.Elements("group").ToDictionary(
                    g => (string)g.Attribute("name"),
                    g => g.Elements("add").ToDictionary(a => (string)a.Attribute("key"), a => (string)a.Attribute("value"))));
        }

        // write the settings file
        public static void SaveXmlDictionaryToXmlDocument(string file, Dictionary<string, Dictionary<string, Dictionary<string, string>>> dic)
        {
            // The whole file is rewritten from the dictionary. A null value makes XAttribute throw
            // before Save.
            new XDocument(new XElement("settings", dic.Select(s => new XElement("section", new XAttribute("name", s.Key),
                s.Value.Select(g => new XElement("group", new XAttribute("name", g.Key),
                    g.Value.Select(kv => new XElement("add", new XAttribute("key", kv.Key), new XAttribute("value", kv.Value))))))))).Save(file);
        }
    }
}
