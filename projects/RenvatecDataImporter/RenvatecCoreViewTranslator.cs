/*
 * Turns a loaded measurement result tree into a measured part entity with its features,
 * dimensions, feature-dimension links and part attributes. It also builds a matching theoretical
 * part and adds to a master theoretical part any features, dimensions and links it lacks.
 * translate copies service options into inherited fields and calls processInternalData, which
 * hands off to processResultFile. That method runs fixed stages in order: header, flattening
 * features and nested dimensions into two lists, features, dimensions, a master update and reload,
 * relationships, a second master update, user attributes, then saving and logging. StreamingMode
 * decides what a call does: Full or Start creates a new part and checks it is not a duplicate,
 * other modes reload an existing part, and Full or End adds closing attributes and marks the cycle
 * complete. updateCycleStatistics is a separate public call that writes per-status percentages for
 * a saved part.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Collections.Generic;
using System.Security.Cryptography;

using RenvatecEventManager;
using DataServerResources;
using DataServerResources.Properties;
using DataServerCommon;
using DataServerDataContracts;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;

namespace RenvatecDataImporter
{
    /// <summary>
    /// Keeps per-import state in fields shared by its private stages, so one instance runs one
    /// translation at a time and each stage depends on what the previous stage left in
    /// measuredPart, theoreticalPart and the two flattened lists.
    /// </summary>
    public class RenvatecCoreViewTranslator : RenvatecDataTranslator
    { 
        /// <summary>
        /// Filled by buildFeatureAndDimensionList with one entry per Feature node, in document
        /// order. processFeatures and processFeatureDimensionRelationships both iterate it, so it
        /// must be built before either runs; it is null until then.
        /// </summary>
        private List<CoreViewFeature> coreViewFeatures;
        /// <summary>
        /// One flat list of every Dimension node under every feature, each tagged with the name of
        /// the feature it was nested in. Relationships are later rebuilt by matching that name
        /// against feature names, because the Dimensions subtree is detached from each feature node
        /// while this list is built.
        /// </summary>
        private List<CoreViewDimension> coreViewDimensions;
        /// <summary>
        /// May be null when the constructor receives no bus. It is only dereferenced inside blocks
        /// guarded by eventBusEnabled, which translate copies from the service options.
        /// </summary>
        EventBus eventBus;

        // Performance
        private  int numFeatures;
        /// <summary>
        /// Set to coreViewDimensions.Count, so repeated dimension names that processDimension skips
        /// are still counted; the same holds for numFeatures and features.
        /// </summary>
        private  int numDimensions;
        /// <summary>
        /// Reset to zero at the start of each relationships pass and incremented only when a new
        /// measured feature-dimension link is created, so links found as already present are not
        /// counted.
        /// </summary>
        private  int numFeatureDimensionRelationships;
        /// <summary>
        /// Adds the child count of each user attribute section, including entries later skipped
        /// because their key or value is null. It is reset only when a UserAttributes node exists,
        /// so an import without one logs whatever value was left from an earlier run.
        /// </summary>
        private  int numUserAttributes;
        /// <summary>
        /// Holds the result of the first updateMasterTheoretical call in processResultFile; the
        /// second call's result is discarded. guidAdded returns this value, and it stays false
        /// until a translation has run.
        /// </summary>
        private  bool featureDimensionGuidAdded;
        /// <summary>
        /// Each timing string is a TimeSpan text produced by subtracting DateTime.Now readings, for
        /// example "00:00:01.2500000" for one and a quarter seconds. A stage that is skipped in the
        /// current streaming mode leaves its string null, and String.Format writes null as empty
        /// text in the statistics log.
        /// </summary>
        private string timeToProcessFeature;
        private string timeToProcessHeader;
        private string timeToBuildFeatureDimensionList;
        private string timeToProcessDimensions;
        private string timeToProcessFeatureDimensionRelationships;
        private string timeToProcessUserAttributes;
        private string timeToSaveTheoretical;
        private string timeToSaveBinary;
        private string timeToUpdateMasterTheoretical;
        private string timeToUpdateMasterTheoreticalRelationships;

        /// <summary>
        /// Sets the inherited loader to an XML loader so the base class can read the source data
        /// into measuredData. The event bus is optional; passing none is only workable while
        /// eventBusEnabled stays false.
        /// </summary>
        public RenvatecCoreViewTranslator(DataInfo data, String format, EventBus eventManager = null)
            : base(data, format)
        {
            // Most methods here build the same log label from the reflected type's full name and
            // the method name. ReflectedType can be null for a method not declared on a type,
            // hence the fallback to an empty string.
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                loader = new RenvatecXmlLoader();
                eventBus = eventManager;

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                // Exit is logged before the rethrow so entry and exit lines stay paired in the
                // log; the bare throw keeps the original exception and stack trace for the caller.
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Returns the raw tree read by the loader, not the translated part. The value is null when
        /// nothing has been loaded yet.
        /// </summary>
        public override RenvatecDataNode getInternalData()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                logger.LogExit(logName);
                return measuredData;
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Entry point for a translation: checks that data was loaded, copies the options that
        /// later stages read from inherited fields, then returns the measured part built by
        /// processInternalData.
        /// </summary>
        public override Object translate(ServiceOptions serviceOptions, StreamingMode streamingMode)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // Without a loaded tree every later finder lookup would fail, so the call stops
                // here with a plain exception instead.
                if (measuredData == null)
                {
                    logger.LogExit(logName);
                    throw new System.Exception(LogStrings.DataServerNoMeasuredDataLoaded);
                }

                // These four assignments must precede processing: databaseName feeds the duplicate
                // check in processProcessingApplications, saveOriginalData gates saveBinary and
                // its log line, and eventBusEnabled gates every bus message.
                databaseName = serviceOptions.databaseConnection;
                storeTheoreticalWithMeasured = serviceOptions.saveTheoreticalEachTime;
                saveOriginalData = serviceOptions.saveSourceData;
                eventBusEnabled = serviceOptions.eventBusEnabled;

                // Process the data read
                Object returnData = processInternalData(streamingMode, serviceOptions);

                logger.LogExit(logName);
                return returnData;
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Builds or reloads measuredPart from the ProcessingApplications section of the header. In
        /// Full or Start mode it creates a new part, adds one timing attribute per application and
        /// rejects a part that already exists; in other modes it loads the existing part identified
        /// by the measurement component's time and cell location.
        /// </summary>
        private void processProcessingApplications(RenvatecDataNode parent, StreamingMode streamingMode)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // Get the ProcessingApplication node
                RenvatecDataNode processingApplication = finder.getDataNode("ProcessingApplications", parent);
                // getAllDataNodes receives the single ProcessingApplications container, so only
                // that section's ProcessingApplication entries are processed.
                List<RenvatecDataNode> processingApplications = finder.getAllDataNodes("ProcessingApplication", processingApplication);

                // Build the measured part attributes
                if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.Start)
                {
                    // A new part is created only in modes that start a cycle; other modes must
                    // find and load an existing part in the loop below, or measuredPart keeps
                    // whatever it held before this call.
                    measuredPart = new MEASURED_PARTS();
                    measuredPart.MEASURED_PART_ATTRIBUTES = new List<MEASURED_PART_ATTRIBUTES>();
                }
                 
                // Each application node supplies a name and a time; the attribute built from them
                // is named by joining the two, for example an application named "Measurement
                // Component" yields the attribute name "Measurement Component Time".
                foreach (RenvatecDataNode node in processingApplications)
                {
                    RenvatecDataNode application = finder.getDataNode("ApplicationName", node);
                    RenvatecDataNode time = finder.getDataNode("Time", node);
                    // MeasurementInformation is looked up under the header passed in, not under
                    // the application node, so each iteration gets the same node.
                    RenvatecDataNode measure = finder.getDataNode("MeasurementInformation", parent);

                    // Build the measured part and its attributes
                    if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.Start)
                    {
                        // Build the measured part attribute
                        MEASURED_PART_ATTRIBUTES attribute = new MEASURED_PART_ATTRIBUTES
                        {
                            PART_ATTRIBUTE_NAME = String.Format("{0} {1}", application.Value, "Time"),
                            VALUE = time.Value,
                            ATTRIBUTE_TYPE = PartAttributeType.MeasurementInformation.ToString()
                        };

                        // Check for existing parts... don't store measurement unless all is new
                        // Looking for a CMM application and a unique start time
                        if (application.Value.Equals("Measurement Component"))
                        {
                            // DateTimeOffset.Parse keeps any offset in the text, and UtcDateTime
                            // converts it, so a time written as 10:00 with offset +02:00 is stored
                            // as 08:00 UTC.
                            if (time.Value != null)
                            {
                                // The lookup object uses databaseName as its connection argument,
                                // which translate copied from the service options.
                                MeasuredPartsDomain.MeasuredPartsBusinessLogic lookup = new MeasuredPartsDomain.MeasuredPartsBusinessLogic(databaseName);

                                // Build a part
                                measuredPart.DATE_TIME = DateTimeOffset.Parse(time.Value).UtcDateTime;

                                // Find the serial number
                                RenvatecDataNode serialNode = finder.getDataNode("SerialNumber", measure);
                                // DATE_TIME is already set at this point, but the part is rejected
                                // before any attribute is added if the serial number node is
                                // missing.
                                if (serialNode == null)
                                {
                                    throw new DataServerException(DataServerResources.Properties.Resources.DataServerNoDataFound, DataServerFaultStatus.ItemNotFound);
                                }
                                else if (lookup.transactionExists(measuredPart.DATE_TIME, serialNode.Value))
                                {  
                                    // A part with the same UTC time and serial number is treated
                                    // as already imported; the ItemExists fault stops the whole
                                    // translation before features, dimensions or saves happen.
                                    logger.LogExit(logName);
                                    throw new DataServerException(DataServerResources.Properties.Resources.DataServerItemExists, DataServerFaultStatus.ItemExists);
                                }
                            }
                            else
                            {
                                // A measurement component without a time cannot be checked for
                                // duplicates or identified later, so the import stops.
                                throw new System.Exception(LogStrings.DataServerProcessingUnableToFindMeasurementComponentTime);
                            }
                        }

                        // Reached for every application in Full or Start mode, and for the
                        // measurement component only after both checks passed.
                        measuredPart.MEASURED_PART_ATTRIBUTES.Add(attribute);
                    }
                    else if (application.Value.Equals("Measurement Component"))
                    {
                        // Load a measured part for updating with attributes
                        String location = finder.getDataNode("CellInformation", measure).Value;
                        // Middle and end stream chunks identify the part by its measurement time
                        // converted to UTC, as the Start chunk stored it, together with the
                        // CellInformation value used as location.
                        measuredPart = LoadMeasuredPart(Convert.ToDateTime(time.Value).ToUniversalTime(), location);
                        // A chunk that arrives with no matching earlier Start part has nothing to
                        // update, so the import fails.
                        if (measuredPart == null)
                        {
                            throw new System.Exception(LogStrings.DataServerProcessingStreamingModeUnableToFind);
                        }

                        // A loaded part may come back without an attribute list; later stages add
                        // attributes to it, so an empty list is supplied.
                        if (measuredPart.MEASURED_PART_ATTRIBUTES == null)
                        {
                            measuredPart.MEASURED_PART_ATTRIBUTES = new List<MEASURED_PART_ATTRIBUTES>();
                        }
                    }
                }

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Fills the part's name, serial number, location and status from MeasurementInformation,
        /// loads theoretical settings for the part name and CAD version, and, in Full or End mode,
        /// stores the fixed set of measurement fields as part attributes.
        /// </summary>
        private void processMeasurementInformation(RenvatecDataNode parent, StreamingMode streamingMode)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // Get the MeasurementInformation node
                RenvatecDataNode measure = finder.getDataNode("MeasurementInformation", parent);

                // Build the measured part and its attributes
                if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.Start)
                {
                    // Get the measured part name
                    RenvatecDataNode name = finder.getDataNode("PartName", measure);
                    // The part name is required only when a new part is being built; later chunks
                    // reuse the name from the reloaded part for the theoretical lookup below.
                    if (name == null)
                    {
                        throw new Exception(DataServerResources.Properties.Resources.DataServerPartNameNotFound);
                    }
                    else
                    {
                        measuredPart.NAME = name.Value;
                    }
                }

                // Get the Theoretical version
                RenvatecDataNode version = finder.getDataNode("CadVersion", measure);
                // Unlike the part name, the CAD version node is required in every mode because the
                // theoretical settings are always loaded.
                if (version == null)
                {
                    throw new Exception("CadVersion XML node not found");
                }

                // The cad version can be an empty node
                if (version.Value == null)
                {
                    // Only the local variable is replaced by a node holding "A"; the XML tree is
                    // unchanged, so the CadVersion attribute created further down still reads the
                    // original empty node.
                    version = new RenvatecDataNode("CadVersion", "A");
                }

                // Load the theoretical part
                processTheoreticalSettings(measuredPart.NAME, version.Value, streamingMode);

                // Skip this part for the event bus version of the theoretical
                if (streamingMode != StreamingMode.EventBusTheoretical)
                {
                    // Build a part
                    RenvatecDataNode serialNode = finder.getDataNode("SerialNumber", measure);
                    // Serial number and location are copied in every mode except
                    // EventBusTheoretical; a missing node leaves the part's existing value in
                    // place.
                    if (serialNode != null)
                    {
                        measuredPart.SERIAL_NUMBER = serialNode.Value;
                    }

                    RenvatecDataNode locationNode = finder.getDataNode("CellInformation", measure);
                    if (locationNode != null)
                    {
                        measuredPart.LOCATION = locationNode.Value;
                    }
                }

                // Lump the measurement information pieces into the user attributes;  filter that out in the future.
                if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.End)
                {
                    // These attributes are stored only when the cycle is ending, so a streamed
                    // part gets them once, from its final chunk.
                    createMeasuredPartAttributeFromChildNodeValue(measure, "ProjectName", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "CadName", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "CadVersion", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "ProgramType", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "SplitNumber", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "VisualSetupName", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "BundleSetupName", PartAttributeType.MeasurementInformation);
                    MEASURED_PART_ATTRIBUTES cycleStatus = createMeasuredPartAttributeFromChildNodeValue(measure, "MeasurementCycleStatus", PartAttributeType.MeasurementInformation);
                    // The cycle status doubles as the part STATUS, which is sent with the feature
                    // received and cycle complete bus messages.
                    if (cycleStatus != null)
                    {
                        measuredPart.STATUS = cycleStatus.VALUE;
                    }
                    createMeasuredPartAttributeFromChildNodeValue(measure, "NumberPointMeasured", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "NumberPointFailedToMeasure", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "NumberPointRejected", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "CtoFullPath", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromChildNodeValue(measure, "MeasurementType", PartAttributeType.MeasurementInformation);
                }

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Runs the three header steps in a required order: processProcessingApplications creates
        /// or loads measuredPart, processMeasurementInformation then fills fields on that part, and
        /// processSource is last, called with the label "CoreView" and no further argument.
        /// </summary>
        private void processResultHeader(RenvatecDataNode parent, StreamingMode streamingMode)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // The same header node is handed to both processing steps, and each looks up its
                // own section under it.
                RenvatecDataNode header = finder.getDataNode("ResultHeader", parent);
                 processProcessingApplications(header, streamingMode);
                 processMeasurementInformation(header, streamingMode);
                 processSource("CoreView", null);

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Chooses, from the feature's SUBTYPE, which node holds the measured geometry and which
        /// characteristics to read from it, then sets FEATURE_TYPE to a broader family name. For
        /// example "Stud" reads CylinderFeature then Actual, adds CenterPoint, Normal, Diameter and
        /// Height, and becomes "Cylinder". An unrecognised subtype throws and aborts the whole
        /// import.
        /// </summary>
        private void processMeasuredFeatureGeometry(RenvatecDataNode feature, MEASURED_FEATURES measuredFeature)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                switch (measuredFeature.SUBTYPE)
                {
                    // Both hole types read their centre, normal and diameter straight from the
                    // feature's Actual node.
                    case "RoundHole":                                           // Circle
                    case "FlangedRndHole":                                      // Circle
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Actual", feature);

                            createMeasuredPoint3Characteristic("CenterPoint", nodeActual, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredVector3Characteristic("Normal", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredDoubleCharacteristic("Diameter", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "Circle";
                        }
                        break;

                    case "EdgePoint":                                           // Point
                    case "RoundEdgePoint":                                      // Point
                    case "HemPoint":                                            // Point
                    case "HemLinePoint":                                        // Point
                    case "SurfacePoint":                                        // Point
                    case "TrimPoint":                                           // Point
                    case "TrimLinePoint":                                       // Point
                        {
                            // The point subtypes keep their data one level down in a Point node:
                            // its Type is stored as a string, then its Actual node supplies the
                            // position, normal and direction.
                            RenvatecDataNode nodePoint = finder.getChildDataNode("Point", feature);
                            createMeasuredStringCharacteristic("Type", nodePoint, false, measuredFeature.CHARACTERISTICS, null, null);

                            RenvatecDataNode nodeActual = finder.getDataNode("Actual", nodePoint);
                            createMeasuredPoint3Characteristic("Point", nodeActual, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredVector3Characteristic("Normal", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredVector3Characteristic("Direction", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "Point";
                        }
                        break;

                    case "SymmetryLine":                                        // Line
                        {
                            // A symmetry line stores its data in a ConstructedPoint node rather
                            // than an Actual node, and the Actual point is read from that node
                            // itself.
                            RenvatecDataNode nodePoint = finder.getChildDataNode("ConstructedPoint", feature);

                            createMeasuredStringCharacteristic("NominalsCalculated", nodePoint, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredStringCharacteristic("Method", nodePoint, false, measuredFeature.CHARACTERISTICS, null, null);

                            RenvatecDataNode nodeList = finder.getChildDataNode("BaseFeetList", nodePoint);
                            // Nodes named Feet and Using are excluded when the BaseFeetList
                            // entries become user-defined characteristics.
                            List<String> ignoreHistnodes = new List<String> { "Feet", "Using" };

                            createMeasuredUserDefinedCharacteristicSet("BaseFeet", nodeList, ignoreHistnodes, measuredFeature.CHARACTERISTICS);
                            createMeasuredPoint3Characteristic("Actual", nodePoint, false, measuredFeature.CHARACTERISTICS, null);
                            measuredFeature.FEATURE_TYPE = "Line";
                        }
                        break;

                    // The theoretical side groups RectangularHole with the slot types and labels
                    // it "Slot", so measured and theoretical FEATURE_TYPE differ for this subtype,
                    // while the characteristics read match apart from the Endtype added in
                    // processFeature.
                    case "RectangularHole":                                     // Rect
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Actual", feature);
                            createMeasuredPoint3Characteristic("CenterPoint", nodeActual, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredVector3Characteristic("ActualNormal", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredVector3Characteristic("MajorDir", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredDoubleCharacteristic("MajorLength", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredDoubleCharacteristic("MinorLength", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "Rectangular";
                        }
                        break;

                    case "Slot":                                                // Slot
                    case "FlangedSlot":                                         // Slot
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Actual", feature);
                            createMeasuredPoint3Characteristic("CenterPoint", nodeActual, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredVector3Characteristic("ActualNormal", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredVector3Characteristic("MajorDir", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredDoubleCharacteristic("MajorLength", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredDoubleCharacteristic("MinorLength", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "Slot";
                        }
                        break;

                    // These two subtypes carry two points with two normals in one Actual node, and
                    // both become the "Point" family like the single-point subtypes.
                    case "ComboPoint":                                          // Point
                    case "TornadoPoint":                                        // Point
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Actual", feature);
                            createMeasuredPoint3Characteristic("Point1", nodeActual, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredPoint3Characteristic("Point2", nodeActual, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredVector3Characteristic("Normal1", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredVector3Characteristic("Normal2", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "Point";
                        }
                        break;

                    // A hex hole is measured through an inscribed Circle node, so its Actual node
                    // is two levels below the feature.
                    case "HexHole":                                             // Circle
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Circle", feature);
                            RenvatecDataNode nodeActual1 = finder.getDataNode("Actual", nodeActual);
                            createMeasuredPoint3Characteristic("CenterPoint", nodeActual1, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredVector3Characteristic("Normal", nodeActual1, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredDoubleCharacteristic("Diameter", nodeActual1, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "Circle";
                        }
                        break;

                    // A sphere has no normal; only centre and diameter are read, from the Actual
                    // node below CircleSphere.
                    case "Sphere":                                              // Sphere
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("CircleSphere", feature);
                            RenvatecDataNode nodeActual1 = finder.getDataNode("Actual", nodeActual);

                            createMeasuredPoint3Characteristic("CenterPoint", nodeActual1, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredDoubleCharacteristic("Diameter", nodeActual1, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "Sphere";
                        }
                        break;

                    case "Cylinder":                                            // Cylinder
                    case "Stud":                                                // Cylinder
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("CylinderFeature", feature);
                            RenvatecDataNode nodeActual1 = finder.getDataNode("Actual", nodeActual);

                            createMeasuredPoint3Characteristic("CenterPoint", nodeActual1, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredVector3Characteristic("Normal", nodeActual1, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredDoubleCharacteristic("Diameter", nodeActual1, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredDoubleCharacteristic("Height", nodeActual1, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "Cylinder";
                        }
                        break;

                    // Besides point, normal and flatness, a plane's corner points are read from
                    // the Corners node under Actual as one set of Point characteristics.
                    case "Plane":                                               // Plane
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Actual", feature);

                            createMeasuredPoint3Characteristic("PlanePoint", nodeActual, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredVector3Characteristic("PlaneNormal", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);

                            RenvatecDataNode nodeCorners = finder.getDataNode("Corners", nodeActual);
                            createMeasuredPoint3CharacteristicSet("Point", nodeCorners, measuredFeature.CHARACTERISTICS, null);

                            createMeasuredDoubleCharacteristic("Flatness", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "Plane";
                        }
                        break;

                    // KeyNormal is created as a point characteristic, like the two centres, while
                    // the two radii are doubles.
                    case "KeyHole":                                             // Key hole
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Actual", feature);
                            createMeasuredPoint3Characteristic("KeyNormal", nodeActual, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredPoint3Characteristic("LCenter", nodeActual, false, measuredFeature.CHARACTERISTICS, null); 
                            createMeasuredPoint3Characteristic("SCenter", nodeActual, false, measuredFeature.CHARACTERISTICS, null);
                            createMeasuredDoubleCharacteristic("LRadius", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            createMeasuredDoubleCharacteristic("SRadius", nodeActual, false, measuredFeature.CHARACTERISTICS, null, null);
                            measuredFeature.FEATURE_TYPE = "KeyHole";
                        }
                        break;

                    // New subtypes need a case here and a matching case in
                    // processTheoreticalFeatureGeometry, or files containing them cannot be
                    // imported.
                    default:
                        {
                            throw new System.Exception(String.Format("{0}: {1}", Resources.DataServerUnsupportedFeatureType, measuredFeature.SUBTYPE));
                        }
                }

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Same dispatch as processMeasuredFeatureGeometry but reads the Nominal nodes and writes
        /// theoretical characteristics. The two switches accept the same set of subtypes, so a
        /// feature that passes the measured switch also passes this one.
        /// </summary>
        private void processTheoreticalFeatureGeometry(RenvatecDataNode feature, THEORETICAL_FEATURES theoreticalFeature)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                switch (theoreticalFeature.SUBTYPE)
                {
                    case "RoundHole":                                           // Circle
                    case "FlangedRndHole":                                      // Circle
                        {
                            // The same node layout as the measured case, with Nominal in place of
                            // Actual.
                            RenvatecDataNode nodeActual = finder.getDataNode("Nominal", feature);

                            createTheoreticalPoint3Characteristic("CenterPoint", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalVector3Characteristic("Normal", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalDoubleCharacteristic("Diameter", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            theoreticalFeature.FEATURE_TYPE = "Circle";
                        }
                        break;

                    case "EdgePoint":                                           // Point
                    case "RoundEdgePoint":                                      // Point
                    case "HemPoint":                                            // Point
                    case "HemLinePoint":                                        // Point
                    case "SurfacePoint":                                        // Point
                    case "TrimPoint":                                           // Point
                    case "TrimLinePoint":                                       // Point
                        {
                            RenvatecDataNode nodePoint = finder.getChildDataNode("Point", feature);
                            createTheoreticalStringCharacteristic("Type", nodePoint, false, theoreticalFeature.CHARACTERISTICS, null, null);

                            RenvatecDataNode nodeActual = finder.getDataNode("Nominal", nodePoint);
                            createTheoreticalPoint3Characteristic("Point", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalVector3Characteristic("Normal", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalVector3Characteristic("Direction", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            theoreticalFeature.FEATURE_TYPE = "Point";
                        }
                        break;

                    case "SymmetryLine":                                        // Line
                        {
                            RenvatecDataNode nodeConstructedPoint = finder.getChildDataNode("ConstructedPoint", feature);
                            // For a symmetry line only the nominal point is kept; the method,
                            // flags and base feet stored on the measured side have no theoretical
                            // counterpart.
                            createTheoreticalPoint3Characteristic("Nominal", nodeConstructedPoint, false, theoreticalFeature.CHARACTERISTICS, null);
                            theoreticalFeature.FEATURE_TYPE = "Line";
                        }
                        break;

                    // RectangularHole shares the slot branch here, so its theoretical FEATURE_TYPE
                    // is "Slot".
                    case "Slot":                                                // Slot
                    case "RectangularHole":                                     // Rect
                    case "FlangedSlot":                                         // Slot
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Nominal", feature);
                            createTheoreticalPoint3Characteristic("CenterPoint", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalVector3Characteristic("ActualNormal", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalVector3Characteristic("MajorDir", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalDoubleCharacteristic("MajorLength", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalDoubleCharacteristic("MinorLength", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            theoreticalFeature.FEATURE_TYPE = "Slot";
                        }
                        break;

                    case "ComboPoint":                                          // Point
                    case "TornadoPoint":                                        // Point
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Nominal", feature);
                            createTheoreticalPoint3Characteristic("Point1", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalPoint3Characteristic("Point2", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalVector3Characteristic("Normal1", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalVector3Characteristic("Normal2", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            theoreticalFeature.FEATURE_TYPE = "Point";
                        }
                        break;

                    case "HexHole":                                             // Circle
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Circle", feature);
                            RenvatecDataNode nodeActual1 = finder.getDataNode("Nominal", nodeActual);
                            createTheoreticalPoint3Characteristic("CenterPoint", nodeActual1, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalVector3Characteristic("Normal", nodeActual1, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalDoubleCharacteristic("Diameter", nodeActual1, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            theoreticalFeature.FEATURE_TYPE = "Circle";
                        }
                        break;

                    case "Sphere":                                              // Sphere
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("CircleSphere", feature);
                            RenvatecDataNode nodeActual1 = finder.getDataNode("Nominal", nodeActual);

                            createTheoreticalPoint3Characteristic("CenterPoint", nodeActual1, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalDoubleCharacteristic("Diameter", nodeActual1, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            theoreticalFeature.FEATURE_TYPE = "Sphere";
                        }
                        break;

                    case "Cylinder":                                            // Cylinder
                    case "Stud":                                                // Cylinder
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("CylinderFeature", feature);
                            RenvatecDataNode nodeActual1 = finder.getDataNode("Nominal", nodeActual);
                            createTheoreticalPoint3Characteristic("CenterPoint", nodeActual1, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalVector3Characteristic("Normal", nodeActual1, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalDoubleCharacteristic("Diameter", nodeActual1, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalDoubleCharacteristic("Height", nodeActual1, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            theoreticalFeature.FEATURE_TYPE = "Cylinder";
                        }
                        break;

                    case "Plane":                                               // Plane
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Nominal", feature);

                            createTheoreticalPoint3Characteristic("PlanePoint", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalVector3Characteristic("PlaneNormal", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);

                            RenvatecDataNode nodeCorners = finder.getDataNode("Corners", nodeActual);
                            createTheoreticalPoint3CharacteristicSet("Point", nodeCorners, theoreticalFeature.CHARACTERISTICS, null);

                            createTheoreticalDoubleCharacteristic("Flatness", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            theoreticalFeature.FEATURE_TYPE = "Plane";
                        }
                        break;

                    case "KeyHole":                                             // Key hole
                        {
                            RenvatecDataNode nodeActual = finder.getDataNode("Nominal", feature);
                            createTheoreticalPoint3Characteristic("KeyNormal", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null);      
                            createTheoreticalPoint3Characteristic("LCenter", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalPoint3Characteristic("SCenter", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null);
                            createTheoreticalDoubleCharacteristic("LRadius", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            createTheoreticalDoubleCharacteristic("SRadius", nodeActual, false, theoreticalFeature.CHARACTERISTICS, null, null);
                            theoreticalFeature.FEATURE_TYPE = "KeyHole";
                        }
                        break;

                    default:
                        {
                            throw new System.Exception(String.Format("{0}: {1}", Resources.DataServerUnsupportedFeatureType, theoreticalFeature.SUBTYPE));
                        }
                }

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Creates a new theoretical feature on each call, so the per-import theoretical part and
        /// the master each get their own instance. The common characteristics are added before the
        /// geometry ones, and an unsupported subtype throws from processTheoreticalFeatureGeometry.
        /// </summary>
        private THEORETICAL_FEATURES buildTheoreticalFeature(CoreViewFeature feature, string name)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            { 
                THEORETICAL_FEATURES theoreticalFeature = new THEORETICAL_FEATURES
                {
                    NAME = name,
                    SUBTYPE = finder.getChildDataNode("Type", feature.Feature).Value,
                    CHARACTERISTICS = new List<TheoreticalPartsDomain.CHARACTERISTICS>()
                };

                // The true flag is passed only for this i:type characteristic, as in the measured
                // version in processFeature.
                createTheoreticalStringCharacteristic("i:type", feature.Feature, true, theoreticalFeature.CHARACTERISTICS, null, null);
                createTheoreticalStringCharacteristic("Location", feature.Feature, false, theoreticalFeature.CHARACTERISTICS, null, null);
                createTheoreticalIntegerCharacteristic("ID", feature.Feature, false, theoreticalFeature.CHARACTERISTICS);

                processTheoreticalFeatureGeometry(feature.Feature, theoreticalFeature);

                logger.LogExit(logName);
                return theoreticalFeature;
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Adds one measured feature to measuredPart unless a feature with the same name is already
        /// there, builds its theoretical copy when a theoretical part exists, adds it to the master
        /// when the master lacks it, and sends a feature received message when the bus is enabled.
        /// Duplicate names are detected by a linear scan, so the first feature with a given name
        /// wins.
        /// </summary>
        private void processFeature(CoreViewFeature feature)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // The Name child is the key used for every duplicate check and for matching
                // dimensions to features later.
                string name = finder.getChildDataNode("Name", feature.Feature).Value;

                // See if we've processed this feature... should be no need for this check, they are named 1 to n
                bool bFound = false;
                // processFeatures guarantees MEASURED_FEATURES is not null before this loop runs.
                foreach (MEASURED_FEATURES existingFeature in measuredPart.MEASURED_FEATURES)
                {
                    if (existingFeature.NAME == name)
                    {
                        bFound = true;
                        break;
                    }
                }

                // If we have not, process it
                if (!bFound)
                {
                    // Build the measured feature
                    MEASURED_FEATURES measuredFeature = new MEASURED_FEATURES
                    {
                        NAME = name,
                        SUBTYPE = finder.getChildDataNode("Type", feature.Feature).Value,
                        STATUS = finder.getChildDataNode("Status", feature.Feature).Value,
                        CHARACTERISTICS = new List<MeasuredPartsDomain.CHARACTERISTICS>(),
                        MEASURED_PARTS_ID = measuredPart.ID
                    };

                    // These common characteristics come before the subtype-specific ones, and the
                    // measured feature takes MEASURED_PARTS_ID from the part as it stands now.
                    createMeasuredStringCharacteristic("i:type", feature.Feature, true, measuredFeature.CHARACTERISTICS, null, null);
                    createMeasuredStringCharacteristic("Location", feature.Feature, false, measuredFeature.CHARACTERISTICS, null, null);
                    createMeasuredIntegerCharacteristic("ID", feature.Feature, false, measuredFeature.CHARACTERISTICS);

                    // Endtype is read only for rectangular holes, and only on the measured side.
                    if (measuredFeature.SUBTYPE == "RectangularHole")
                    {
                        createMeasuredStringCharacteristic("Endtype", feature.Feature, false, measuredFeature.CHARACTERISTICS, null, null);
                    }

                    // Geometry is processed before the feature is added, so an unsupported subtype
                    // throws without leaving a half-built feature in the part.
                    processMeasuredFeatureGeometry(feature.Feature, measuredFeature);
                    measuredPart.MEASURED_FEATURES.Add(measuredFeature);

                    // Did we get any theoretical
                    if (theoreticalPart != null)
                    {
                        // Build the theoretical feature
                        THEORETICAL_FEATURES theoreticalFeature = buildTheoreticalFeature(feature, name);
                        // featuresAdded records which names received theoretical geometry in this
                        // import.
                        theoreticalPart.THEORETICAL_FEATURES.Add(theoreticalFeature);

                        // Save the list so we can check to see if we got the geometry for a dimension
                        featuresAdded.Add(name);
                    }

                    // Build the master, just add in the missing features
                    if (isTheoreticalMaster == false)
                    {
                        // See if it exists... should be no need for this check
                        bool bMasterFound = false;
                        foreach (THEORETICAL_FEATURES existingFeature in masterTheoreticalPart.THEORETICAL_FEATURES)
                        {
                            if (existingFeature.NAME == name)
                            {
                                bMasterFound = true;
                                break;
                            }
                        }

                        // If not, add it in
                        if (bMasterFound == false)
                        {
                            // Build the theoretical feature for the master
                            THEORETICAL_FEATURES theoreticalFeature = buildTheoreticalFeature(feature, name);
                            // theoreticalChanged is set whenever the master gains a feature, and
                            // the name goes into masterFeaturesAdded.
                            theoreticalChanged = true;
                            masterTheoreticalPart.THEORETICAL_FEATURES.Add(theoreticalFeature);

                            // Save the list so we can check to see if we got the geometry for a dimension
                            masterFeaturesAdded.Add(name);
                        }
                    }
                    

                    // Notify the event bus feature received message
                    if (eventBusEnabled)
                    {
                        // The message carries the serial number, time and status set on the part
                        // by the header, plus the feature's name from the flattened list.
                        eventBus.eventBusSendFeatureReceivedMessage(measuredPart.SERIAL_NUMBER, measuredPart.DATE_TIME, feature.Name, measuredPart.STATUS);
                    }
                }

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Prepares the feature lists on both parts and runs processFeature for every flattened
        /// feature in document order. It relies on the header having set measuredPart and the
        /// theoretical settings having set theoreticalPart.
        /// </summary>
        private void processFeatures()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // In case we don't get any
                if (measuredPart.MEASURED_FEATURES == null)
                {
                    measuredPart.MEASURED_FEATURES = new List<MEASURED_FEATURES>();
                }

                // Did we get any theoretical
                if (theoreticalPart.THEORETICAL_FEATURES == null)
                {
                    theoreticalPart.THEORETICAL_FEATURES = new List<THEORETICAL_FEATURES>();
                }

                // The count includes features whose names repeat, which processFeature skips.
                numFeatures = coreViewFeatures.Count;
                foreach (CoreViewFeature feature in coreViewFeatures)
                {
                    processFeature(feature);
                } 

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Builds one tolerance band from the UpperDelta and LowerDelta children of the given limit
        /// node, keeping missing or empty values as null decimals. LIMIT_TYPE is the enum member's
        /// name, so Limit.Trending is stored as "Trending".
        /// </summary>
        private THEORETICAL_LIMITS createTheoreticalLimit(RenvatecDataNode node, DataServerCommon.Limit limitType)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // Build the theoretical limit
                THEORETICAL_LIMITS theoreticalLimit = new THEORETICAL_LIMITS
                {
                    LIMIT_TYPE = limitType.ToString(),
                    UPPER_DELTA = finder.getChildDataNode("UpperDelta", node).getValueAsNullableDecimal(),
                    LOWER_DELTA = finder.getChildDataNode("LowerDelta", node).getValueAsNullableDecimal()
                };

                logger.LogExit(logName);
                return theoreticalLimit;
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Creates a new theoretical dimension on each call, for the same reason as
        /// buildTheoreticalFeature. It stores the ID characteristic, a zero nominal, tolerance
        /// deltas, and three limit bands in the order Tolerance, Trending, Rejected.
        /// </summary>
        private THEORETICAL_DIMENSIONS buildTheoreticalDimension(CoreViewDimension dimension, string name)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                 // Build the theoretical dimension
                 THEORETICAL_DIMENSIONS theoreticalDimension = new THEORETICAL_DIMENSIONS
                {
                    NAME = name,
                    DIMENSION_TYPE = finder.getChildDataNode("Type", dimension.Dimension).Value,
                    CHARACTERISTICS = new List<TheoreticalPartsDomain.CHARACTERISTICS>()
                };

                createTheoreticalIntegerCharacteristic("ID", dimension.Dimension, false, theoreticalDimension.CHARACTERISTICS);

                theoreticalDimension.NOMINAL_VALUE = new decimal(0);                        // The CV theoretical does not include dimension values.

                // The limit sections are all children of Limits; each found node becomes the
                // source for one createTheoreticalLimit call below.
                RenvatecDataNode limits = finder.getChildDataNode("Limits", dimension.Dimension); 
                RenvatecDataNode tolerance = finder.getChildDataNode("Tolerance", limits);
                RenvatecDataNode ok = finder.getChildDataNode("Ok", limits);
                RenvatecDataNode trending = finder.getChildDataNode("Trending", limits);
                RenvatecDataNode outOfTolerance = finder.getChildDataNode("OutOfTolerance", limits);
                RenvatecDataNode rejected = finder.getChildDataNode("Rejected", limits);

                // The dimension's own tolerances are read from the same Tolerance node as the
                // first limit band, so both hold the same deltas.
                theoreticalDimension.LOWER_TOLERANCE = finder.getChildDataNode("LowerDelta", tolerance).getValueAsNullableDecimal();       
                theoreticalDimension.UPPER_TOLERANCE = finder.getChildDataNode("UpperDelta", tolerance).getValueAsNullableDecimal();       

                theoreticalDimension.THEORETICAL_LIMITS = new List<THEORETICAL_LIMITS>() 
                { 
                    createTheoreticalLimit(tolerance, DataServerCommon.Limit.Tolerance),
                    createTheoreticalLimit(trending, DataServerCommon.Limit.Trending),
                    createTheoreticalLimit(rejected, DataServerCommon.Limit.Rejected)
                };         
                
                return theoreticalDimension;
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Adds one measured dimension unless one with the same name already exists, builds its
        /// theoretical copy and adds it to the master when missing. The flattened entry is not
        /// removed when skipped, so if "D1" appears under two features there is one measured D1,
        /// yet processFeatureDimensionRelationships still links it to both features.
        /// </summary>
        private void processDimension(CoreViewDimension dimension)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                string name = finder.getChildDataNode("Name", dimension.Dimension).Value;

                // getMeasuredDimensionByName searches the part's dimensions by name, so the first
                // dimension with a given name wins.
                if (getMeasuredDimensionByName(name) != null)
                {
                    // Found it already processed... output the same dimension multiple times
                    logger.LogExit(logName);
                    return;
                }

                // Build the measured dimension
                MEASURED_DIMENSIONS measuredDimension = new MEASURED_DIMENSIONS
                {
                    NAME = name,
                    DIMENSION_TYPE = finder.getChildDataNode("Type", dimension.Dimension).Value,
                    STATUS = finder.getChildDataNode("Status", dimension.Dimension).Value,
                    DEVIATION = finder.getChildDataNode("Deviation", dimension.Dimension).getValueAsNullableDecimal(),
                    CHARACTERISTICS = new List<MeasuredPartsDomain.CHARACTERISTICS>(),
                    MEASURED_PARTS_ID = measuredPart.ID
                };

                createMeasuredIntegerCharacteristic("ID", dimension.Dimension, false, measuredDimension.CHARACTERISTICS);

                // processDimensions has already ensured MEASURED_DIMENSIONS exists, so the add
                // cannot hit a null list.
                measuredPart.MEASURED_DIMENSIONS.Add(measuredDimension);

                // Did we get any theoretical
                if (theoreticalPart != null)
                {
                    // Build the theoretical dimension
                    THEORETICAL_DIMENSIONS theoreticalDimension = buildTheoreticalDimension(dimension, name);
                    theoreticalPart.THEORETICAL_DIMENSIONS.Add(theoreticalDimension);

                    // Save the list so we can check to see if we got the geometry 
                    dimensionsAdded.Add(name);
                }

                // Build the master, just add in the missing dimension
                if (isTheoreticalMaster == false)
                {
                    // See if it exists... should be no need for this check
                    bool bMasterFound = false;
                    foreach (THEORETICAL_DIMENSIONS existingDimension in masterTheoreticalPart.THEORETICAL_DIMENSIONS)
                    {
                        if (existingDimension.NAME == name)
                        {
                            bMasterFound = true;
                            break;
                        }
                    }

                    // If not, add it in
                    if (bMasterFound == false)
                    {
                        // Build the theoretical dimension for the master
                        THEORETICAL_DIMENSIONS theoreticalDimension = buildTheoreticalDimension(dimension, name);
                        // Any master addition sets theoreticalChanged and records the name in
                        // masterDimensionsAdded.
                        theoreticalChanged = true;
                        masterTheoreticalPart.THEORETICAL_DIMENSIONS.Add(theoreticalDimension);

                        // Save the list so we can check to see if we got the geometry for a dimension
                        masterDimensionsAdded.Add(name);
                    } 
                }
                
                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Prepares the dimension lists on both parts, then processes every flattened dimension
        /// after all features, so each feature named in a dimension entry already exists by the
        /// time relationships are built.
        /// </summary>
        private void processDimensions()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // In case we don't get any
                if (measuredPart.MEASURED_DIMENSIONS == null)
                {
                    measuredPart.MEASURED_DIMENSIONS = new List<MEASURED_DIMENSIONS>();
                }

                // Did we get any theoretical
                if (theoreticalPart.THEORETICAL_DIMENSIONS == null)
                {
                    theoreticalPart.THEORETICAL_DIMENSIONS = new List<THEORETICAL_DIMENSIONS>();
                }

                // As with features, repeated names are counted even though processDimension skips
                // them.
                numDimensions = coreViewDimensions.Count;
                foreach (CoreViewDimension dimension in coreViewDimensions)
                {
                    processDimension(dimension);
                }

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }
 
        /// <summary>
        /// Walks every Feature node under the result file, records its ID, name and node, and moves
        /// each nested Dimension node into the shared dimension list tagged with the feature's
        /// name. The two lists are rebuilt on each call, discarding those of the previous import.
        /// </summary>
        private void buildFeatureAndDimensionList(RenvatecDataNode parent)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                #region build list of features and their dimensions in memory
                // Create a list of features
                coreViewFeatures = new List<CoreViewFeature>();
            
                // Create a separate list of all the dimensions... we don't necessarily know which feature will occur first... we do but 
                // it also could be in xml message with the feature completing last.
                coreViewDimensions = new List<CoreViewDimension>();

                // getAllDataNodes may return null when there are no features, which leaves both
                // lists empty rather than null.
                List<RenvatecDataNode> xmlFeatures = finder.getAllDataNodes("Feature", parent);
                if (xmlFeatures != null)
                {
                    // Create the list of features first
                    foreach (RenvatecDataNode feature in xmlFeatures)
                    {
                        CoreViewFeature ftr = new CoreViewFeature();

                        // Convert.ToInt32 turns a null ID into 0 and throws for text that is not a
                        // whole number, stopping the import.
                        int cviewFeatureID = Convert.ToInt32(finder.getChildDataNode("ID", feature).Value);
                        ftr.ID = cviewFeatureID;

                        ftr.Name = finder.getChildDataNode("Name", feature).Value;
                        ftr.Feature = feature;
                        coreViewFeatures.Add(ftr);

                        // Process dimensions  (Wonder why this wasn't just another array for this node and then here we could have merged them together!?!)
                        List<RenvatecDataNode> dimensions = finder.getAllDataNodes("Dimension", feature);
                        // Dimension nodes are gathered before the Dimensions subtree is detached;
                        // the gathered nodes stay reachable through coreViewDimensions.
                        feature.removeChildNode("Dimensions");
                        if (dimensions != null)
                        {
                            foreach (RenvatecDataNode dimension in dimensions)
                            {
                                // FeatureName is the only record of which feature a dimension came
                                // from, because its parent link in the tree was just removed.
                                CoreViewDimension dim = new CoreViewDimension
                                {
                                    Name = finder.getChildDataNode("Name", dimension).Value,
                                    FeatureName = ftr.Name,
                                    Dimension = dimension
                                };
                                coreViewDimensions.Add(dim);
                            }
                        }
                    }
                }
                #endregion

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Links features to their dimensions on the measured part, the per-import theoretical part
        /// and the master. For each feature it scans the whole flattened dimension list for
        /// matching feature names, so 3 features with 2 dimensions each mean 3 × 6 = 18 comparisons
        /// producing 6 links. A link already on the measured part is skipped, and theoretical links
        /// are made only when the measured one is new.
        /// </summary>
        private void processFeatureDimensionRelationships()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // In case we don't get any
                if (measuredPart.MEASURED_FEATURE_DIMENSIONS == null)
                {
                    measuredPart.MEASURED_FEATURE_DIMENSIONS = new List<MEASURED_FEATURE_DIMENSIONS>();
                }

                // Did we get any theoretical
                if (theoreticalPart.THEORETICAL_FEATURE_DIMENSIONS == null)
                {
                    theoreticalPart.THEORETICAL_FEATURE_DIMENSIONS = new List<THEORETICAL_FEATURE_DIMENSIONS>();
                }

                #region build feature/dimension relationships as found
                // Reset here so the count reflects only this import's new measured links.
                numFeatureDimensionRelationships = 0;
                foreach (CoreViewFeature feature in coreViewFeatures)
                {
                    // Get a list of dimensions for this Feature
                    List<CoreViewDimension> targetDimensions = new List<CoreViewDimension>();
                    foreach (CoreViewDimension dimension in coreViewDimensions)
                    {
                        if (dimension.FeatureName == feature.Name)
                        {
                            targetDimensions.Add(dimension);
                        }
                    }

                    // Create the feature dimension relationship
                    if (targetDimensions.Count > 0)
                    {
                        foreach (CoreViewDimension dimension in targetDimensions)
                        {
                            // See if it exists... should be no need for this check
                            bool bFound = false;
                            foreach (MEASURED_FEATURE_DIMENSIONS existingFeatureDimension in measuredPart.MEASURED_FEATURE_DIMENSIONS)
                            {
                                // Existing measured links are compared by the names of the feature
                                // and dimension they point to.
                                if (existingFeatureDimension.MEASURED_FEATURES.NAME == feature.Name && existingFeatureDimension.MEASURED_DIMENSIONS.NAME == dimension.Name)
                                {
                                    bFound = true;
                                    break;
                                }
                            }

                            // If it doesn't exist
                            if (bFound == false)
                            {
                                // Build the measured feature dimension relationship
                                MEASURED_FEATURE_DIMENSIONS featureDimension = new MEASURED_FEATURE_DIMENSIONS();
                                // Both lookups are by name on measuredPart, so a repeated
                                // dimension name resolves to the one dimension object kept by
                                // processDimension.
                                MEASURED_FEATURES createdFeature = getMeasuredFeatureByName(feature.Name);
                                MEASURED_DIMENSIONS createdDimension = getMeasuredDimensionByName(dimension.Name);
                                featureDimension.MEASURED_FEATURES = createdFeature;
                                featureDimension.MEASURED_DIMENSIONS = createdDimension;
                                measuredPart.MEASURED_FEATURE_DIMENSIONS.Add(featureDimension);
                                numFeatureDimensionRelationships++;

                                // Did we get any theoretical
                                if (theoreticalPart != null)
                                {                    
                                    // Create the missing relationship
                                    THEORETICAL_FEATURE_DIMENSIONS theoreticalFeatureDimension = new THEORETICAL_FEATURE_DIMENSIONS();
                                    // The per-import theoretical objects are found by name,
                                    // matching the names recorded in featuresAdded and
                                    // dimensionsAdded.
                                    THEORETICAL_FEATURES createdTheoreticalFeature = getTheoreticalFeatureByName(theoreticalPart, feature.Name);
                                    THEORETICAL_DIMENSIONS createdTheoreticalDimension = getTheoreticalDimensionByName(theoreticalPart, dimension.Name);
                                    theoreticalFeatureDimension.THEORETICAL_FEATURES = createdTheoreticalFeature;
                                    theoreticalFeatureDimension.THEORETICAL_DIMENSIONS = createdTheoreticalDimension;
                                    theoreticalPart.THEORETICAL_FEATURE_DIMENSIONS.Add(theoreticalFeatureDimension);

                                    // guid checking 
                                    DataServerDataContracts.FeatureDimension fd = new DataServerDataContracts.FeatureDimension()
                                    {
                                        feature = feature.Name,
                                        dimension = dimension.Name
                                    };

                                    // featureDimensionsAdded keeps each new link as a pair of
                                    // names.
                                    featureDimensionsAdded.Add(fd);      
                                }

                                // Create the missing relationship in the master theoretical
                                bool bMasterFound = false;
                                // processResultFile runs updateMasterTheoretical and
                                // LoadMasterTheoreticalPart just before this step, and master
                                // links are compared by the IDs of the master's feature and
                                // dimension objects rather than by names.
                                if (isTheoreticalMaster == false)
                                {
                                    // See if it exists... should be no need for this check 
                                    THEORETICAL_FEATURES featureParent = getTheoreticalFeatureByName(masterTheoreticalPart, feature.Name);
                                    THEORETICAL_DIMENSIONS dimensionParent = getTheoreticalDimensionByName(masterTheoreticalPart, dimension.Name);
                                    foreach (THEORETICAL_FEATURE_DIMENSIONS existingFeatureDimension in masterTheoreticalPart.THEORETICAL_FEATURE_DIMENSIONS)
                                    {
                                        if (existingFeatureDimension.THEORETICAL_FEATURES_ID == featureParent.ID && existingFeatureDimension.THEORETICAL_DIMENSIONS_ID == dimensionParent.ID)
                                        {
                                            bMasterFound = true;
                                            break;
                                        }
                                    }

                                    // If not, add it in
                                    if (bMasterFound == false)
                                    {
                                        // Build the theoretical feature relationship for the master
                                        THEORETICAL_FEATURE_DIMENSIONS theoreticalRelationship = new THEORETICAL_FEATURE_DIMENSIONS();
                                        theoreticalRelationship.THEORETICAL_FEATURES = featureParent;
                                        theoreticalRelationship.THEORETICAL_DIMENSIONS = dimensionParent;
                                        masterTheoreticalPart.THEORETICAL_FEATURE_DIMENSIONS.Add(theoreticalRelationship);

                                        // guid checking theoretical creation
                                        DataServerDataContracts.FeatureDimension fd = new DataServerDataContracts.FeatureDimension()
                                        {
                                            feature = feature.Name,
                                            dimension = dimension.Name
                                        };

                                        // The pair is recorded in masterFeatureDimensionsAdded,
                                        // and the second updateMasterTheoretical call in
                                        // processResultFile runs after this pass.
                                        masterFeatureDimensionsAdded.Add(fd);
                                    } 
                                }
                             }
                        }                             
                    }
                }
#endregion

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Copies the key and value pairs of one named user attribute section onto the part as
        /// attributes whose type is the section name, for example ATTRIBUTE_TYPE
        /// "UserAttributesPart". A missing section adds nothing; an entry whose key or value is
        /// null is skipped but still counted.
        /// </summary>
        private void processUserAttributeSection(RenvatecDataNode node, string name)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // Just create a user defined characteristics for the measured part
                RenvatecDataNode attributeNode = finder.getDataNode(name, node);
                if (attributeNode != null)
                {
                    List<RenvatecDataNode> attributes = attributeNode.Children;
                    if (attributes != null)
                    {
                        numUserAttributes += attributes.Count;
                        foreach (RenvatecDataNode attribute in attributes)
                        {
                            // Each child of the section is expected to hold Key and Value nodes;
                            // entries are kept in document order.
                            RenvatecDataNode key = finder.getDataNode("Key", attribute);
                            RenvatecDataNode value = finder.getDataNode("Value", attribute);
                            if (key.Value != null && value.Value != null)
                            {
                                MEASURED_PART_ATTRIBUTES attr = new MEASURED_PART_ATTRIBUTES();
                                attr.PART_ATTRIBUTE_NAME = key.Value;
                                attr.VALUE = value.Value;
                                attr.ATTRIBUTE_TYPE = name;

                                measuredPart.MEASURED_PART_ATTRIBUTES.Add(attr);
                            }
                        }
                    }
                }

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }


        /// <summary>
        /// Resets the attribute count and processes the three sections in a fixed order; it returns
        /// without change when no UserAttributes node exists.
        /// </summary>
        private void processUserAttributes(RenvatecDataNode node)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // Just create a user defined characteristics for the measured part
                RenvatecDataNode user = finder.getDataNode("UserAttributes", node);
                if (user != null)
                {
                    numUserAttributes = 0;

                    // Do each of them separately now so we can track them
                    processUserAttributeSection(user, "UserAttributesGeneral");
                    processUserAttributeSection(user, "UserAttributesPart");
                    processUserAttributeSection(user, "UserAttributesOutput");
                }

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Writes one import statistics line per measured stage and count. Name and path lines
        /// appear only when those values are set, and the binary save time only when source data
        /// saving was requested.
        /// </summary>
        private void saveImportStats()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                if (dataInfo.Name != null)
                {
                    logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerImportFilename, dataInfo.Name));
                }
                if (dataInfo.Path != null)
                {
                    logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerImportPath, dataInfo.Path));
                }

                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerTimeToProcessHeader, timeToProcessHeader));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerTimeToBuildFeatureDimensionList, timeToBuildFeatureDimensionList));
                // Counts are passed to String.Format as integers and written as numbers; the
                // timing strings come from processResultFile.
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerFeatureCount, numFeatures));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerTimeToProcessFeatures, timeToProcessFeature));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerDimensionCount, numDimensions));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerTimeToProcessDimensions, timeToProcessDimensions));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerTimeToUpdateMasterTheoretical, timeToUpdateMasterTheoretical));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerFeatureDimensionRelationshipCount, numFeatureDimensionRelationships));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerTimeToProcessFeatureDimensionRelationships, timeToProcessFeatureDimensionRelationships));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerTimeToUpdateMasterTheoreticalRelationships, timeToUpdateMasterTheoreticalRelationships));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerUserAttributeCount, numUserAttributes));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerTimeToProcessUserAttributes, timeToProcessUserAttributes));
                logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerTheoreticalSaveTime, timeToSaveTheoretical));
                if (saveOriginalData == true)
                {
                    logger.LogImportStats(String.Format(LogStrings.DataServerImportStatFormat, LogStrings.DataServerCoreViewImporter, LogStrings.DataServerBinarySaveTime, timeToSaveBinary));
                }

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Runs every translation stage in a required order and times each one with the inherited
        /// start and end fields. Features must precede dimensions, both must precede relationships,
        /// and the master is updated and reloaded between dimensions and relationships. Saving
        /// follows all building stages, and import statistics are written last.
        /// </summary>
        private void processResultFile(StreamingMode streamingMode, ServiceOptions serviceOptions)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // Get the ResultFile node
                RenvatecDataNode file = finder.getDataNode("ResultFile", measuredData);

                // --------------------- Result header ---------------------
                start = DateTime.Now;
                // The header stage creates or reloads measuredPart and loads the theoretical
                // settings; every later stage reads the state it sets.
                processResultHeader(file, streamingMode);
                end = DateTime.Now;
                timeToProcessHeader = (end - start).ToString();

                // PE# 1 - Notification of Cycle Start
                if (eventBusEnabled)
                {
                    if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.Start)
                    {
                        // Cycle start is announced only when a new part was built, that is in
                        // Full or Start mode. It uses the serial number and time set by the
                        // header.
                        eventBus.eventBusSendCycleStartedMessage(measuredPart.SERIAL_NUMBER, measuredPart.DATE_TIME);
                    }
                }

                // Add the PartID and setup name
                if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.Start)
                {
                    // PartID and Setup are read from attributes of the ResultFile element itself,
                    // and only for a new part, so later chunks of the same cycle do not add them
                    // again.
                    createMeasuredPartAttributeFromNodeAttribute(file, "PartID", PartAttributeType.MeasurementInformation);
                    createMeasuredPartAttributeFromNodeAttribute(file, "Setup", PartAttributeType.MeasurementInformation);
                }

                // --------------------- Create a list of features and dimensions to track ---------------------
                start = DateTime.Now;
                // Must run before processFeatures and processDimensions, which only read the two
                // lists it fills.
                buildFeatureAndDimensionList(file);   
                end = DateTime.Now;
                timeToBuildFeatureDimensionList = (end - start).ToString();

                // --------------------- Process the features in the ResultFile (also make up theoretical part if we got any) ---------------------
                start = DateTime.Now;
                // Builds measured features and, where available, theoretical and master features,
                // sending one bus message per new feature.
                processFeatures();
                end = DateTime.Now;
                timeToProcessFeature = (end - start).ToString();

                // --------------------- Process the dimensions in the ResultFile (also make up theoretical part if we got any) ---------------------
                start = DateTime.Now;
                // Runs after features so that every feature a dimension names has already been
                // built.
                processDimensions();
                end = DateTime.Now;
                timeToProcessDimensions = (end - start).ToString();

                // --------------------- Update master theoretical with missing features and dimensions ---------------------
                start = DateTime.Now;
                // Its result is kept for guidAdded; reloading the master afterwards gives the
                // relationships step the master's current features and dimensions.
                featureDimensionGuidAdded = updateMasterTheoretical();
                LoadMasterTheoreticalPart();
                end = DateTime.Now;
                timeToUpdateMasterTheoretical = (end - start).ToString();

                // --------------------- Process the feature dimension relationships in the ResultFile, again if we got any theoretical, make it up ---------------------
                start = DateTime.Now;
                // Needs the features and dimensions from both earlier stages and the reloaded
                // master.
                processFeatureDimensionRelationships();
                end = DateTime.Now;
                timeToProcessFeatureDimensionRelationships = (end - start).ToString();

                // --------------------- Update the theoretical relationships already created by the above, need to link them... since they are created afterwards ---------------------
                start = DateTime.Now;
                // A second update stores the master links created by the relationships step; its
                // return value is not kept.
                updateMasterTheoretical();
                end = DateTime.Now;
                timeToUpdateMasterTheoreticalRelationships = (end - start).ToString();

                // --------------------- At the end since software may not write them all at once ---------------------
                if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.End)
                {
                    start = DateTime.Now;
                    // User attributes are read only when the cycle ends, because they may not all
                    // be written earlier in a streamed cycle.
                    processUserAttributes(file);

                    // Mark complete
                    measuredPart.CYCLE_COMPLETE = 'Y';
                    end = DateTime.Now;
                    timeToProcessUserAttributes = (end - start).ToString();
                }
                else
                {
                    // Early loaded part, so give it an N
                    measuredPart.CYCLE_COMPLETE = 'N';
                }

                 // --------------------- Save the part... Both are saved, the master to use with the measured and this one for a historical record of the theoretical if it changes---------------------
                start = DateTime.Now;

                // We need to always save the theoretical if we saved the event bus only version
                saveTheoretical(streamingMode);

                end = DateTime.Now;
                // The theoretical save is timed in every mode, since saveTheoretical receives the
                // streaming mode and runs before any end-of-cycle message.
                timeToSaveTheoretical = (end - start).ToString();

                // PE# 2 - Notification of Cycle Complete
                if (eventBusEnabled)
                {
                    if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.End)
                    {
                        // Cycle complete is sent only after the theoretical save, with the STATUS
                        // taken from the measurement cycle status attribute.
                        eventBus.eventBusSendCycleCompleteMessage(measuredPart.SERIAL_NUMBER, measuredPart.DATE_TIME, measuredPart.STATUS);
                    }
                }

                // Save the original data on the back end if requested
                if (saveOriginalData == true)
                {
                    if (streamingMode == StreamingMode.Full || streamingMode == StreamingMode.End)
                    {
                        start = DateTime.Now;
                        // The original data is saved only at the end of a cycle and only when the
                        // options asked for it; otherwise timeToSaveBinary keeps its previous
                        // value and is not logged.
                        saveBinary();
                        end = DateTime.Now;
                        timeToSaveBinary = (end - start).ToString();
                    }
                }

                // Save out import statistics
                saveImportStats();

                logger.LogExit(logName);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }
        }

        /// <summary>
        /// Runs the whole result file stage list and returns measuredPart as a plain object; any
        /// failure is rethrown and no part is returned.
        /// </summary>
        private Object processInternalData(StreamingMode streamingMode, ServiceOptions serviceOptions)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                // Process the results file
                processResultFile(streamingMode, serviceOptions);

                // Return the measured part
                logger.LogExit(logName);
                return measuredPart;
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }

        }

        /// <summary>
        /// Computes, for one saved part, the fraction of its features and of its dimensions
        /// carrying each distinct status, and adds one STATIC_STATISTICS row per status. For
        /// example, with 10 features of which 8 are "OK" and 4 dimensions of which 1 is "OK", the
        /// "OK" row gets 0.8 and 0.25. No rows are added when the part has no features or no
        /// dimensions, but SaveChanges still runs.
        /// </summary>
        public void updateCycleStatistics(MEASURED_PARTS measuredPartforStat, ServiceOptions serviceOptions)
        {
            try
            {
                // The union collects statuses found on either features or dimensions, so a status
                // present on only one side still gets a row, with 0 for the other side.
                string sSql = " ((select distinct status from measured_features where MEASURED_PARTS_ID = " + measuredPartforStat.ID + " group by status) " +
                              " union (select distinct status from measured_dimensions where MEASURED_PARTS_ID = " + measuredPartforStat.ID + " group by status))";
 
                Telerik.OpenAccess.BackendConfiguration backendConfig = new Telerik.OpenAccess.BackendConfiguration();
                // The databaseConnection value also selects the backend: exactly "Oracle" picks
                // the Oracle provider, and any other value picks SQL Server.
                if (serviceOptions.databaseConnection == "Oracle")
                {
                    backendConfig.Backend = "Oracle";
                    backendConfig.ProviderName = "Oracle.DataAccess.Client";
                }
                else
                {
                    backendConfig.Backend = "MsSql";
                    backendConfig.ProviderName = "System.Data.SqlClient";
                }

                // Oracle names parameters with a colon prefix and SQL Server with an at sign, so
                // the same query text works with either backend.
                string statusParameter = serviceOptions.databaseConnection == "Oracle" ? ":status" : "@status";

                using (MeasuredPartsContext ctx = new MeasuredPartsContext(serviceOptions.databaseConnection, backendConfig, new MeasuredPartsContextMetadataSource()))
                {
                    logger.LogInfo(sSql);
                    // Each query is logged before it runs, and the context log is written out
                    // after each execution.
                    List<string> cStatus = ctx.ExecuteQuery<string>(sSql).ToList<string>();
                    logger.LogSQL(ctx.Log.ToString());

                    sSql = "select count(*) as recCount from MEASURED_FEATURES where MEASURED_PARTS_ID = " + measuredPartforStat.ID;
                    logger.LogInfo(sSql);
                    Int32 iCount = ctx.ExecuteQuery<Int32>(sSql).FirstOrDefault<Int32>();
                    logger.LogSQL(ctx.Log.ToString());

                    sSql = "select count(*) as recCount from MEASURED_DIMENSIONS where MEASURED_PARTS_ID = " + measuredPartforStat.ID;
                    logger.LogInfo(sSql);
                    Int32 iDimCount = ctx.ExecuteQuery<Int32>(sSql).FirstOrDefault<Int32>();
                    logger.LogSQL(ctx.Log.ToString());

                    // Both totals are divisors below, so requiring both to be above zero keeps the
                    // divisions from failing.
                    if (iDimCount > 0 && iCount > 0)
                    {
                        measuredPartforStat.STATIC_STATISTICS = new List<STATIC_STATISTICS>();
                        foreach (string cValue in cStatus)
                        {
                            // A null status cannot be assigned as a parameter value directly, so
                            // it is passed as DBNull.Value.
                            object statusValue = (object)cValue ?? DBNull.Value;

                            sSql = "select count(*) as recCount from MEASURED_FEATURES where MEASURED_PARTS_ID = " + measuredPartforStat.ID + " and STATUS = " + statusParameter;
                            logger.LogInfo(sSql);
                            Int32 iStatus = ctx.ExecuteQuery<Int32>(sSql, new Telerik.OpenAccess.Data.Common.OAParameter { ParameterName = statusParameter, Value = statusValue }).FirstOrDefault<Int32>();
                            logger.LogSQL(ctx.Log.ToString());

                            sSql = "select count(*) as recCount from MEASURED_DIMENSIONS where MEASURED_PARTS_ID = " + measuredPartforStat.ID + " and STATUS = " + statusParameter;
                            logger.LogInfo(sSql);
                            Int32 iDimStatus = ctx.ExecuteQuery<Int32>(sSql, new Telerik.OpenAccess.Data.Common.OAParameter { ParameterName = statusParameter, Value = statusValue }).FirstOrDefault<Int32>();
                            logger.LogSQL(ctx.Log.ToString());

                            STATIC_STATISTICS statCalc = new STATIC_STATISTICS();
                            statCalc.MEASURED_PARTS_ID = measuredPartforStat.ID;
                            statCalc.STATUS = cValue;
                            
                            // The decimal cast makes this a decimal division; integer division
                            // would turn 8 / 10 into 0.
                            statCalc.FEATURE_PERCENTAGE = (decimal)iStatus / iCount;
                            statCalc.DIMENSION_PERCENTAGE = (decimal)iDimStatus / iDimCount;
                            ctx.Add(statCalc);
                        }
                    }
                    ctx.SaveChanges();
                }
            }
            catch (Exception err)
            {
                // Only a fixed message is logged before the original exception is rethrown to the
                // caller.
                logger.LogError(DataServerResources.Properties.Resources.DataServerUpdateCycleStatisticsError, null);
                throw;
            }
        }

        /// <summary>
        /// Reports whether the first master update of the last translation returned true; before
        /// any translation it returns false.
        /// </summary>
        public override bool guidAdded()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType != null ? method.ReflectedType.FullName : String.Empty, method.Name);

            logger.LogEnter(logName);
            try
            {
                logger.LogExit(logName);
                return (featureDimensionGuidAdded);
            }
            catch (Exception e)
            {
                logger.LogExit(logName);
                throw;
            }

        }
    }
}
