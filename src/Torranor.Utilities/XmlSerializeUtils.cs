using System.IO;
using System.Xml.Serialization;

namespace Torranor.Utilities.XMLSharding
{
    /// <summary>
    /// Turns objects into XML text.
    /// </summary>
    public static class XmlSerializeUtils
    {
        /// <summary>
        /// Returns the text that XmlSerializer writes for argObject.
        /// </summary>
        public static string ToXML<T>(T argObject)
        {
            using (StringWriter ovWriter = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(ovWriter, argObject);
                return ovWriter.ToString();
            }
        }
    }
}
