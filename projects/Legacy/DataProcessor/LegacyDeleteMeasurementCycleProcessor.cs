/*
 * Deletes a measured part described by a cycle header XML and can announce the deletion on an
 * event bus. The constructor only stores the XML, the bus and the service's event bus flag.
 * processRequest deserializes the header and rebuilds the cycle's serial number and start time
 * from it. It resolves these to a measured-parts ID, deletes that part, and then sends the event
 * if it is enabled.
 */
using System;
using System.Reflection;
using Legacy.CoreView;
using DataServerCommon;
using DataServerResources.Properties;
using MeasuredPartsDomain;
using RenvatecEventManager;
using Legacy.CoreView.ResultFile;
using CoreViewData.ResultFile.Header;

namespace Legacy.DataProcessor
{
    public class LegacyDeleteMeasurementCycleProcessor : LegacyDataProcessor
    {
        #region private fields
        /// <summary>
        /// Serialized ResultFile header, deserialized again on each processRequest call.
        /// </summary>
        private String cycleHeaderXml;
        private EventBus eventBusGateway;
        /// <summary>
        /// Copied from the service options at construction. Later changes to the options are not
        /// seen.
        /// </summary>
        private bool eventBusEnabled;
        #endregion

        #region constructors
        public LegacyDeleteMeasurementCycleProcessor(ServiceOptions options, EventBus eventBus, String xmlData):base(options)
        {
            Type currentContext = MethodBase.GetCurrentMethod().ReflectedType;
            string operation = string.Format(LogStrings.DataServerAPIBaseFormat, currentContext != null ? currentContext.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(operation);
                this.cycleHeaderXml = xmlData;
                this.eventBusGateway = eventBus;
                this.eventBusEnabled = options.eventBusEnabled;
                
                logger.LogExit(operation);
            }
            catch (Exception e)
            {
                if (logger != null)
                {
                    logger.LogExit(operation);
                }
                throw;
            }
        }
        #endregion

        #region methods
        public override Object processRequest()
        {
            Type currentContext = MethodBase.GetCurrentMethod().ReflectedType;
            string operation = string.Format(LogStrings.DataServerAPIBaseFormat, currentContext != null ? currentContext.FullName : string.Empty, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(operation);
                ResultFile rf = new ResultFile();
                rf.DeSerialize(cycleHeaderXml);
                CycleInfo ci = new CycleInfo();
                
                ci.SerialNumber = rf.resultHeader.measurementInformation.cycleInformation.serialNumber;
                string partId = rf.resultHeader.measurementInformation.projectInformation.partName;
                
                // The start time comes from the first processing application named "Measurement
                // Component". If none is present, Start keeps its default value.
                foreach (ProcessingApplication pa in rf.resultHeader.processingApplication)
                {
                    if (pa.appName == "Measurement Component")
                    {
                        // Convert.ToDateTime parses the text using the current culture.
                        ci.Start=Convert.ToDateTime(pa.time);
                        break;
                    }
                }
                // Normalised to UTC so that the lookup and the event both use UTC.
                ci.Start = ci.Start.UtcDateTime;
                
                // The serial number and start time together identify the stored part to delete.
                long measuredpartsId = legacyHelper.retrieveMeasuredPartsId(ci, databaseConfiguration, this.databaseConnection);

                logger.LogInfo(LogStrings.DeletingMeasurementCycleByID + ": " + measuredpartsId + ", " + ci.SerialNumber + ", " + ci.Start);
                measuredPartsBusinessLogic.deleteMeasuredPart(measuredpartsId);
                logger.LogInfo(LogStrings.SuccessfulDeletingMeasurementCycle + ":" + measuredpartsId + ", " + ci.SerialNumber + ", " + ci.Start);
                                
                // The message is sent only after the delete returns. A failed delete throws first,
                // so no event goes out.
                if (eventBusEnabled)
                {
                    eventBusGateway.eventBusSendCycleDeletedMessage(ci.SerialNumber, ci.Start.DateTime);                
                }
                logger.LogExit(operation);
                // An empty StatusInformation signals success. Failures surface as exceptions
                // instead.
                return new StatusInformation();
                                
            }
            catch (Exception e)
            {
                logger.LogExit(operation);
                throw;
            }
        }
        #endregion
    }
}
