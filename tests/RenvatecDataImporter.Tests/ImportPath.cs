/*
 * Stores measurement data the way the service does. AddData picks a translator by the format the
 * analyzer detects, stores the result through the measured- or theoretical-part logic and returns
 * the stored row id. Sample loads a file from the Samples folder beside the test binaries and
 * suffixes its known identifiers with a NewTag value, so repeated runs against the same database
 * do not collide. Options is one shared settings object that gives the connection name to the
 * business logic and is handed to every translate call.
 */
using System;
using System.IO;
using DataServerCommon;
using DataServerDataContracts;
using MeasuredPartsDomain;
using RenvatecDataImporter;
using TheoreticalPartsDomain;

namespace RenvatecDataImporter.Tests
{
    /// <summary>
    /// Drives the importer classes as DataServerWCFService.addDataWithStreamingMode does
    /// (addData: Full, startTransaction: Start, addTransactionData: Add, endTransaction: End;
    /// native measured and theoretical parts as its DataServerMeasuredPart/DataServerTheoreticalPart branches),
    /// without the service and its fault wrapping.
    /// </summary>
    public static class ImportPath
    {
        /// <summary>
        /// Shared by every caller of AddData; its databaseConnection names the connection for both
        /// business logics.
        /// </summary>
        public static readonly ServiceOptions Options = new ServiceOptions();

        /// <summary>
        /// Returns the id of the stored measured part, or of the theoretical part for native
        /// theoretical data; streamingMode only matters for CoreView, since the PCDMIS and XStats11
        /// branches always translate with Full.
        /// </summary>
        public static long AddData(DataInfo dataInfo, StreamingMode streamingMode = StreamingMode.Full)
        {
            var measuredPartsLogic = new MeasuredPartsBusinessLogic(Options.databaseConnection);
            // Tests also pass a DataInfo with only Data set, so detection works from the content
            // alone; for non-XML or truncated input the tests expect an XmlException from here,
            // before anything is stored.
            DataFormat dataFormat = new RenvatecDataFormatAnalyzer().getDataFormat(dataInfo);
            MEASURED_PARTS newPart;
            switch (dataFormat)
            {
                case DataFormat.PCDMIS:
                    var pcdmis = new RenvatecPcdmisTranslator(dataInfo, dataFormat.ToString());
                    // In each translator branch, loadMeasuredData runs before translate; translate
                    // returns an object that is cast to MEASURED_PARTS.
                    pcdmis.loadMeasuredData();
                    newPart = (MEASURED_PARTS)pcdmis.translate(Options, StreamingMode.Full);
                    measuredPartsLogic.addMeasuredPart(newPart);
                    return newPart.ID;
                case DataFormat.XStats11:
                    var xstats = new RenvatecXStats11Translator(dataInfo, dataFormat.ToString());
                    xstats.loadMeasuredData();
                    newPart = (MEASURED_PARTS)xstats.translate(Options, StreamingMode.Full);
                    measuredPartsLogic.addMeasuredPart(newPart);
                    return newPart.ID;
                case DataFormat.CoreView:
                    var coreView = new RenvatecCoreViewTranslator(dataInfo, dataFormat.ToString(), null);
                    coreView.loadMeasuredData();
                    newPart = (MEASURED_PARTS)coreView.translate(Options, streamingMode);
                    // Full is a whole cycle and Start opens one, so both insert a new row and then
                    // refresh the cycle statistics of the inserted part; Add and End feed an
                    // existing cycle, so the translated part updates that row, and its ID is the
                    // one Start returned.
                    if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.Start)
                    {
                        measuredPartsLogic.addMeasuredPart(newPart);
                        coreView.updateCycleStatistics(newPart, Options);
                    }
                    else
                    {
                        measuredPartsLogic.updateMeasuredPart(newPart);
                    }
                    return newPart.ID;
                case DataFormat.DataServerMeasuredPart:
                    // Data is an object; native parts arrive as serialised XML text, so ToString
                    // yields the text to deserialise.
                    newPart = measuredPartsLogic.deserializeMeasuredPart(dataInfo.Data.ToString());
                    measuredPartsLogic.addMeasuredPart(newPart);
                    return newPart.ID;
                case DataFormat.DataServerTheoreticalPart:
                    var theoreticalPartsLogic = new TheoreticalPartsBusinessLogic(Options.databaseConnection);
                    THEORETICAL_PARTS newTheoreticalPart = theoreticalPartsLogic.deserializeTheoreticalPart(dataInfo.Data.ToString());
                    theoreticalPartsLogic.addTheoreticalPart(newTheoreticalPart, Options.saveTheoreticalEachTime);
                    return newTheoreticalPart.ID;
                // Both failing cases raise DataServerException with DataServerInvalidParameter;
                // they differ only in the message resource.
                case DataFormat.Unknown:
                    throw new DataServerException(DataServerResources.Properties.Resources.DataServerUnknownDataFormatFound, DataServerFaultStatus.DataServerInvalidParameter);
                default:
                    throw new DataServerException(DataServerResources.Properties.Resources.DataServerUnsupportedDataFormat, DataServerFaultStatus.DataServerInvalidParameter);
            }
        }

        /// <summary>
        /// A sample file whose part name, serial number and cell are made unique with tag, so
        /// that every run stores rows of its own.
        /// </summary>
        public static DataInfo Sample(string fileName, string tag)
        {
            // The path is relative to the base directory of the test binaries, so the Samples
            // files have to be in the output folder.
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", fileName));
            // Each token gets "-" plus the tag appended wherever it occurs; with tag 3f9a0c1d2e,
            // CV-BRACKET becomes CV-BRACKET-3f9a0c1d2e, and the tests build their expected names
            // the same way.
            foreach (string token in new[] { "CV-BRACKET", "CV-0001", "CELL-1", "PCD-BRACKET", "PCD-0001", "XS-DOOR", "XS-0001" })
            {
                text = text.Replace(token, token + "-" + tag);
            }
            // Extension comes from the file name, for example .xml for coreview.xml or .dfq for
            // qdas.dfq.
            return new DataInfo { Name = fileName, Path = "NONE", Extension = Path.GetExtension(fileName), Data = text };
        }

        public static string NewTag()
        {
            // The "N" format gives 32 lowercase hex digits without dashes; the first 10 are kept,
            // which makes a short tag that is unlikely to repeat between runs.
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }
    }
}
