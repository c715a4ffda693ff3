/*
 * Declares the client for the webeventlocation page and the two XML types it exchanges.
 * ReadMultiple passes its three arguments to the inherited Invoke. Invoke writes them as one
 * wrapped, literal SOAP request in the page namespace and reads the ReadMultiple_Result element
 * back into an array of records. A filter pairs a field with a criteria string. A record carries
 * the Code and Name that the form shows and sends back as the location.
 */
namespace Ticket_Control.EventLocation {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// SOAP client proxy for the webeventlocation page. Callers set Url (Util.SetSecurity) before
    /// the first call.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebEventLocation_Binding", Namespace="urn:microsoft-dynamics-schemas/page/webeventlocation")]
    public class WebEventLocation_Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:microsoft-dynamics-schemas/page/webeventlocation:ReadMultiple", RequestNamespace="urn:microsoft-dynamics-schemas/page/webeventlocation", ResponseElementName="ReadMultiple_Result", ResponseNamespace="urn:microsoft-dynamics-schemas/page/webeventlocation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("ReadMultiple_Result")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public WebEventLocation[] ReadMultiple([System.Xml.Serialization.XmlElementAttribute("filter")] WebEventLocation_Filter[] filter, string bookmarkKey, int setSize) {
            // The array must keep the order and count of the method's parameters, because Invoke
            // maps them to request elements by position.
            object[] results = this.Invoke("ReadMultiple", new object[] {
                        filter,
                        bookmarkKey,
                        setSize});
            // Invoke returns the method's return value as its first element. The cast relies on
            // the result attributes above having read it as a WebEventLocation array.
            return ((WebEventLocation[])(results[0]));
        }
    }
    
    /// <summary>
    /// One filter of ReadMultiple: the field, and the value it must have.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:microsoft-dynamics-schemas/page/webeventlocation")]
    public partial class WebEventLocation_Filter {
        
        private WebEventLocation_Fields fieldField;
        
        /// <summary>
        /// Criteria is sent as plain text, and the server decides how it is matched against the
        /// field.
        /// </summary>
        private string criteriaField;
        
        public WebEventLocation_Fields Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        public string Criteria {
            get {
                return this.criteriaField;
            }
            set {
                this.criteriaField = value;
            }
        }
    }
    
    /// <summary>
    /// A record of the webeventlocation page, with the fields that the program reads.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:microsoft-dynamics-schemas/page/webeventlocation")]
    public partial class WebEventLocation {
        
        /// <summary>
        /// Code is what MainForm sends to CheckTicket as the location. Name is only shown in the
        /// list.
        /// </summary>
        private string codeField;
        
        private string nameField;
        
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
