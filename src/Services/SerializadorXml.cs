/*
 * Saves any object to an XML file and reads it back with XmlSerializer, creating the target folder
 * when needed.
 */
using System.IO;
using System.Xml.Serialization;

namespace DalreDor.Services
{
    public class SerializadorXml
    {
        public static void Serializar(object obj, FileInfo xml)
        {
            var xmlSerializer = new XmlSerializer(obj.GetType());

            if (!Directory.Exists(xml.DirectoryName) && xml.DirectoryName != null)
                Directory.CreateDirectory(xml.DirectoryName);

            // The file is overwritten, not appended to.
            using (StreamWriter wr = new StreamWriter(xml.FullName))
            {
                xmlSerializer.Serialize(wr, obj);
            }
        }

        public static T Desserializar<T>(FileInfo xml)
        {
            var xmlSerializer = new XmlSerializer(typeof(T));

            using (var streamReader = new StreamReader(xml.FullName))
            {
                // The type read must match the type that was written, otherwise Deserialize throws
                // InvalidOperationException.
                return (T) xmlSerializer.Deserialize(streamReader);
            }
        }
    }
}
