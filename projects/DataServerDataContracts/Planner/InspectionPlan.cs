/*
 * Holds an inspection plan as a header plus feature and dimension lists, and converts it to and
 * from XML. Serialize, ToString and SerializeToDisk write the data-contract form. DeSerialize and
 * DeSerializeFromDisk read that form into a temporary plan, whose header and list then replace
 * this instance's own. CreateInspectionPlan writes a different layout by hand, with no namespace
 * and values held in attributes, which these readers do not accept.
 */
namespace DataServerDataContracts.Planner
{
   using System;
   using System.IO;
   using System.Runtime.Serialization;
   using System.Text;
   using System.Xml;

    #region Data Contracts...

    /// <summary>
    /// Represents an inspection order into the CMM system
    /// </summary>
    [DataContract(
        Name = "InspectionPlan",
        Namespace = "http://schemas.valneno.com/inline/")]
    public class InspectionPlan
    {
        /// <summary>
        /// Header of plan
        /// </summary>
        [DataMember(Name = "planHeader", Order = 1)]
        public PlanHeader planHeader
        {
            get;
            set;
        }

        /// <summary>
        /// Features and dimensions for inspection plan
        /// </summary>
        [DataMember(Name = "planList", Order = 2)]
        public PlanList planList
        {
            get;
            set;
        }

        /// <summary>
        /// Starts with an empty header and list so the writers can run on a fresh plan; PlanHeader
        /// sets planCreated to the local time of construction.
        /// </summary>
        public InspectionPlan()
        {
            planHeader = new PlanHeader();
            planList = new PlanList();
        }

        /// <summary>
        /// Formats the inspection plan into a XML string
        /// </summary>
        public override string ToString()
        {
            return Serialize();
        }

        /// <summary>
        /// Writes this plan through a DataContractSerializer into a StringBuilder, so the root is
        /// InspectionPlan in the contract namespace and the members follow their declared Order.
        /// </summary>
        public string Serialize()
      {
        var builder = new StringBuilder();

        using (XmlWriter sw = XmlWriter.Create(builder))
        {
            var serializer = new DataContractSerializer(typeof(InspectionPlan), new Type[] { typeof(Feature), typeof(Dimension) });
            serializer.WriteObject(sw, this);
            sw.Flush(); sw.Close();
        }
        string s = builder.ToString();
        // A writer over a StringBuilder declares utf-16; only that declaration text is changed, so
        // it agrees with the UTF-8 bytes that DeSerialize makes from the string.
        s = s.Replace("encoding=\"utf-16\"", "encoding=\"utf-8\"");
        return s;
      }

      /// <summary>
      /// Reads XML produced by Serialize. The string is encoded as UTF-8 and read under default
      /// reader quotas, and a root other than InspectionPlan in the contract namespace makes
      /// ReadObject throw. The header and list references are taken from the temporary plan only
      /// after a successful read, so a failure leaves this instance unchanged.
      /// </summary>
      public void DeSerialize(string xmlString)
      {
          MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString));

          XmlDictionaryReader Reader = XmlDictionaryReader.CreateTextReader(memoryStream, new XmlDictionaryReaderQuotas());

          DataContractSerializer ser = new DataContractSerializer(typeof(InspectionPlan));

          InspectionPlan inspectionPlan = (InspectionPlan)ser.ReadObject(Reader, true);
          Reader.Close();

          //Transfer to itself...
          planHeader = inspectionPlan.planHeader;
          planList = inspectionPlan.planList;
      }



      /// <summary>
      /// Writes the current instance to disk
      /// </summary>
      /// <param name="filePath">full path plus name of file to write to</param>
        public void SerializeToDisk(string filePath)
        {
            // FileMode.Create makes a new file or truncates an existing one, so any earlier
            // contents of filePath are lost.
            FileStream stream = new FileStream(filePath, FileMode.Create);
            DataContractSerializer serializer = new DataContractSerializer(typeof(InspectionPlan));
            serializer.WriteObject(stream, this);
            stream.Close();
        }

        /// <summary>
        /// Reads the contents of a file containing a serialized object of type InspectionPlan
        /// and transforms the current object to the new values.
        /// </summary>
        /// <param name="filePath">Full path of file to read from</param>
        public void DeSerializeFromDisk(string filePath)
        {
            // FileMode.Open throws when filePath does not exist; as in DeSerialize, the members
            // change only after a successful read.
            FileStream inspectionPlanFileStream = new FileStream(filePath, FileMode.Open);
            XmlDictionaryReader inspectionPlanXmlReader = XmlDictionaryReader.CreateTextReader(inspectionPlanFileStream, new XmlDictionaryReaderQuotas());
            DataContractSerializer inspectionPlanSerializer = new DataContractSerializer(typeof(InspectionPlan));

            InspectionPlan inspectionPlan = (InspectionPlan)inspectionPlanSerializer.ReadObject(inspectionPlanXmlReader, true);
            inspectionPlanFileStream.Close();

            //Transfer over...
            planHeader = inspectionPlan.planHeader;
            planList = inspectionPlan.planList;
        }

        /// <summary>
        /// Builds a separate layout by hand: the root is inspectionPlan with no namespace, and
        /// values are held as attributes, often on child elements; inspectionPlanInfo is not
        /// written. A feature with id F1 and point (1, 2, null) becomes a feature element with id
        /// F1, then a point child with x 1, y 2 and an empty z, then a guid child.
        /// </summary>
        public string  CreateInspectionPlan()
        {
            var builder = new StringBuilder();
            using (XmlWriter inspectionPlanXmlWriter = XmlWriter.Create(builder))
            {
                inspectionPlanXmlWriter.WriteStartElement("inspectionPlan");

                // Write the "planHeader" section of the inspectionPlan
                inspectionPlanXmlWriter.WriteStartElement("planHeader");
                inspectionPlanXmlWriter.WriteStartElement("planCreated");
                // The invariant culture keeps the planCreated text the same whatever the machine's
                // regional settings are.
                inspectionPlanXmlWriter.WriteAttributeString("dateTime",planHeader.planCreated.ToString(System.Globalization.CultureInfo.InvariantCulture));
                inspectionPlanXmlWriter.WriteEndElement();
                inspectionPlanXmlWriter.WriteStartElement("guid");
                inspectionPlanXmlWriter.WriteAttributeString("value", planHeader.guid);
                inspectionPlanXmlWriter.WriteEndElement();
                inspectionPlanXmlWriter.WriteStartElement("partName");
                inspectionPlanXmlWriter.WriteAttributeString("value", planHeader.partName);
                inspectionPlanXmlWriter.WriteEndElement();
                inspectionPlanXmlWriter.WriteEndElement();

                // write the "planList" section of the inspectionPlan
                inspectionPlanXmlWriter.WriteStartElement("planList");

                // All features are written before any dimension, and each feature needs a non-null
                // point, because its coordinates are read directly.
                foreach (Feature feature in planList.features)
                {
                    inspectionPlanXmlWriter.WriteStartElement("feature");
                    inspectionPlanXmlWriter.WriteAttributeString("id", feature.id);
                    inspectionPlanXmlWriter.WriteAttributeString("type", feature.type);

                    inspectionPlanXmlWriter.WriteStartElement("point");
                    inspectionPlanXmlWriter.WriteAttributeString("x", feature.point.x.ToString());
                    inspectionPlanXmlWriter.WriteAttributeString("y", feature.point.y.ToString());
                    inspectionPlanXmlWriter.WriteAttributeString("z", feature.point.z.ToString());
                    inspectionPlanXmlWriter.WriteEndElement();

                    inspectionPlanXmlWriter.WriteStartElement("guid");
                    inspectionPlanXmlWriter.WriteAttributeString("value", feature.guid);
                    inspectionPlanXmlWriter.WriteEndElement();

                    inspectionPlanXmlWriter.WriteEndElement();

                }

                foreach (Dimension dimension in planList.dimensions)
                {
                    inspectionPlanXmlWriter.WriteStartElement("dimension");
                    inspectionPlanXmlWriter.WriteAttributeString("id", dimension.id);
                    inspectionPlanXmlWriter.WriteAttributeString("type", dimension.type);
                    // Writes one featureId child per referenced id, in list order; an empty list
                    // writes none.
                    foreach (string featureId in dimension.featureId)
                    {
                        inspectionPlanXmlWriter.WriteStartElement("featureId");
                        inspectionPlanXmlWriter.WriteAttributeString("value", featureId);
                        inspectionPlanXmlWriter.WriteEndElement();
                    }
                    inspectionPlanXmlWriter.WriteStartElement("guid");
                    inspectionPlanXmlWriter.WriteAttributeString("value", dimension.guid);
                    inspectionPlanXmlWriter.WriteEndElement();
                    inspectionPlanXmlWriter.WriteEndElement();
                }

                // Ends planList only; the root element is still open and is ended automatically
                // when the writer is closed below.
                inspectionPlanXmlWriter.WriteEndElement();

                inspectionPlanXmlWriter.Flush();
                inspectionPlanXmlWriter.Close();
            }
        string s =  builder.ToString();
        s = s.Replace("encoding=\"utf-16\"", "encoding=\"utf-8\"");
        return s;
        }
    }
    #endregion
}
