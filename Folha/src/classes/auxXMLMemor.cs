/*
 * Holds an XML text and its identifier as two public strings, both starting empty.
 */
namespace Folha.classes
{
    public class auxXMLMemor
    {
        //Identificador
        public string IdXML = "";
        //Texto XML
        public string TxtXml = "";
    }
}
