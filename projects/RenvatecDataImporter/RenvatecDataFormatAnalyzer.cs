/*
 * Classifies an incoming data payload into a DataFormat value. getDataFormat parses dataInfo.Data
 * into a RenvatecDataNode tree with RenvatecXmlLoader, then runs a chain of predicate methods,
 * each using RenvatecDataNodeFinder to look for marker nodes, and returns the first format that
 * matches or Unknown. Only the PCDMIS check goes further: it validates the raw XML string against
 * an embedded XSD, and the XmlReader validation callback collects messages into the static fields
 * that isPCDMIS then logs. Each method logs entry, logs exit on every return, and rethrows any
 * exception after logging exit.
 */
using DataServerCommon;

namespace RenvatecDataImporter
{
    using System.Xml.Schema;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;
    using System;
    using System.Linq;
    using System.IO;

    /// <summary>
    /// Works out which inspection-report format an RenvatecDataNode tree is in by looking for
    /// characteristic nodes, and can check raw XML against a schema embedded in this assembly. The
    /// logger and the validation state are static, so every instance shares them.
    /// </summary>
    public class RenvatecDataFormatAnalyzer
    {
        /// <summary>
        /// Assigned by the constructor, so each new instance replaces the logger that every
        /// instance and the static validation callback use.
        /// </summary>
        protected static DataServerLogger logger;

        /// <summary>
        /// Stays null until the first validation error arrives, and XsdError creates it then;
        /// isValidXML never clears it, so messages accumulate across validations until a new
        /// instance is constructed.
        /// </summary>
        private static List<String> schemaValidationErrors = null;

        /// <summary>
        /// Cleared by XsdError on any validation event and set back to true by isValidXML before
        /// each read, so it reflects only the most recent validation pass.
        /// </summary>
        private static bool schemaIsValid = true;

        /// <summary>
        /// Resets the shared static state, which affects every other instance as well.
        /// </summary>
        public RenvatecDataFormatAnalyzer()
        {
            logger = new DataServerLogger();
            schemaValidationErrors = null;
            schemaIsValid = true;
        }

        /// <summary>
        /// Validation event handler wired up in isValidXML. It records line number, position and
        /// message for each event and marks the document invalid without checking e.Severity, so
        /// with ReportValidationWarnings enabled a warning fails validation just as an error does.
        /// </summary>
        private static void XsdError(object sender, ValidationEventArgs e)
        {
            string functionReference = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(functionReference);
            try
            {
                if (schemaValidationErrors == null)
                {
                    schemaValidationErrors = new List<String>();
                }
                schemaValidationErrors.Add(string.Format(DataServerResources.Properties.LogStrings.DataServerSchemaValidationError, e.Exception.LineNumber, e.Exception.LinePosition, e.Exception.Message));
                schemaIsValid = false;
            }
            catch (Exception)
            {
                logger.LogExit(functionReference);
                throw;
            }

        }

        /// <summary>
        /// Returns true only if reading the whole string raises no validation events. Malformed XML
        /// is not reported through XsdError: XmlReader throws an XmlException for it, and that
        /// exception propagates to the caller.
        /// </summary>
        private static bool isValidXML(string xmlData, string xsdResourceName)
        {
            // Load the schema
            XmlSchemaSet xsdSet = new XmlSchemaSet();
            // Matching is a case-insensitive substring test, so "PCDMISXSDFile.xsd" matches a
            // resource named with a namespace prefix such as
            // "RenvatecDataImporter.PCDMISXSDFile.xsd"; only the first match is loaded, because of
            // the break below.
            foreach (string name in (Assembly.GetExecutingAssembly().GetManifestResourceNames()))
            {
                if (name.ToLower().Contains(xsdResourceName.ToLower()))
                {
                    Stream xsdStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
                    if (xsdStream == null)
                    {
                        throw new Exception(DataServerResources.Properties.LogStrings.DataServerPCDMISXSDError);
                    }
                    xsdSet.Add(null, XmlReader.Create(xsdStream));
                    break;
                }
            }

            // The set is still empty here only when no resource name matched.
            if (xsdSet.Count == 0)
            {
                throw new Exception(string.Format(DataServerResources.Properties.LogStrings.DataServerFailedToFindPCDMISXSD, xsdResourceName));
            }
            // Validate the xml based off the schema

            XmlReaderSettings settings = new XmlReaderSettings();

            settings.ValidationType = ValidationType.Schema;
            settings.Schemas = xsdSet;
            // ProcessInlineSchema lets schemas declared inside the document take part, and
            // ReportValidationWarnings sends warnings to XsdError, which then counts them as
            // failures.
            settings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessInlineSchema;
            settings.ValidationEventHandler += XsdError;
            // The reset is needed because XsdError only ever sets the flag to false; without it,
            // one earlier failure would make every later document look invalid.
            schemaIsValid = true;
            XmlReader reader = XmlReader.Create(new StringReader(xmlData), settings);

            // Validation happens as nodes are read, so the document must be consumed to the end
            // for every event to fire.
            while (reader.Read()) { }

            return schemaIsValid;
        }

        /// <summary>
        /// True when getDataNode finds an ExecutionTransaction node and that node has a PartData
        /// child according to getChildDataNode; an ExecutionTransaction without PartData gives
        /// false.
        /// </summary>
        private bool isXStats11(RenvatecDataNode data)
        {
            string functionReference = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(functionReference);
            try
            {
                RenvatecDataNodeFinder datanodeFinder = new RenvatecDataNodeFinder();
                RenvatecDataNode execTrans = datanodeFinder.getDataNode("ExecutionTransaction", data);
                if (execTrans != null)
                {
                    if (datanodeFinder.getChildDataNode("PartData", execTrans) != null)
                    {
                        logger.LogExit(functionReference);
                        return true;
                    }
                }
                logger.LogExit(functionReference);
                return false;
            }
            catch (Exception)
            {
                logger.LogExit(functionReference);
                throw;
            }
        }

        /// <summary>
        /// Requires a ResultFile node whose ProcessingApplication nodes number exactly two; with
        /// one or three of them, or a null list, the result is false.
        /// </summary>
        private bool isCoreView(RenvatecDataNode data)
        {
            string functionReference = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(functionReference);
            try
            {
                RenvatecDataNodeFinder datanodeFinder = new RenvatecDataNodeFinder();
                RenvatecDataNode resultFile = datanodeFinder.getDataNode("ResultFile", data);
                if (resultFile != null)
                {
                    List<RenvatecDataNode> lstProcessingApplications = datanodeFinder.getAllDataNodes("ProcessingApplication", resultFile);
                    if (lstProcessingApplications != null)
                    {
                        logger.LogExit(functionReference);
                        return lstProcessingApplications.Count == 2;
                    }
                }

                logger.LogExit(functionReference);
                return false;
            }
            catch (Exception)
            {
                logger.LogExit(functionReference);
                throw;
            }
        }

        /// <summary>
        /// The structural test is cheap and comes first, so the schema validation runs only for
        /// trees that have a MeasurementRoutine with a MeasurementRoutineHeader child. The xml
        /// argument must be the same text that was parsed into data.
        /// </summary>
        private bool isPCDMIS(RenvatecDataNode data, string xml)
        {
            string functionReference = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(functionReference);
            try
            {
                RenvatecDataNodeFinder datanodeFinder = new RenvatecDataNodeFinder();
                RenvatecDataNode measurementRoutine = datanodeFinder.getDataNode("MeasurementRoutine", data);
                if (measurementRoutine != null)
                {
                    RenvatecDataNode measurementRoutineHeader = datanodeFinder.getChildDataNode("MeasurementRoutineHeader", measurementRoutine);
                    if (measurementRoutineHeader != null)
                    {
                        logger.LogInfo(DataServerResources.Properties.LogStrings.DataServerPCDMISValidationAttempt);
                        // Captured so that the success message can report how long validation
                        // took.
                        DateTime before = DateTime.Now;
                        if (!isValidXML(xml,"PCDMISXSDFile.xsd"))
                        {
                            // The list is non-null here, because the only code that makes
                            // isValidXML return false is XsdError, and it adds a message before
                            // clearing the flag.
                            foreach (string error in schemaValidationErrors)
                            {
                                logger.LogError(string.Format(DataServerResources.Properties.LogStrings.DataServerPCDMISErrorValidatingXML, "PCDMISXSDFile.xsd", error),null);
                            }
                            logger.LogExit(functionReference);
                            return false;
                        }
                        logger.LogInfo(string.Format(DataServerResources.Properties.LogStrings.DataServerPCDMISValidationSuccessfull, DateTime.Now - before));
                        logger.LogExit(functionReference);
                        return true;
                    }
                }
                logger.LogExit(functionReference);
                return false;
            }
            catch (Exception)
            {
                logger.LogExit(functionReference);
                throw;
            }

        }

        /// <summary>
        /// True when getDataNode finds a node with the given name; nothing about the node's content
        /// is checked.
        /// </summary>
        private bool nodeExists(RenvatecDataNode data, string searchString)
        {
            string functionReference = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(functionReference);
            try
            {
                RenvatecDataNodeFinder datanodeFinder = new RenvatecDataNodeFinder();
                RenvatecDataNode node = datanodeFinder.getDataNode(searchString, data);
                if (node != null)
                {
                    logger.LogExit(functionReference);
                    return true;
                }
                logger.LogExit(functionReference);
                return false;
            }
            catch (Exception)
            {
                logger.LogExit(functionReference);
                throw;
            }
        }

        /// <summary>
        /// Throws DataServerException when dataInfo or its Data is null. Otherwise it parses the
        /// data once and tries the format predicates in a fixed order, so a payload with markers of
        /// several formats gets the first one that matches.
        /// </summary>
        public DataFormat getDataFormat(DataServerDataContracts.DataInfo dataInfo)
        {
            string functionReference = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(functionReference);
            try
            {
                // Exit is logged before the throw, because the catch below logs exit again as the
                // exception passes through it.
                if (dataInfo == null)
                {
                    logger.LogExit(functionReference);
                    throw new DataServerException(DataServerResources.Properties.Resources.DataServerNoDataFound);
                }
                if (dataInfo.Data == null)
                {
                    logger.LogExit(functionReference);
                    throw new DataServerException(DataServerResources.Properties.Resources.DataServerNoDataFound);
                }
                RenvatecXmlLoader xmlLoader = new RenvatecXmlLoader();
                // Parsed once and shared by all the predicates below, while isPCDMIS also receives
                // the raw string for schema validation.
                RenvatecDataNode ahead = xmlLoader.loadData(dataInfo.Data);

                // The order of these checks decides the result when the data has the marks of
                // several formats. CoreView wins over XStats11, XStats11 over PCDMIS, and
                // MEASURED_PART wins over THEORETICAL_PART.
                if (isCoreView(ahead))
                {
                    logger.LogExit(functionReference);
                    return DataFormat.CoreView;
                }
                else if (isXStats11(ahead))
                {
                    logger.LogExit(functionReference);
                    return DataFormat.XStats11;
                }
                else if (isPCDMIS(ahead, (string)dataInfo.Data))
                {
                    logger.LogExit(functionReference);
                    return DataFormat.PCDMIS;
                }
                else if (nodeExists(ahead, "MEASURED_PART"))
                {
                    logger.LogExit(functionReference);
                    return DataFormat.DataServerMeasuredPart;
                }
                else if (nodeExists(ahead, "THEORETICAL_PART"))
                {
                    logger.LogExit(functionReference);
                    return DataFormat.DataServerTheoreticalPart;
                }
                // Reached when no marker matched, or when a PCDMIS-shaped document failed schema
                // validation.
                logger.LogExit(functionReference);
                return DataFormat.Unknown;
            }
            catch (Exception)
            {
                // "throw;" rethrows the original exception with its stack trace, so callers see
                // the real failure point after exit has been logged.
                logger.LogExit(functionReference);
                throw;
            }
        }
    }
}
