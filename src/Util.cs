/*
 * Holds shared helpers: a native PlaySound import from Windows CE's CoreDll, XML loading that
 * validates a file against an XSD before reading it into a DataSet, and SetSecurity, which sets a
 * SOAP client proxy's credentials and URL from MobileConfiguration.Settings. ReadAndValidateXml
 * runs ValidateXml first, so an invalid file throws before any DataSet is built.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

public class Util
{
    /// <summary>
    /// Values passed as the flags argument of PlaySound; they can be combined with bitwise OR.
    /// </summary>
    public enum PlaySoundFlags : int
    {
        SND_SYNC = 0x0000,
        SND_ASYNC = 0x0001,
        SND_NODEFAULT = 0x0002,
        SND_MEMORY = 0x0004,
        SND_LOOP = 0x0008,
        SND_NOSTOP = 0x0010,
        SND_NOWAIT = 0x00002000,
        SND_ALIAS = 0x00010000,
        SND_ALIAS_ID = 0x00110000,
        SND_FILENAME = 0x00020000,
        SND_RESOURCE = 0x00040004
    }

    [DllImport("CoreDll.dll")]
    public static extern int PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);

    static object lockObj = new object();
    /// <summary>
    /// Errors rethrow the validation exception, which ends Validate and propagates to the caller;
    /// warnings are ignored.
    /// </summary>
    private static void ValidationEventHandler(object sender, ValidationEventArgs e)
    {
        lock (lockObj)
        {
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    throw e.Exception;
                case XmlSeverityType.Warning:
                    break;
            }
        }
    } // end ValidationEventHandler
    private static void ValidateXml(string xmlFilePath, string schemaFilePath)
    {
        XmlSchemaSet schemaSet = new XmlSchemaSet();
        schemaSet.Add(null, schemaFilePath);
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.ValidationType = ValidationType.Schema;
        settings.Schemas.Add(schemaSet);
        // Because the reader validates against the schema set while Load reads, a schema error can
        // already throw here, before Validate runs.
        using (XmlReader reader = XmlReader.Create(xmlFilePath, settings))
        {
            XmlDocument document = new XmlDocument();
            document.Load(reader);
            ValidationEventHandler eventHandler = new ValidationEventHandler(ValidationEventHandler);
            document.Validate(eventHandler); 
        }
    }
    public static DataSet ReadAndValidateXml(string xmlFilePath, string schemaFilePath)
    {        
        DataSet dataSet = null;
        ValidateXml(xmlFilePath, schemaFilePath);
        using (FileStream xmlStream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read))
        {
            using (FileStream schemaStream = new FileStream(schemaFilePath, FileMode.Open, FileAccess.Read))
            {
                dataSet = new DataSet();
                dataSet.ReadXmlSchema(schemaStream);
                // IgnoreSchema keeps the tables defined by the XSD just read and drops any inline
                // schema in the file; elements with no matching table or column are not loaded.
                dataSet.ReadXml(xmlStream, XmlReadMode.IgnoreSchema);
            }
        }
        return dataSet;
    }
    public static bool SetSecurity(SoapHttpClientProtocol service, string serviceName)
    {
        string userName = MobileConfiguration.Settings["WebService.Credentials.User"];
        // Credentials are set only when a user name is configured; otherwise the proxy keeps
        // whatever credentials it already had.
        if (!String.IsNullOrEmpty(userName))
        {
            service.Credentials = new NetworkCredential(
                userName, 
                MobileConfiguration.Settings["WebService.Credentials.Password"],
                MobileConfiguration.Settings["WebService.Credentials.Domain"]);
        }
        string serverName = MobileConfiguration.Settings["WebService.ServerName"];
        string port       = MobileConfiguration.Settings["WebService.ServicePort"];
        string instance   = MobileConfiguration.Settings["WebService.ServerInstance"];
        string company    = MobileConfiguration.Settings["WebService.CompanyName"];
        // WebService.Protocol is not edited by the Settings form, so it comes only from
        // App.config.
        string protocol   = MobileConfiguration.Settings["WebService.Protocol"];
        service.Url = String.Concat(protocol, "://", serverName, ":", port, "/",instance,"/WS/",company,"/",serviceName);
        return true;
    }
}
