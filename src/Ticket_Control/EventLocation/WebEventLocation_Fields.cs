/*
 * Lists the fields of a web event location record as enum members. The XmlType attribute places
 * the enum in the page schema namespace, and XmlSerializer writes each member by its name.
 */
namespace Ticket_Control.EventLocation {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:microsoft-dynamics-schemas/page/webeventlocation")]
    public enum WebEventLocation_Fields {
        
        /// <summary>
        /// The serializer uses member names, not their integer positions, so renaming a member
        /// changes the value that goes on the wire.
        /// </summary>
        Code,
        
        Name,
        
        Name_2,
        
        Address,
        
        Address_2,
        
        City,
        
        Phone_No,
        
        Telex_No,
        
        Fax_No,
        
        Contact,
        
        Post_Code,
        
        County,
        
        Country_Region_Code,
        
        Group,
        
        Ticket_Check_Points,
    }
}
