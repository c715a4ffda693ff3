// Stand-in for the NAV web-service server, which can't be had here. It answers SOAP on localhost at
// /<instance>/WS/<company>/Page/WebEventLocation and /<instance>/WS/<company>/Codeunit/WebEventMgt
// from Data.xml, and keeps what the calls change (used tickets, registrations) in memory only.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace NavServer
{
    public class Server : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace PageNamespace = "urn:microsoft-dynamics-schemas/page/webeventlocation";
        static readonly XNamespace CodeunitNamespace = "urn:microsoft-dynamics-schemas/codeunit/WebEventMgt";
        static readonly Regex ServicePath = new Regex("^/[^/]+/WS/[^/]+/(Page/WebEventLocation|Codeunit/WebEventMgt)$");

        readonly HttpListener listener = new HttpListener();
        readonly XElement data;
        int lastRegistrationNo;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 7047;
            using (new Server(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data.xml")))
            {
                Console.WriteLine("Stand-in NAV server listening on http://localhost:{0}/", port);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public Server(int port, string dataFile)
        {
            this.data = XElement.Load(dataFile);
            this.listener.Prefixes.Add(String.Format("http://localhost:{0}/", port));
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            this.listener.Close();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                this.Answer(context);
            }
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            Match service = ServicePath.Match(context.Request.Url.AbsolutePath);
            // Any request on a matching path is answered without asking for credentials. This
            // differs from NAV, whose SOAP services require authentication (Windows authentication
            // by default).
            if (!service.Success)
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }
            XElement body;
            try
            {
                XElement operation = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                body = service.Groups[1].Value.StartsWith("Page") ? this.ReadMultiple(operation) : this.CallCodeunit(operation);
            }
            catch (Exception e)
            {
                // Every error goes back as a SOAP fault with its detail, as the real server's do.
                response.StatusCode = 500;
                body = new XElement(Soap + "Fault", new XElement("faultcode", "s:Server"), new XElement("faultstring", e.Message),
                    new XElement("detail", new XElement("string", e.Message)));
            }
            XDocument envelope = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", body)));
            response.ContentType = "text/xml; charset=utf-8";
            using (Stream output = response.OutputStream)
            {
                envelope.Save(output);
            }
        }

        XElement ReadMultiple(XElement operation)
        {
            XNamespace ns = PageNamespace;
            if (operation.Name != ns + "ReadMultiple")
                throw new InvalidOperationException("Unknown operation " + operation.Name);
            // The bookmarkKey and setSize elements are ignored, and every match comes back in one
            // answer. NAV instead returns at most setSize records (all of them when it is 0) and
            // continues after the bookmark.
            var filters = operation.Elements(ns + "filter").Select(filter => new { Field = (string)filter.Element(ns + "Field"), Criteria = (string)filter.Element(ns + "Criteria") ?? "" }).ToList();
            // Criteria must equal the field's text exactly here. NAV instead reads it as a filter
            // expression with ranges, wildcards and alternatives.
            var locations = this.data.Elements("Location").Where(location => filters.All(filter => ((string)location.Element(filter.Field) ?? "") == filter.Criteria));
            return new XElement(ns + "ReadMultiple_Result", new XElement(ns + "ReadMultiple_Result",
                locations.Select(location => new XElement(ns + "WebEventLocation", location.Elements().Select(field => new XElement(ns + field.Name.LocalName, field.Value))))));
        }

        XElement CallCodeunit(XElement operation)
        {
            XNamespace ns = CodeunitNamespace;
            Func<string, string> argument = parameter => (string)operation.Element(ns + parameter) ?? "";
            string name = operation.Name.Namespace == ns ? operation.Name.LocalName : "";
            object[] values;
            switch (name)
            {
                case "CheckTicket":
                    values = this.CheckTicket(argument("barcode"), argument("eventLocationCode"));
                    break;
                case "CreateRegistration":
                    values = new object[] { this.CreateRegistration(argument("eventScheduledEntryNo"), int.Parse(argument("subscriberQty"))) };
                    break;
                case "CancelRegistration":
                    values = new object[] { this.CancelRegistration(argument("eventRegistrationNo")) };
                    break;
                case "GetContingentInfo":
                    values = this.GetContingentInfo(argument("eventScheduledEntryNo"));
                    break;
                case "GetTranslatedText":
                    values = new object[] { this.GetTranslatedText(argument("textToTranslate"), argument("languageCode")) };
                    break;
                default:
                    throw new InvalidOperationException("Unknown operation " + operation.Name);
            }
            // Return value first, then the ref parameters in their declared order.
            string[] names = name == "GetContingentInfo" ? new[] { "min", "max", "booked", "remaining" } : new[] { "return_value", "messageText", "messageText2" };
            return new XElement(ns + (name + "_Result"), values.Select((value, i) => new XElement(ns + names[i], value)));
        }

        object[] CheckTicket(string barcode, string eventLocationCode)
        {
            XElement ticket = this.data.Elements("Ticket").FirstOrDefault(t => (string)t.Attribute("Barcode") == barcode);
            if (ticket == null)
                return new object[] { false, "Unknown ticket " + barcode, "" };
            string location = (string)ticket.Attribute("Location");
            if (location != eventLocationCode)
                return new object[] { false, "Ticket " + barcode + " is not valid at " + eventLocationCode, "It is for " + location };
            if (ticket.Attribute("Used") != null)
                return new object[] { false, "Ticket " + barcode + " is already used", "Used at " + (string)ticket.Attribute("Used") };
            ticket.SetAttributeValue("Used", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            string locationName = this.data.Elements("Location").Where(l => (string)l.Element("Code") == location).Select(l => (string)l.Element("Name")).FirstOrDefault();
            return new object[] { true, "Ticket " + barcode + " is valid", "Welcome to " + locationName };
        }

        XElement ScheduledEntry(string entryNo)
        {
            XElement entry = this.data.Elements("EventScheduledEntry").FirstOrDefault(e => (string)e.Attribute("No") == entryNo);
            if (entry == null)
                throw new InvalidOperationException("Event scheduled entry " + entryNo + " does not exist");
            return entry;
        }

        object[] GetContingentInfo(string entryNo)
        {
            XElement entry = this.ScheduledEntry(entryNo);
            int max = (int)entry.Attribute("Max");
            int booked = this.data.Elements("Registration").Where(r => (string)r.Attribute("Entry") == entryNo).Sum(r => (int)r.Attribute("Qty"));
            return new object[] { (int)entry.Attribute("Min"), max, booked, max - booked };
        }

        string CreateRegistration(string entryNo, int quantity)
        {
            int remaining = (int)this.GetContingentInfo(entryNo)[3];
            if (quantity > remaining)
                throw new InvalidOperationException(String.Format("Only {0} places are left on event scheduled entry {1}", remaining, entryNo));
            string registrationNo = "REG" + (++this.lastRegistrationNo).ToString("00000");
            this.data.Add(new XElement("Registration", new XAttribute("No", registrationNo), new XAttribute("Entry", entryNo), new XAttribute("Qty", quantity)));
            return registrationNo;
        }

        bool CancelRegistration(string registrationNo)
        {
            XElement registration = this.data.Elements("Registration").FirstOrDefault(r => (string)r.Attribute("No") == registrationNo);
            if (registration == null)
                return false;
            registration.Remove();
            return true;
        }

        string GetTranslatedText(string text, string languageCode)
        {
            XElement translation = this.data.Elements("Translation").FirstOrDefault(t => (string)t.Attribute("Text") == text && (string)t.Attribute("Language") == languageCode);
            return translation == null ? text : translation.Value;
        }
    }
}
