/*
 * Root contract of the result XML, holding a header, feature information and user attributes in
 * that element order, plus a rules list that is not serialized. Serialize writes to a string,
 * passing a known-types list for the concrete feature and geometry classes, and relabels the
 * declared encoding as UTF-8. The other methods write to a file, or read from a string or file and
 * copy the parsed members onto the current instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Xml;
using CoreViewData.ResultFile.Feature;
using CoreViewData.ResultFile.Feature.CircleFeature;
using CoreViewData.ResultFile.Feature.CylinderFeature;
using CoreViewData.ResultFile.Feature.DoublePointFeature;
using CoreViewData.ResultFile.Feature.KeyHoleFeature;
using CoreViewData.ResultFile.Feature.PlaneFeature;
using CoreViewData.ResultFile.Feature.PointFeature;
using CoreViewData.ResultFile.Feature.RectangularFeature;
using CoreViewData.ResultFile.Feature.SlotFeature;
using CoreViewData.ResultFile.Feature.SphereFeature;
using CoreViewData.ResultFile.Feature.SymmetryPointFeature;

namespace CoreViewData.ResultFile
{
    [DataContract(Name = "ResultFile", Namespace = "http://schemas.example/inline/")]
    public class ResultFile
    {
        [DataMember(Name = "ResultHeader", Order = 1)]
        public Header.ResultHeader resultHeader { get; set; }
        [DataMember(Name = "FeatureInformation", Order = 2)]
        public Header.FeatureInformation featureInformation { get; set; }
        [DataMember(Name = "UserAttributes", Order = 3)]
        public UserAttributes userAttributesInformation { get; set; }

        /// <summary>
        /// Creates empty header, feature and attribute trees plus an empty rules list, so a new
        /// result file can be filled directly.
        /// </summary>
        public ResultFile()
        {
            resultHeader = new Header.ResultHeader();
            featureInformation = new Header.FeatureInformation();
            userAttributesInformation = new UserAttributes();
            rules = new List<object>();
        }

        /// <summary>
        /// Not a data member, so rules are never written to XML and reading leaves this list
        /// unchanged.
        /// </summary>
        public List<Object> rules { get; set; }

        /// <summary>
        /// Formats the result file into a XML string
        /// </summary>
        /// <returns>the XML string</returns>
        public override string ToString()
        {
            return Serialize();
        }
        /// <summary>
        /// Formats the result file into a XML string
        /// </summary>
        /// <returns>the XML string</returns>
        public string Serialize()
        {
            // Writing into a StringBuilder makes the XmlWriter declare utf-16 encoding, which is
            // relabelled below.
            StringBuilder XMLStringBuilder = new StringBuilder();
            using (XmlWriter XMLWriter = XmlWriter.Create(XMLStringBuilder))
            {
                // The known types let the serializer write concrete subclasses held in members
                // typed as a base class or object. A derived type missing from this list cannot be
                // serialized here.
                DataContractSerializer ds = new DataContractSerializer(typeof(ResultFile),
                    new Type[] {
            typeof(CircleFeature),
            typeof(CylinderFeature),
            typeof(DoublePointFeature),
            typeof(KeyHoleFeature),
            typeof(PlaneFeature),
            typeof(PointFeature),
            typeof(RectangularFeature),
            typeof(SlotFeature),
            typeof(SphereFeature),
            typeof(SymmetryPointFeature),

            typeof(RoundHole),
            typeof(FlangedRndHole),
            typeof(HexHole),

            typeof(EdgePoint),
            typeof(HemLinePoint),
            typeof(HemPoint),
            typeof(RoundEdgePoint),
            typeof(SurfacePoint),
            typeof(TrimLinePoint),
            typeof(TrimPoint),

            typeof(Stud),
            typeof(Cylinder),

            typeof(TornadoPoint),
            typeof(ComboPoint),

            typeof(Slot),
            typeof(FlangedSlot),

            typeof(SymmetryPoint),
            typeof(Sphere),
            typeof(Rectangular),
            typeof(Plane),
            typeof(KeyHole),

            typeof(UserAttributes),

            typeof(Dimension),
            typeof(List<Dimension>),
            });
               
                ds.WriteObject(XMLWriter, this);  
                XMLWriter.Flush();
                XMLWriter.Close();
                
            }
            string xmlFromat = XMLStringBuilder.ToString();
            // Only the declaration text changes, and the string itself stays UTF-16 in memory. For
            // example, encoding="utf-16" in the header becomes encoding="utf-8", which matches the
            // output once a caller saves it as UTF-8 bytes.
            xmlFromat = xmlFromat.Replace("encoding=\"utf-16\"", "encoding=\"utf-8\"");
            return xmlFromat;
        }

        /// <summary>
        /// Parses XML from a string and replaces this object's header, feature and attribute
        /// members with the parsed ones.
        /// </summary>
        public void DeSerialize(string xmlString)
        {
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xmlString));
            XmlDictionaryReader reader =
                XmlDictionaryReader.CreateTextReader(ms, new XmlDictionaryReaderQuotas());
            DataContractSerializer ser = new DataContractSerializer(typeof(ResultFile));

            // Passing true makes ReadObject check that the root element name and namespace match
            // the ResultFile contract, and throw otherwise. Constructors are not run, so absent
            // optional elements leave members null.
            var ii = (ResultFile)ser.ReadObject(reader, true);
            reader.Close();
            resultHeader = ii.resultHeader;
            featureInformation = ii.featureInformation;
            userAttributesInformation = ii.userAttributesInformation;
        }

        /// <summary>
        /// Serilizes to disk
        /// </summary>
        /// <param name="filePath"></param>
        public void SerializeToDisk(string filePath)
        {
            // FileMode.Create overwrites an existing file, and the serializer writes UTF-8 XML to
            // the stream.
            FileStream fs = new FileStream(filePath,  FileMode.Create);
            DataContractSerializer ds = new DataContractSerializer(typeof(ResultFile));
            ds.WriteObject(fs, this); 
            fs.Close();  
        }

        /// <summary>
        /// DeSerilizes the XmlDocument from the disk
        /// </summary>
        public void DeSerializeFromDisk(string filePath)
        {
            // FileMode.Open throws if the file does not exist.
            FileStream fs = new FileStream(filePath, FileMode.Open);
            XmlDictionaryReader reader =
                XmlDictionaryReader.CreateTextReader(fs, new XmlDictionaryReaderQuotas());
            DataContractSerializer ser = new DataContractSerializer(typeof(ResultFile));

            var ii = (ResultFile)ser.ReadObject(reader, true);
            fs.Close();
            resultHeader = ii.resultHeader;
            featureInformation = ii.featureInformation;
            userAttributesInformation = ii.userAttributesInformation;
        }
    }
}
