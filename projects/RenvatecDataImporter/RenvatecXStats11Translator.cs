/*
 * Reads XStats 1.1 data as XML and translates it through the shared feature-definition path. The
 * constructor sets the XML loader and loads the feature definitions. translate needs loaded
 * measured data. It takes the part fields from PartData and the time and station from the
 * transaction. It records the program name and source, then translates the Feature and Dimension
 * nodes found from the transaction node.
 */
using System;
using System.Reflection;
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;

namespace RenvatecDataImporter
{
    /// <summary>
    /// Translates XStats 1.1 data: an ExecutionTransaction (Date and Station attributes) whose
    /// PartData child names the part (PartName, Revision, SerialNumber, ProgramName attributes),
    /// followed by the Feature and Dimension nodes described by the feature definitions.
    /// </summary>
    public class RenvatecXStats11Translator : RenvatecDataTranslator
    {
        public RenvatecXStats11Translator(DataInfo data, String format)
            : base(data, format)
        {
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, GetType().FullName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logName);
            try
            {
                // Definitions are loaded here so they are present for every later translate call.
                loader = new RenvatecXmlLoader();
                loadFeatureDefinitions(xmlFormatFeatureDefinitions);
                logger.LogExit(logName);
            }
            catch (Exception)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        public override RenvatecDataNode getInternalData()
        {
            return measuredData;
        }

        public override object translate(ServiceOptions serviceOptions, StreamingMode streamingMode)
        {
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, GetType().FullName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logName);
            try
            {
                // loadMeasuredData must have run before translate.
                if (measuredData == null)
                {
                    throw new Exception(LogStrings.DataServerNoMeasuredDataLoaded);
                }
                RenvatecDataNode transaction = finder.getDataNode("ExecutionTransaction", measuredData);
                // The part fields sit on PartData, while date and station sit on the transaction
                // node; a missing PartData is refused.
                RenvatecDataNode partData = finder.getChildDataNode("PartData", transaction);
                if (partData == null)
                {
                    throw new Exception(DataServerResources.Properties.Resources.DataServerNoDataFound);
                }
                // Station becomes the part's location; a missing PartName is refused inside
                // startMeasuredPart.
                startMeasuredPart(serviceOptions, partData.getAttributeValue("PartName"), partData.getAttributeValue("SerialNumber"), transaction.getAttributeValue("Date"), transaction.getAttributeValue("Station"));
                // ProgramName is stored under the attribute's own name, and the returned attribute
                // is left unchanged.
                createMeasuredPartAttributeFromNodeAttribute(partData, "ProgramName");
                // Version comes from the document root rather than the transaction.
                Version = measuredData.getAttributeValue("Version");
                processSource("XStats", Version);
                // Feature and Dimension nodes are searched from the transaction node, not from the
                // document root.
                object part = translateDefinedData(transaction, partData.getAttributeValue("Revision"), streamingMode);
                logger.LogExit(logName);
                return part;
            }
            catch (Exception)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Valid only after translate has run.
        /// </summary>
        public override bool guidAdded()
        {
            return masterGuidAdded;
        }
    }
}
