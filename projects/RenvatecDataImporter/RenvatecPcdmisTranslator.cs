/*
 * Reads a PCDMIS measurement routine as XML and translates it through the shared
 * feature-definition path. The constructor sets the XML loader and loads the feature definitions.
 * translate needs loaded measured data. It reads the header, starts the measured part, then
 * records the operator attribute and the source. Finally it hands the whole routine to
 * translateDefinedData.
 */
using System;
using System.Reflection;
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;

namespace RenvatecDataImporter
{
    /// <summary>
    /// Translates a PCDMIS measurement routine: a MeasurementRoutine root (Version attribute) with a
    /// MeasurementRoutineHeader (PartName, Revision, SerialNumber, Date, Cell, Operator attributes)
    /// and the Feature and Dimension nodes described by the feature definitions.
    /// </summary>
    public class RenvatecPcdmisTranslator : RenvatecDataTranslator
    {
        public RenvatecPcdmisTranslator(DataInfo data, String format)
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
                RenvatecDataNode header = finder.getDataNode("MeasurementRoutineHeader", measuredData);
                if (header == null)
                {
                    throw new Exception(DataServerResources.Properties.Resources.DataServerNoDataFound);
                }
                // Cell becomes the part's location; a missing PartName is refused inside
                // startMeasuredPart.
                startMeasuredPart(serviceOptions, header.getAttributeValue("PartName"), header.getAttributeValue("SerialNumber"), header.getAttributeValue("Date"), header.getAttributeValue("Cell"));
                // Stored under the name the measured parts repository reads for TransactionInfo.Operator.
                MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES operatorAttribute = createMeasuredPartAttributeFromNodeAttribute(header, "Operator");
                // The attribute is renamed only when one was created.
                if (operatorAttribute != null)
                {
                    operatorAttribute.PART_ATTRIBUTE_NAME = "OPERATOR";
                }
                // Version is read from the routine root, not from the header, and is recorded as
                // the PCDMIS source version.
                Version = measuredData.getAttributeValue("Version");
                processSource("PCDMIS", Version);
                // A null Revision becomes "A" inside translateDefinedData.
                object part = translateDefinedData(measuredData, header.getAttributeValue("Revision"), streamingMode);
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
