/*
 * A SOAP client proxy that calls five remote codeunit operations over HTTP: creating and
 * cancelling registrations, reading contingent counts, translating text and checking tickets. Each
 * operation comes in three forms. The synchronous form passes its arguments to Invoke as an object
 * array and casts the slots of the returned array. The Begin form sends the same array without
 * blocking. The End form takes the IAsyncResult from its matching Begin call and unpacks the
 * results the same way. Every call goes to the Url set in the constructor unless a caller assigns
 * Url first.
 */
namespace Ticket_Control.WebEventMgt {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members. WebServiceBinding names the
    /// binding and namespace that the method attributes below are bound to.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebEventMgt_Binding", Namespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt")]
    public class WebEventMgt : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Sets a fixed default endpoint. Assign Url after construction to reach a different
        /// server.
        /// </summary>
        public WebEventMgt() {
            this.Url = "http://203.0.113.10:7047/DynamicsNAV/WS/SampleCompany/Codeunit/WebEventMgt";
        }
        
        /// <summary>
        /// With Wrapped and Literal, the parameters become child elements of a CreateRegistration
        /// request element, and the reply is read from CreateRegistration_Result. The first string
        /// is the SOAPAction header value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:microsoft-dynamics-schemas/codeunit/WebEventMgt:CreateRegistration", RequestNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", ResponseElementName="CreateRegistration_Result", ResponseNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return_value")]
        public string CreateRegistration(string eventScheduledEntryNo, string name, string subscriberTypeCode, string age, int subscriberQty, string phoneNo, string email) {
            // The array must follow the declared parameter order, because Invoke matches slots to
            // parameters by position. subscriberQty travels as a boxed int, while age is sent as a
            // string.
            object[] results = this.Invoke("CreateRegistration", new object[] {
                        eventScheduledEntryNo,
                        name,
                        subscriberTypeCode,
                        age,
                        subscriberQty,
                        phoneNo,
                        email});
            // Slot 0 holds the element named return_value.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Returns right away. The callback runs when the reply arrives and receives asyncState
        /// unchanged. Pass the returned IAsyncResult to EndCreateRegistration.
        /// </summary>
        public System.IAsyncResult BeginCreateRegistration(string eventScheduledEntryNo, string name, string subscriberTypeCode, string age, int subscriberQty, string phoneNo, string email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateRegistration", new object[] {
                        eventScheduledEntryNo,
                        name,
                        subscriberTypeCode,
                        age,
                        subscriberQty,
                        phoneNo,
                        email}, callback, asyncState);
        }
        
        public string EndCreateRegistration(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply is in and rethrows any SOAP fault or transport
            // error from the request.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:microsoft-dynamics-schemas/codeunit/WebEventMgt:CancelRegistration", RequestNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", ResponseElementName="CancelRegistration_Result", ResponseNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return_value")]
        public bool CancelRegistration(string eventRegistrationNo) {
            // The single registration number is the whole request body, and the reply carries one
            // boolean in slot 0.
            object[] results = this.Invoke("CancelRegistration", new object[] {
                        eventRegistrationNo});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelRegistration(string eventRegistrationNo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelRegistration", new object[] {
                        eventRegistrationNo}, callback, asyncState);
        }
        
        public bool EndCancelRegistration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:microsoft-dynamics-schemas/codeunit/WebEventMgt:GetContingentInfo", RequestNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", ResponseElementName="GetContingentInfo_Result", ResponseNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetContingentInfo(string eventScheduledEntryNo, ref int min, ref int max, ref int booked, ref int remaining) {
            object[] results = this.Invoke("GetContingentInfo", new object[] {
                        eventScheduledEntryNo,
                        min,
                        max,
                        booked,
                        remaining});
            min = ((int)(results[0]));
            max = ((int)(results[1]));
            booked = ((int)(results[2]));
            remaining = ((int)(results[3]));
        }
        
        /// <summary>
        /// Takes the counts by value because nothing can be written back until EndGetContingentInfo
        /// runs. There they come back as out parameters.
        /// </summary>
        public System.IAsyncResult BeginGetContingentInfo(string eventScheduledEntryNo, int min, int max, int booked, int remaining, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContingentInfo", new object[] {
                        eventScheduledEntryNo,
                        min,
                        max,
                        booked,
                        remaining}, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the same slot mapping as the synchronous form, so both forms stay consistent if the
        /// reply shape changes.
        /// </summary>
        public void EndGetContingentInfo(System.IAsyncResult asyncResult, out int min, out int max, out int booked, out int remaining) {
            object[] results = this.EndInvoke(asyncResult);
            min = ((int)(results[0]));
            max = ((int)(results[1]));
            booked = ((int)(results[2]));
            remaining = ((int)(results[3]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:microsoft-dynamics-schemas/codeunit/WebEventMgt:GetTranslatedText", RequestNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", ResponseElementName="GetTranslatedText_Result", ResponseNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return_value")]
        public string GetTranslatedText(string textToTranslate, string languageCode) {
            // Both strings are sent in declared order. The translated text comes back in slot 0.
            object[] results = this.Invoke("GetTranslatedText", new object[] {
                        textToTranslate,
                        languageCode});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTranslatedText(string textToTranslate, string languageCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTranslatedText", new object[] {
                        textToTranslate,
                        languageCode}, callback, asyncState);
        }
        
        public string EndGetTranslatedText(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Barcode, location code and sub-location code identify the check. The two message strings
        /// are sent as inputs and replaced by the server's texts.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:microsoft-dynamics-schemas/codeunit/WebEventMgt:CheckTicket", RequestNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", ResponseElementName="CheckTicket_Result", ResponseNamespace="urn:microsoft-dynamics-schemas/codeunit/WebEventMgt", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return_value")]
        public bool CheckTicket(string barcode, string eventLocationCode, string eventSubLocationCode, ref string messageText, ref string messageText2) {
            // Unlike GetContingentInfo, this reply has a return value. Slot 0 is the boolean
            // result, and the ref strings follow in slots 1 and 2.
            object[] results = this.Invoke("CheckTicket", new object[] {
                        barcode,
                        eventLocationCode,
                        eventSubLocationCode,
                        messageText,
                        messageText2});
            // Both messages are assigned before returning, so callers see the server's texts
            // whatever the boolean result is.
            messageText = ((string)(results[1]));
            messageText2 = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The message arguments are sent as plain values here. Their replies are only available
        /// through EndCheckTicket.
        /// </summary>
        public System.IAsyncResult BeginCheckTicket(string barcode, string eventLocationCode, string eventSubLocationCode, string messageText, string messageText2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckTicket", new object[] {
                        barcode,
                        eventLocationCode,
                        eventSubLocationCode,
                        messageText,
                        messageText2}, callback, asyncState);
        }
        
        public bool EndCheckTicket(System.IAsyncResult asyncResult, out string messageText, out string messageText2) {
            // Applies the same slot shift as CheckTicket: the boolean is read from slot 0 and the
            // messages from slots 1 and 2.
            object[] results = this.EndInvoke(asyncResult);
            messageText = ((string)(results[1]));
            messageText2 = ((string)(results[2]));
            return ((bool)(results[0]));
        }
    }
}
