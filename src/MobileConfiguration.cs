/*
 * Loads the appSettings entries of App.config, found beside the running assembly, into the shared
 * Settings collection once, when the class is first used; SaveConfiguration writes edited values
 * back into that file. Both paths reload the file from disk. Saving updates only the value
 * attributes of keys already present in the file, so keys added only in memory are not written.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.IO;
using System.Reflection;

public static class MobileConfiguration
{
    /// <summary>
    /// Filled by the static constructor; callers read and assign it by key, and a missing key reads
    /// as null.
    /// </summary>
    public static NameValueCollection Settings;
    static XmlDocument xmlDocument;
    static MobileConfiguration()
    {
        // Find the app.config at the director where the excutable is found
        string path = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        string fileName = Path.Combine(path, "App.config");
        // A missing file makes the type initializer fail, so every later use of the class throws
        // TypeInitializationException.
        if (!File.Exists(fileName))
        {
            throw new FileNotFoundException(string.Format("Application configuration file '{0}' not found.", fileName));
        }
        xmlDocument = new XmlDocument();
        // With no resolver, the loader fetches no external DTDs or entities referenced by the
        // file.
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(fileName);
        XmlNodeList settings = xmlDocument.GetElementsByTagName("appSettings");
        Settings = new NameValueCollection();
        foreach(XmlNode setting in settings)
            foreach (XmlNode node in setting.ChildNodes)
            {
                // Comments inside appSettings are skipped; NameValueCollection.Add appends, so a
                // key listed twice reads back as both values joined by a comma.
                if (!(node is XmlComment))
                    Settings.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
            }

    }
    public static bool SaveConfiguration()
    {
        // Find the app.config at the director where the excutable is found
        string path = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        string fileName = Path.Combine(path, "App.config");
        if (!File.Exists(fileName))
        {
            throw new FileNotFoundException(string.Format("Application configuration file '{0}' not found.", fileName));
        }
        xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(fileName);
        XmlNodeList xmlSettings = xmlDocument.GetElementsByTagName("appSettings");
        foreach (XmlNode xmlSetting in xmlSettings)
        {
            foreach (XmlNode xmlNode in xmlSetting.ChildNodes)
                if (!(xmlNode is XmlComment))
                {
                    // Only keys present in memory are copied; a key absent from Settings leaves
                    // the file's value unchanged.
                    string setting = Settings[xmlNode.Attributes["key"].Value];
                    if (setting !=null)
                       xmlNode.Attributes["value"].Value = setting;
                }
        }
        xmlDocument.Save(fileName);
        return true;
    }
}
