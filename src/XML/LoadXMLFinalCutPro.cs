using System.Collections.Generic;
using System.Xml.Serialization;

namespace FinalCutPro.XML
{
    /// <summary>
    /// Reads a list of T from an embedded XML resource, e.g. "FinalCutPro.XML.File.TrLate.xml".
    /// </summary>
    public class LoadXMLFinalCutPro<T>
    {
        public List<T> collectionFinalCutPro;

        public LoadXMLFinalCutPro(string resourceNameFinalCutPro)
        {
            using (var streamFinalCutPro = typeof(LoadXMLFinalCutPro<T>).Assembly.GetManifestResourceStream(resourceNameFinalCutPro))
            {
                collectionFinalCutPro = (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(streamFinalCutPro);
            }
        }
    }
}
