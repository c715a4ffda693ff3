/*
 * Checks that Util.ReadAndValidateXml loads an XML file into tables when the file matches an XML
 * schema, and throws when it does not.
 */
using System.IO;
using System.Xml.Schema;
using Xunit;

namespace Ticket_Control.Tests
{
    public class UtilTests
    {
        const string Schema = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>
  <xs:element name='Items'><xs:complexType><xs:sequence>
    <xs:element name='Item' maxOccurs='unbounded'><xs:complexType><xs:sequence>
      <xs:element name='Name' type='xs:string'/><xs:element name='Qty' type='xs:int'/>
    </xs:sequence></xs:complexType></xs:element>
  </xs:sequence></xs:complexType></xs:element>
</xs:schema>";

        /// <summary>
        /// Writes the text to a new temporary file and returns its path, because the method under
        /// test reads from paths.
        /// </summary>
        static string Write(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ReadAndValidateXmlReadsAValidFileAndRefusesAnInvalidOne()
        {
            string schema = Write(Schema);
            var items = Util.ReadAndValidateXml(Write("<Items><Item><Name>A</Name><Qty>2</Qty></Item><Item><Name>B</Name><Qty>5</Qty></Item></Items>"), schema).Tables["Item"];
            Assert.Equal(2, items.Rows.Count);
            Assert.Equal("B", items.Rows[1]["Name"]);
            // Compared as a boxed int, so the Qty column must take its type from the schema's
            // xs:int rather than string.
            Assert.Equal(5, items.Rows[1]["Qty"]);

            // "two" is not an xs:int, so validation fails on the first item.
            Assert.Throws<XmlSchemaValidationException>(() => Util.ReadAndValidateXml(Write("<Items><Item><Name>A</Name><Qty>two</Qty></Item></Items>"), schema));
        }
    }
}
