// Stands in for Telerik's PersistenceManager (Telerik UI for WPF), which no registry here serves.
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Linq;

namespace Telerik.Windows.Persistence {
    /// <summary>
    /// Saves an object's public read/write properties that convert to and from text, with the version
    /// of the object's assembly, as an XML document, and sets them back from such a document.
    /// </summary>
    public class PersistenceManager {
        public bool AllowCrossVersion { get; set; }

        public Stream Save(object obj) {
            var root = new XElement(obj.GetType().Name, new XAttribute("Version", VersionOf(obj)));
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(obj.GetType())) {
                // This stub saves only writable properties that convert to and from text, while
                // Telerik's manager also persists nested objects and collections.
                if (property.IsReadOnly || !property.Converter.CanConvertFrom(typeof(string))
                    || !property.Converter.CanConvertTo(typeof(string))) {
                    continue;
                }
                object value = property.GetValue(obj);
                if (value != null) {
                    root.Add(new XElement(property.Name, property.Converter.ConvertToInvariantString(value)));
                }
            }
            var stream = new MemoryStream();
            root.Save(stream);
            stream.Position = 0;
            return stream;
        }

        public void Load(object obj, Stream stream) {
            XElement root = XElement.Load(stream);
            string version = (string)root.Attribute("Version");
            if (!AllowCrossVersion && version != VersionOf(obj)) {
                throw new InvalidOperationException(
                    "The document was saved with version " + version + ", not " + VersionOf(obj) + ", and AllowCrossVersion is false.");
            }
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj.GetType());
            foreach (XElement element in root.Elements()) {
                PropertyDescriptor property = properties[element.Name.LocalName];
                if (property != null) {
                    property.SetValue(obj, property.Converter.ConvertFromInvariantString(element.Value));
                }
            }
        }

        static string VersionOf(object obj) {
            return obj.GetType().Assembly.GetName().Version.ToString();
        }
    }
}
