// Stand-in for Windows DPAPI ("DataProtectionConfigurationProvider"): Mono leaves DPAPI unimplemented,
// so this provider keeps the protected section readable inside its EncryptedData element.
// It protects nothing; it only lets the program's ProtectSection/Save and reading of the section work.
using System.Configuration;
using System.Xml;

namespace DataProtection
{
    public class DataProtectionConfigurationProvider : ProtectedConfigurationProvider
    {
        public override XmlNode Encrypt(XmlNode node)
        {
            XmlDocument vrtDokument = new XmlDocument();
            XmlElement vrtDane = vrtDokument.CreateElement("EncryptedData");
            vrtDane.AppendChild(vrtDokument.ImportNode(node, true));
            return vrtDane;
        }

        public override XmlNode Decrypt(XmlNode encryptedNode)
        {
            // Mono hands in the document that holds EncryptedData, .NET the element itself.
            XmlNode vrtDane = encryptedNode is XmlDocument ? ((XmlDocument)encryptedNode).DocumentElement : encryptedNode;
            foreach (XmlNode vrdWezel in vrtDane.ChildNodes)
            {
                if (vrdWezel.NodeType == XmlNodeType.Element)
                {
                    return vrdWezel;
                }
            }
            return null;
        }
    }
}
