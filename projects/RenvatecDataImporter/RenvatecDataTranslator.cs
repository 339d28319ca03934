using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Linq;
using DataServerCommon;
using MeasuredPartsDomain;
using DataServerDataContracts;
using TheoreticalPartsDomain;
using DataServerResources.Properties;
using System.Globalization;
using CHARACTERISTICS = MeasuredPartsDomain.CHARACTERISTICS;
using POINT3_VALUES = MeasuredPartsDomain.POINT3_VALUES;
using VECTOR3_VALUES = MeasuredPartsDomain.VECTOR3_VALUES;
using USER_DEFINED_ATTRIBUTES = MeasuredPartsDomain.USER_DEFINED_ATTRIBUTES;

namespace RenvatecDataImporter
{
    public abstract partial class RenvatecDataTranslator : IDataTranslator
    {
        /// <summary>
        /// Source of every node tree in this class: all six load methods call it. The constructor
        /// leaves it null, so it must be assigned before any load method runs. Otherwise the call
        /// fails inside the try, and the failure comes back as the wrapped load error.
        /// </summary>
        protected IDataLoader loader;
        protected DataServerLogger logger;
        /// <summary>
        /// The part under construction. The attribute creators, the feature and dimension lookups,
        /// processSource, processTheoreticalSettings, saveTheoretical and saveBinary all
        /// dereference it, so it must be non-null, with its collections in place, before any of
        /// them runs.
        /// </summary>
        protected MEASURED_PARTS measuredPart;
        /// <summary>
        /// Tree produced by loadMeasuredData or loadMeasuredDataFromFile. Each call replaces the
        /// previous tree, and the field is null when the loader returned nothing.
        /// </summary>
        protected RenvatecDataNode measuredData;
        /// <summary>
        /// Theoretical part chosen for this measurement by processTheoreticalPartHeader or
        /// processTheoreticalSettings. It can be a new master, a new per-measurement copy, a part
        /// loaded from the database, or null. saveTheoretical branches on which of these it is.
        /// </summary>
        protected THEORETICAL_PARTS theoreticalPart;
        /// <summary>
        /// Tree produced by loadMappingData or loadMappingDataFromFile. Each call replaces the
        /// previous tree.
        /// </summary>
        protected RenvatecDataNode mappingData;
        /// <summary>
        /// Input description. Its Data is handed to the loader by loadMeasuredData and is also
        /// stored as raw UTF-8 bytes by saveBinary, and its Name becomes the name of that binary
        /// record.
        /// </summary>
        protected DataInfo dataInfo;
        protected DateTime start;
        protected DateTime end;
        /// <summary>
        /// Stored master part, loaded whenever the part name and revision already exist in the
        /// database. updateMasterTheoretical writes it back.
        /// </summary>
        protected THEORETICAL_PARTS masterTheoreticalPart;
        /// <summary>
        /// When true and this run does not create the master, processTheoreticalPartHeader builds a
        /// separate part with MASTER 'N'. saveTheoretical then inserts that part or updates it,
        /// depending on the streaming mode.
        /// </summary>
        protected bool storeTheoreticalWithMeasured;
        /// <summary>
        /// Set by processTheoreticalSettings. It is true only when no part with the given name and
        /// revision exists yet, which makes this run build and insert the master.
        /// </summary>
        protected bool isTheoreticalMaster;
        /// <summary>
        /// Database id of the existing master. It is filled by processTheoreticalSettings when the
        /// part already exists, and it stays at its previous value (null after construction) when
        /// this run creates the master.
        /// </summary>
        protected long? masterTheoreticalPartID;
        /// <summary>
        /// Names of the features added to the per-measurement theoretical copy.
        /// cleanupMasterTheoreticalFeaturesDimensions deletes features with these names from the
        /// saved copy.
        /// </summary>
        protected List<string> featuresAdded;
        /// <summary>
        /// Names of the dimensions added to the per-measurement copy, removed by name during
        /// cleanup.
        /// </summary>
        protected List<string> dimensionsAdded;
        /// <summary>
        /// Feature and dimension pairs linked on the per-measurement copy. Cleanup deletes the
        /// links whose feature name and dimension name both match a pair.
        /// </summary>
        protected List<FeatureDimension> featureDimensionsAdded;
        /// <summary>
        /// Names of the features added to the stored master. Cleanup deletes features with these
        /// names from a freshly loaded copy of the master.
        /// </summary>
        protected List<string> masterFeaturesAdded;
        /// <summary>
        /// Names of the dimensions added to the stored master, removed by name during cleanup.
        /// </summary>
        protected List<string> masterDimensionsAdded;
        /// <summary>
        /// Feature and dimension pairs linked on the stored master, removed by matching both names
        /// during cleanup.
        /// </summary>
        protected List<FeatureDimension> masterFeatureDimensionsAdded;
        /// <summary>
        /// Passed to every business-logic object created here. Nothing in this class assigns it, so
        /// it has to be set before any database-backed helper runs.
        /// </summary>
        protected string databaseName;
        protected bool saveOriginalData;
        protected bool eventBusEnabled;
        /// <summary>
        /// Format label from the constructor. saveBinary stores it as BINARY_TYPE.
        /// </summary>
        protected string dataFormat;
        /// <summary>
        /// Part name recorded by processTheoreticalSettings. saveTheoretical uses it, together with
        /// globalRevision, to look the master id up again.
        /// </summary>
        protected string globalPartName;
        protected string globalRevision;
        /// <summary>
        /// Set to true when processTheoreticalPartHeader builds a new master. Nothing in this class
        /// sets it back to false.
        /// </summary>
        protected bool theoreticalChanged;
        /// <summary>
        /// Definitions appended by translateFeatureDefinitions and searched, in insertion order, by
        /// getRenvatecFeatureDefinition.
        /// </summary>
        protected List<RenvatecFeatureDefinition> renvatecFeatureDefinitions;
        /// <summary>
        /// All child, descendant and attribute-match lookups on node trees go through this single
        /// instance.
        /// </summary>
        protected RenvatecDataNodeFinder finder;

        /// <summary>
        /// Entry point that subclasses implement. The streamingMode passed here is the kind of
        /// value processTheoreticalSettings and saveTheoretical branch on: Start and Full build or
        /// reuse a part, while Add and End reload or update the one already linked.
        /// </summary>
        public abstract object translate(ServiceOptions serviceOptions, StreamingMode streamingMode);
        public abstract RenvatecDataNode getInternalData();
        public abstract bool guidAdded();

        /// <summary>
        /// Starts every list empty and every lookup field null, so the load methods,
        /// processTheoreticalSettings and the cleanup lists all begin from a clean state. The
        /// loader is left null.
        /// </summary>
        protected RenvatecDataTranslator(DataInfo data, string format)
        {
            loader = null;
            measuredData = null;
            theoreticalPart = null;
            mappingData = null;
            Version = null;
            renvatecFeatureDefinitions = new List<RenvatecFeatureDefinition>();
            finder = new RenvatecDataNodeFinder();
            measuredPart = null;
            start = DateTime.Now;
            end = DateTime.Now;
            dataInfo = data;
            dataFormat = format;
            masterTheoreticalPartID = null;
            globalPartName = null;
            globalRevision = null;
            featuresAdded = new List<string>();
            dimensionsAdded = new List<string>();
            featureDimensionsAdded = new List<FeatureDimension>();
            masterFeaturesAdded = new List<string>();
            masterDimensionsAdded = new List<string>();
            masterFeatureDimensionsAdded = new List<FeatureDimension>();
            logger = new DataServerLogger();
        }

        public string Version {get;set;}

        #region Mappings

        /// <summary>
        /// Builds one parameter from a Parameter node by reading the values named Name and Type
        /// through the finder. If the Name value comes back null, the Type check is never reached.
        /// </summary>
        private RenvatecFeatureParameter createRenvatecFeatureParameter(RenvatecDataNode featureParameter)
        {
            RenvatecFeatureParameter parameter = new RenvatecFeatureParameter();
            //Get the Name
            parameter.Name = finder.getDataNodeValue("Name", featureParameter);
            if (parameter.Name == null)
            {
                // Rejecting the parameter ends the whole definition load, because
                // createRenvatecFeatureParameters and translateFeatureDefinitions do not catch
                // this exception.
                throw (new System.Exception(LogStrings.DataServerInvalidParameterName));
            }
            //Get the Type
            parameter.Type = finder.getDataNodeValue("Type", featureParameter);
            if (parameter.Type == null)
            {
                throw (new System.Exception(LogStrings.DataServerInvalidParameterType));
            }
            return parameter;
        }

        /// <summary>
        /// Keeps the parameters in node order. The first invalid node throws, so no partial list is
        /// ever returned.
        /// </summary>
        private List<RenvatecFeatureParameter> createRenvatecFeatureParameters(IEnumerable<RenvatecDataNode> featureParameters)
        {
            List<RenvatecFeatureParameter> parameters = new List<RenvatecFeatureParameter>();
            foreach (RenvatecDataNode node in featureParameters)
            {
                RenvatecFeatureParameter parameter = createRenvatecFeatureParameter(node);
                parameters.Add(parameter);
            }
            return parameters;
        }

        /// <summary>
        /// FeatureType is not checked and may stay null. Such a definition can only be matched by
        /// getRenvatecFeatureDefinition(null).
        /// </summary>
        private RenvatecFeatureDefinition createRenvatecFeatureDefinition(RenvatecDataNode featureDefintion)
        {
            // Only a null result from getAllDataNodes is rejected below. A non-null empty list
            // gives a definition with no parameters.
            RenvatecFeatureDefinition fd = new RenvatecFeatureDefinition();
            //Load FeatureType
            fd.FeatureType = finder.getDataNodeValue("FeatureType", featureDefintion);
            //Load Feature Parameters
            List<RenvatecDataNode> parameters = finder.getAllDataNodes("Parameter", featureDefintion);
            if (parameters == null)
            {
                throw (new System.Exception(LogStrings.DataServerNoParametersFound));
            }
            fd.Parameters = createRenvatecFeatureParameters(parameters);
            return fd;
        }

        protected RenvatecFeatureDefinition getRenvatecFeatureDefinition(string featureType)
        {
            // Exact, case-sensitive string match that returns the first definition of that type,
            // or null when none matches, so callers must handle null.
            return renvatecFeatureDefinitions.FirstOrDefault(definition => definition.FeatureType == featureType);
        }

        /// <summary>
        /// Definitions are appended to renvatecFeatureDefinitions and never cleared. Loading definitions
        /// twice therefore accumulates entries, and the first copy of each type is the one that is
        /// used.
        /// </summary>
        protected void translateFeatureDefinitions(RenvatecDataNode featureDefinitions)
        {
            //Get all the feature definitions
            List<RenvatecDataNode> definitionNodes = finder.getAllDataNodes("FeatureDefinition", featureDefinitions);
            // A null result means the finder found no FeatureDefinition node under the given root,
            // and the load fails.
            if (definitionNodes == null)
            {
                throw (new System.Exception(LogStrings.DataServerNoFeatureDefinitionsFound));
            }
            // Each definition is added as soon as it is built. If a later node throws, the
            // definitions added before it stay in the list even though the load reports an error.
            foreach (RenvatecDataNode node in definitionNodes)
            {
                RenvatecFeatureDefinition fd = createRenvatecFeatureDefinition(node);
                renvatecFeatureDefinitions.Add(fd);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Reads a raw value in one of two ways. With isAttribute set, it reads an attribute of
        /// node itself, named attributeValueSource if given and nodeName otherwise; for nodeName
        /// "Diameter" with attributeValueSource "D", attribute "D" is read. Otherwise it returns
        /// the value of the child named nodeName, or null when there is no such child. Callers
        /// treat null as "add nothing".
        /// </summary>
        private string getNodeValueForCharacteristic(string nodeName, RenvatecDataNode node, bool isAttribute, string attributeValueSource = null)
        {
            // Builds the fully qualified method name for LogEnter and LogExit. ReflectedType can
            // be null, in which case the type part is an empty string. Every logged method here
            // repeats this pattern.
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                string val;
                if (isAttribute)
                {
                    val = node.getAttributeValue(attributeValueSource != null ? attributeValueSource : nodeName);
                }
                else
                {
                    RenvatecDataNode nodeVal = finder.getChildDataNode(nodeName, node);
                    // A missing child is not an error here; returning null lets each
                    // characteristic creator silently skip it.
                    if (nodeVal == null)
                    {
                        logger.LogExit(fullyQualifiedMethodName);
                        return null;
                    }
                    val = nodeVal.Value;
                }
                logger.LogExit(fullyQualifiedMethodName);
                return val;
            }
            catch (System.Exception)
            {
                // The exit is logged on the failure path as well, and the bare throw rethrows the
                // same exception with its stack trace intact.
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Parses with the invariant culture, allowing signs, a decimal point, exponents and
        /// thousands separators. For example, "1,234.5" gives 1234.5 and "1.5E3" gives 1500,
        /// regardless of the machine's regional settings.
        /// </summary>
        public double convertStringToDouble(string val)
        {
            double number;
            bool success = Double.TryParse(val, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number);
            if (success)
            {
                return number;
            }
            // A null or unparsable value throws, and the offending text is included in the
            // message, so a bad numeric node aborts the characteristic creator that called this.
            throw new Exception("Unable to convert number: " + val);
        }

        /// <summary>
        /// Writes measuredPart as DataContract XML. FileMode.Create replaces any existing file at
        /// that path.
        /// </summary>
        public void serializeToDisk(string filePath)
        {
            FileStream fs = new FileStream(filePath, FileMode.Create);
            DataContractSerializer dcs = new DataContractSerializer(typeof(MEASURED_PARTS));
            dcs.WriteObject(fs, measuredPart);
            fs.Close();
        }

        #endregion

        #region File Operations

        public bool loadMeasuredData()
        {
            try
            {
                // Returns false, rather than throwing, when the loader yields no tree.
                measuredData = this.loader.loadData(dataInfo.Data);
                return (measuredData != null);
            }
            catch (Exception ex)
            {
                // Any loader failure is replaced by a new exception that carries this prefix plus
                // the original message only; the original exception type is not kept.
                throw (new Exception(LogStrings.DataServerErrorLoadingMeasuredData + " " + ex.Message));
            }
        }
        
        public bool loadMeasuredDataFromFile(string filePath)
        {
            try
            {
                measuredData = this.loader.loadDataFromFile(filePath);
                return (measuredData != null);
            }
            catch (Exception ex)
            {
                throw (new Exception(LogStrings.DataServerErrorLoadingMeasuredDataFromFile + " " + ex.Message));
            }
        }

        public bool loadFeatureDefinitions(object data)
        {
            try
            {
                // A null tree returns false without touching the definition list.
                RenvatecDataNode featureDefinitions = this.loader.loadData(data);
                if (featureDefinitions == null)
                {
                    return false;
                }
                // Errors from translation, such as a definition without parameters, are caught
                // below and reported under the same feature-definition loading prefix.
                this.translateFeatureDefinitions(featureDefinitions);
                return true;
            }
            catch (Exception ex)
            {
                throw (new Exception(LogStrings.DataServerErrorLoadingFeatureDefinitions + " " + ex.Message));
            }
        }

        public bool loadFeatureDefinitionsFromFile(string filePath)
        {
            try
            {
                // Same flow as loadFeatureDefinitions, but the loader reads from a file path, and
                // failures get the file-specific prefix.
                RenvatecDataNode featureDefinitions = this.loader.loadDataFromFile(filePath);
                if (featureDefinitions == null)
                {
                    return false;
                }
                this.translateFeatureDefinitions(featureDefinitions);
                return true;
            }
            catch (Exception ex)
            {
                throw (new Exception(LogStrings.DataServerErrorLoadingFeatureDefinitionsFromFile + " " + ex.Message));
            }
        }

        public bool loadMappingData(object data)
        {
            try
            {
                // Replaces any previously loaded mapping tree, even when the new result is null.
                mappingData = this.loader.loadData(data);
                return (mappingData != null);
            }
            catch (Exception ex)
            {
                throw (new Exception(LogStrings.DataServerErrorLoadingMappingData + " " + ex.Message));
            }
        }

        public bool loadMappingDataFromFile(string filePath)
        {
            try
            {
                mappingData = this.loader.loadDataFromFile(filePath);
                return (mappingData != null);
            }
            catch (Exception ex)
            {
                throw (new Exception(LogStrings.DataServerErrorLoadingMappingDataFromFile + " " + ex.Message));
            }
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Copies one attribute of node into a new part attribute, appends it to
        /// measuredPart.MEASURED_PART_ATTRIBUTES and returns it. If the attribute is absent, it
        /// adds nothing and returns null. The type is stored as the enum name, so the default gives
        /// "None".
        /// </summary>
        protected MEASURED_PART_ATTRIBUTES createMeasuredPartAttributeFromNodeAttribute(RenvatecDataNode node, string name, PartAttributeType type = PartAttributeType.None)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                string val = node.getAttributeValue(name);
                if (val != null)
                {
                    MEASURED_PART_ATTRIBUTES att = new MEASURED_PART_ATTRIBUTES
                    {
                        PART_ATTRIBUTE_NAME = name,
                        VALUE = val,
                        ATTRIBUTE_TYPE = type.ToString()
                    };
                    measuredPart.MEASURED_PART_ATTRIBUTES.Add(att);
                    logger.LogExit(fullyQualifiedMethodName);
                    return att;
                }
                logger.LogExit(fullyQualifiedMethodName);
                return null;
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Same as the attribute form, but the value is taken from the node that finder.getDataNode
        /// finds under parent, and the stored attribute name is nodeName. If no node is found, it
        /// adds nothing and returns null.
        /// </summary>
        protected MEASURED_PART_ATTRIBUTES createMeasuredPartAttributeFromChildNodeValue(RenvatecDataNode parent, string nodeName, PartAttributeType type = PartAttributeType.None)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                RenvatecDataNode valueNode = finder.getDataNode(nodeName, parent);
                if (valueNode != null)
                {
                    MEASURED_PART_ATTRIBUTES att = new MEASURED_PART_ATTRIBUTES
                    {
                        PART_ATTRIBUTE_NAME = nodeName,
                        VALUE = valueNode.Value,
                        ATTRIBUTE_TYPE = type.ToString()
                    };
                    measuredPart.MEASURED_PART_ATTRIBUTES.Add(att);
                    logger.LogExit(fullyQualifiedMethodName);
                    return att;
                }
                logger.LogExit(fullyQualifiedMethodName);
                return null;
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Links measuredPart to a measurement source. If a source with this name and version
        /// already exists, only its id is set. Otherwise a new SOURCES object carrying the name and
        /// version is attached, and SOURCE_ID is left as it was.
        /// </summary>
        public void processSource(string name, string version)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                MeasuredPartsBusinessLogic mpbl = new MeasuredPartsBusinessLogic(databaseName);
                SOURCES source = mpbl.getSource(name, version);
                if (source == null)
                {
                    measuredPart.SOURCES = new SOURCES
                    {
                        MEASUREMENT_SOURCE = name,
                        VERSION = version
                    };
                }
                else
                {
                    measuredPart.SOURCE_ID = source.ID;
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Adds a text characteristic. characteristicName overrides the stored name. For nodeName
        /// "Label", characteristicName "PartLabel" and a child Label with value "A1", the result
        /// has NAME "PartLabel" and STRING_VALUE "A1". Nothing is added when the value is null.
        /// </summary>
        protected void createMeasuredStringCharacteristic(string nodeName, RenvatecDataNode node, bool isAttribute, IList<CHARACTERISTICS> characteristics, string characteristicName = null, string attributeValueSource = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {               
                string val = getNodeValueForCharacteristic(nodeName, node, isAttribute, attributeValueSource);
                if (val != null)
                {
                    CHARACTERISTICS characteristic = new CHARACTERISTICS
                    {
                        NAME = characteristicName ?? nodeName,
                        STRING_VALUE = val
                    };
                    characteristics.Add(characteristic);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Same as createMeasuredStringCharacteristic, but it builds the theoretical-domain
        /// characteristic type for a theoretical part's list.
        /// </summary>
        protected void createTheoreticalStringCharacteristic(string nodeName, RenvatecDataNode node, bool isAttribute, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string characteristicName = null, string attributeValueSource = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                string val = getNodeValueForCharacteristic(nodeName, node, isAttribute, attributeValueSource);
                if (val != null)
                {
                    TheoreticalPartsDomain.CHARACTERISTICS characteristic = new TheoreticalPartsDomain.CHARACTERISTICS
                    {
                        NAME = characteristicName ?? nodeName,
                        STRING_VALUE = val
                    };
                    characteristics.Add(characteristic);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Adds a numeric characteristic, parsed by convertStringToDouble: "12.5" is stored as
        /// 12.5. An unparsable value throws and adds nothing, and a missing value adds nothing
        /// without an error.
        /// </summary>
        protected void createMeasuredDoubleCharacteristic(string nodeName, RenvatecDataNode node, bool isAttribute, IList<CHARACTERISTICS> characteristics, string characteristicName = null, string attributeValueSource = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                string val = getNodeValueForCharacteristic(nodeName, node, isAttribute, attributeValueSource);
                if (val != null)
                {
                    CHARACTERISTICS characteristic = new CHARACTERISTICS()
                    {
                        NAME = characteristicName ?? nodeName,
                        DOUBLE_VALUE = convertStringToDouble(val)
                    };
                    characteristics.Add(characteristic);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical counterpart of createMeasuredDoubleCharacteristic, with the same parsing,
        /// naming and skip rules.
        /// </summary>
        protected void createTheoreticalDoubleCharacteristic(string nodeName, RenvatecDataNode node, bool isAttribute, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string characteristicName = null, string attributeValueSource = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {                
                string val = getNodeValueForCharacteristic(nodeName, node, isAttribute, attributeValueSource);
                if (val != null)
                {
                    TheoreticalPartsDomain.CHARACTERISTICS characteristic = new TheoreticalPartsDomain.CHARACTERISTICS()
                    {
                        NAME = characteristicName ?? nodeName,
                        DOUBLE_VALUE = convertStringToDouble(val)
                    };
                    characteristics.Add(characteristic);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// The name is used both for the lookup and as the characteristic name, with no override.
        /// Convert.ToInt32 uses the current culture and throws a FormatException for text such as
        /// "12.5" and an OverflowException for values beyond the Int32 range.
        /// </summary>
        protected void createMeasuredIntegerCharacteristic(string name, RenvatecDataNode node, bool isAttribute, IList<CHARACTERISTICS> characteristics)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                string val = getNodeValueForCharacteristic(name, node, isAttribute);
                if (val != null)
                {
                    CHARACTERISTICS characteristic = new CHARACTERISTICS
                    {
                        NAME = name,
                        INTEGER_VALUE = System.Convert.ToInt32(val)
                    };
                    characteristics.Add(characteristic);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical counterpart of createMeasuredIntegerCharacteristic, with the same conversion
        /// and failure behaviour.
        /// </summary>
        protected void createTheoreticalIntegerCharacteristic(string name, RenvatecDataNode node, bool isAttribute, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                string val = getNodeValueForCharacteristic(name, node, isAttribute);
                if (val != null)
                {
                    TheoreticalPartsDomain.CHARACTERISTICS characteristic = new TheoreticalPartsDomain.CHARACTERISTICS
                    {
                        NAME = name,
                        INTEGER_VALUE = System.Convert.ToInt32(val)
                    };
                    characteristics.Add(characteristic);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Stores 'Y' only when the value, upper-cased, equals "TRUE". So "true" and "True" give
        /// 'Y', while "1", "yes" and an empty value give 'N'. A missing value adds nothing.
        /// </summary>
        protected void createMeasuredBooleanCharacteristic(string name, RenvatecDataNode node, bool isAttribute, IList<CHARACTERISTICS> characteristics)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                string val = getNodeValueForCharacteristic(name, node, isAttribute);
                if (val != null)
                {
                    CHARACTERISTICS characteristic = new CHARACTERISTICS
                    {
                        NAME = name,
                        BOOLEAN_VALUE = val.ToUpper() == "TRUE" ? 'Y' : 'N'
                    };
                    characteristics.Add(characteristic);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical counterpart of createMeasuredBooleanCharacteristic, with the same mapping to
        /// 'Y' and 'N'.
        /// </summary>
        protected void createTheoreticalBooleanCharacteristic(string name, RenvatecDataNode node, bool isAttribute, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                string val = getNodeValueForCharacteristic(name, node, isAttribute);
                if (val != null)
                {
                    TheoreticalPartsDomain.CHARACTERISTICS characteristic = new TheoreticalPartsDomain.CHARACTERISTICS
                    {
                        NAME = name,
                        BOOLEAN_VALUE = val.ToUpper() == "TRUE" ? 'Y' : 'N'
                    };
                    characteristics.Add(characteristic);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Reads the X, Y and Z attributes of the given point node as decimals and always adds one
        /// characteristic. The caller has already located the point node.
        /// </summary>
        protected void createMeasuredPoint3CharacteristicFromAttribute(string nodeName, RenvatecDataNode point, IList<CHARACTERISTICS> characteristics, string characteristicName)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                CHARACTERISTICS characteristic = new CHARACTERISTICS
                {
                    POINT3_VALUES = new POINT3_VALUES(),
                    NAME = characteristicName != null ? characteristicName : nodeName
                };
                characteristic.POINT3_VALUES.X = point.getAttributeValueAsDecimal("X");
                characteristic.POINT3_VALUES.Y = point.getAttributeValueAsDecimal("Y");
                characteristic.POINT3_VALUES.Z = point.getAttributeValueAsDecimal("Z");
                characteristics.Add(characteristic);
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Uses the X, Y and Z child nodes of the point. If any of the three is missing, nothing is
        /// added.
        /// </summary>
        private void createMeasuredPoint3CharacteristicFromChildNodes(string nodeName, RenvatecDataNode point, IList<CHARACTERISTICS> characteristics, string characteristicName)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                RenvatecDataNode xNode = finder.getChildDataNode("X", point);
                RenvatecDataNode yNode = finder.getChildDataNode("Y", point);
                RenvatecDataNode zNode = finder.getChildDataNode("Z", point);
                if(xNode != null && yNode != null && zNode != null)
                {
                    CHARACTERISTICS characteristic = new CHARACTERISTICS
                    {
                        POINT3_VALUES = new POINT3_VALUES(),
                        NAME = characteristicName != null ? characteristicName : nodeName
                    };
                    // Only X's value is tested. When X has a value, Y and Z are converted as well
                    // and the characteristic is added; when X has none, the characteristic is
                    // dropped.
                    if (xNode.Value != null)
                    {
                        characteristic.POINT3_VALUES.X = xNode.getValueAsDecimal();
                        characteristic.POINT3_VALUES.Y = yNode.getValueAsDecimal();
                        characteristic.POINT3_VALUES.Z = zNode.getValueAsDecimal();
                        characteristics.Add(characteristic);
                    }
                    logger.LogExit(fullyQualifiedMethodName);
                }
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical counterpart of the attribute point form: it reads the X, Y and Z attributes
        /// and always adds one characteristic.
        /// </summary>
        protected void createTheoreticalPoint3CharacteristicFromAttribute(string nodeName, RenvatecDataNode point, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string characteristicName)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                TheoreticalPartsDomain.CHARACTERISTICS characteristic = new TheoreticalPartsDomain.CHARACTERISTICS
                {
                    POINT3_VALUES = new TheoreticalPartsDomain.POINT3_VALUES(),
                    NAME = characteristicName != null ? characteristicName : nodeName
                };
                characteristic.POINT3_VALUES.X = point.getAttributeValueAsDecimal("X");
                characteristic.POINT3_VALUES.Y = point.getAttributeValueAsDecimal("Y");
                characteristic.POINT3_VALUES.Z = point.getAttributeValueAsDecimal("Z");
                characteristics.Add(characteristic);
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical point from X, Y and Z child nodes. Unlike the measured form, once all three
        /// nodes exist, all three are converted and the characteristic is added, with no separate
        /// test of X's value.
        /// </summary>
        private void createTheoreticalPoint3CharacteristicFromChildNodes(string nodeName, RenvatecDataNode point, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string characteristicName)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                RenvatecDataNode xNode = finder.getChildDataNode("X", point);
                RenvatecDataNode yNode = finder.getChildDataNode("Y", point);
                RenvatecDataNode zNode = finder.getChildDataNode("Z", point);
                if (xNode != null && yNode != null && zNode != null)
                {
                    TheoreticalPartsDomain.CHARACTERISTICS characteristic = new TheoreticalPartsDomain.CHARACTERISTICS
                    {
                        POINT3_VALUES = new TheoreticalPartsDomain.POINT3_VALUES(),
                        NAME = characteristicName != null ? characteristicName : nodeName
                    };
                    characteristic.POINT3_VALUES.X = xNode.getValueAsDecimal();
                    characteristic.POINT3_VALUES.Y = yNode.getValueAsDecimal();
                    characteristic.POINT3_VALUES.Z = zNode.getValueAsDecimal();
                    logger.LogExit(fullyQualifiedMethodName);
                    characteristics.Add(characteristic);
                }
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Finds the child named name under node; if there is none, it returns without adding
        /// anything. isAttribute then chooses whether the coordinates come from that child's
        /// attributes or from its X, Y and Z child nodes.
        /// </summary>
        protected void createMeasuredPoint3Characteristic(string name, RenvatecDataNode node, bool isAttribute, IList<CHARACTERISTICS> characteristics, string characteristicName = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                RenvatecDataNode childNode = finder.getChildDataNode(name, node);
                if (childNode == null)
                {
                    logger.LogExit(fullyQualifiedMethodName);
                    return;
                }
                if (isAttribute)
                {
                    createMeasuredPoint3CharacteristicFromAttribute(name, childNode, characteristics, characteristicName);
                }
                else
                {
                    createMeasuredPoint3CharacteristicFromChildNodes(name, childNode, characteristics, characteristicName);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical counterpart of createMeasuredPoint3Characteristic, with the same lookup and
        /// dispatch.
        /// </summary>
        protected void createTheoreticalPoint3Characteristic(string name, RenvatecDataNode node, bool isAttribute, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string characteristicName = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                RenvatecDataNode childNode = finder.getChildDataNode(name, node);
                if (childNode == null)
                {
                    logger.LogExit(fullyQualifiedMethodName);
                    return;
                }
                if (isAttribute)
                {
                    createTheoreticalPoint3CharacteristicFromAttribute(name, childNode, characteristics, characteristicName);
                }
                else
                {
                    createTheoreticalPoint3CharacteristicFromChildNodes(name, childNode, characteristics, characteristicName);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Produces one characteristic for each node named name under node, always in child-node
        /// form. Three such nodes with X, Y and Z give three characteristics that share one NAME. A
        /// null node or no matches adds nothing.
        /// </summary>
        protected void createMeasuredPoint3CharacteristicSet(string name, RenvatecDataNode node, IList<CHARACTERISTICS> characteristics, string characteristicName = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                if (node == null)
                {
                    logger.LogExit(fullyQualifiedMethodName);
                    return;
                }
                List<RenvatecDataNode> childNodes = finder.getAllDataNodes(name, node);
                if (childNodes != null)
                {
                    foreach (RenvatecDataNode childNode in childNodes)
                    {
                        createMeasuredPoint3CharacteristicFromChildNodes(name, childNode, characteristics, characteristicName);                       
                    }
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical counterpart of createMeasuredPoint3CharacteristicSet: one characteristic per
        /// matching node, all under the same name.
        /// </summary>
        protected void createTheoreticalPoint3CharacteristicSet(string name, RenvatecDataNode node, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string characteristicName = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                if (node == null)
                {
                    logger.LogExit(fullyQualifiedMethodName);
                    return;
                }
                List<RenvatecDataNode> childNodes = finder.getAllDataNodes(name, node);
                if (childNodes != null)
                {
                    foreach (RenvatecDataNode childNode in childNodes)
                    {
                        createTheoreticalPoint3CharacteristicFromChildNodes(name, childNode, characteristics, characteristicName);
                    }
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Reads the I, J and K attributes of the vector node as decimals and always adds one
        /// characteristic.
        /// </summary>
        protected void createMeasuredVector3CharacteristicFromAttribute(string nodeName, RenvatecDataNode vector, IList<CHARACTERISTICS> characteristics, string characteristicName)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                CHARACTERISTICS characteristic = new CHARACTERISTICS
                {
                    VECTOR3_VALUES = new VECTOR3_VALUES(),
                    NAME = characteristicName != null ? characteristicName : nodeName
                };
                characteristic.VECTOR3_VALUES.I = vector.getAttributeValueAsDecimal("I");
                characteristic.VECTOR3_VALUES.J = vector.getAttributeValueAsDecimal("J");
                characteristic.VECTOR3_VALUES.K = vector.getAttributeValueAsDecimal("K");
                characteristics.Add(characteristic);
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Uses the I, J and K child nodes and requires all three to exist. As in the point form,
        /// only I's value decides whether the characteristic is added.
        /// </summary>
        private void createMeasuredVector3CharacteristicFromChildNodes(string nodeName, RenvatecDataNode vector, IList<CHARACTERISTICS> characteristics, string characteristicName)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                RenvatecDataNode iNode = finder.getChildDataNode("I", vector);
                RenvatecDataNode jNode = finder.getChildDataNode("J", vector);
                RenvatecDataNode kNode = finder.getChildDataNode("K", vector);
                if (iNode != null && jNode != null && kNode != null)
                {
                    CHARACTERISTICS characteristic = new CHARACTERISTICS
                    {
                        VECTOR3_VALUES = new VECTOR3_VALUES(),
                        NAME = characteristicName != null ? characteristicName : nodeName
                    };
                    if (iNode.Value != null)
                    {
                        characteristic.VECTOR3_VALUES.I = iNode.getValueAsDecimal();
                        characteristic.VECTOR3_VALUES.J = jNode.getValueAsDecimal();
                        characteristic.VECTOR3_VALUES.K = kNode.getValueAsDecimal();
                        characteristics.Add(characteristic);
                    }
                    logger.LogExit(fullyQualifiedMethodName);
                }
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical counterpart of the attribute vector form: it always adds one characteristic
        /// built from the I, J and K attributes.
        /// </summary>
        protected void createTheoreticalVector3CharacteristicFromAttribute(string nodeName, RenvatecDataNode vector, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string characteristicName)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                TheoreticalPartsDomain.CHARACTERISTICS characteristic = new TheoreticalPartsDomain.CHARACTERISTICS
                {
                    VECTOR3_VALUES = new TheoreticalPartsDomain.VECTOR3_VALUES(),
                    NAME = characteristicName != null ? characteristicName : nodeName
                };
                characteristic.VECTOR3_VALUES.I = vector.getAttributeValueAsDecimal("I");
                characteristic.VECTOR3_VALUES.J = vector.getAttributeValueAsDecimal("J");
                characteristic.VECTOR3_VALUES.K = vector.getAttributeValueAsDecimal("K");
                characteristics.Add(characteristic);
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical vector from I, J and K child nodes. Once all three exist, it converts them
        /// and adds the characteristic without testing I's value separately.
        /// </summary>
        private void createTheoreticalVector3CharacteristicFromChildNodes(string nodeName, RenvatecDataNode vector, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string characteristicName)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                RenvatecDataNode iNode = finder.getChildDataNode("I", vector);
                RenvatecDataNode jNode = finder.getChildDataNode("J", vector);
                RenvatecDataNode kNode = finder.getChildDataNode("K", vector);
                if (iNode != null && jNode != null && kNode != null)
                {
                    TheoreticalPartsDomain.CHARACTERISTICS characteristic = new TheoreticalPartsDomain.CHARACTERISTICS
                    {
                        VECTOR3_VALUES = new TheoreticalPartsDomain.VECTOR3_VALUES(),
                        NAME = characteristicName != null ? characteristicName : nodeName
                    };
                    characteristic.VECTOR3_VALUES.I = iNode.getValueAsDecimal();
                    characteristic.VECTOR3_VALUES.J = jNode.getValueAsDecimal();
                    characteristic.VECTOR3_VALUES.K = kNode.getValueAsDecimal();
                    logger.LogExit(fullyQualifiedMethodName);
                    characteristics.Add(characteristic);
                }
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// When nodeAttributes is given, the finder locates the vector node by those key/value
        /// pairs instead of by name, and name is then used only as the fallback characteristic
        /// name. If no node is found either way, nothing is added.
        /// </summary>
        protected void createMeasuredVector3Characteristic(string name, RenvatecDataNode node, bool isAttribute, IList<CHARACTERISTICS> characteristics, string characteristicName = null, List<KeyValuePair<string, string>> nodeAttributes = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                RenvatecDataNode childNode = null;
                if (nodeAttributes != null)
                {
                    childNode = finder.getDataNodeWithAllAttributeValues(node, nodeAttributes);
                }
                else
                {
                    childNode = finder.getChildDataNode(name, node);
                }
                if (childNode == null)
                {
                    logger.LogExit(fullyQualifiedMethodName);
                    return;
                }
                if (isAttribute)
                {
                    createMeasuredVector3CharacteristicFromAttribute(name, childNode, characteristics, characteristicName);
                }
                else
                {
                    createMeasuredVector3CharacteristicFromChildNodes(name, childNode, characteristics, characteristicName);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical counterpart of createMeasuredVector3Characteristic, with the same choice
        /// between attribute-pair lookup and lookup by name.
        /// </summary>
        protected void createTheoreticalVector3Characteristic(string name, RenvatecDataNode node, bool isAttribute, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string characteristicName = null, List<KeyValuePair<string, string>> nodeAttributes = null)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                RenvatecDataNode childNode = null;
                if (nodeAttributes != null)
                {
                    childNode = finder.getDataNodeWithAllAttributeValues(node, nodeAttributes);
                }
                else
                {
                    childNode = finder.getChildDataNode(name, node);
                }
                if (childNode == null)
                {
                    logger.LogExit(fullyQualifiedMethodName);
                    return;
                }
                if (isAttribute)
                {
                    createTheoreticalVector3CharacteristicFromAttribute(name, childNode, characteristics, characteristicName);
                }
                else
                {
                    createTheoreticalVector3CharacteristicFromChildNodes(name, childNode, characteristics, characteristicName);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Adds one characteristic named name for each matching node. For each listed attribute
        /// that exists as a child of that node, it records the name and value. With attributes
        /// ["Operator", "Shift"] and only Operator present, the characteristic has one entry.
        /// </summary>
        public void createMeasuredUserDefinedCharacteristicSet(string name, RenvatecDataNode node, List<string> attributes, IList<CHARACTERISTICS> characteristics)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                List<RenvatecDataNode> namedNodes = finder.getAllDataNodes(name, node);
                if (namedNodes != null)
                {
                    foreach (RenvatecDataNode namedNode in namedNodes)
                    {
                        //Create the CHARACTERISTICS
                        CHARACTERISTICS characteristic = new CHARACTERISTICS
                        {
                            NAME = name,
                            USER_DEFINED_ATTRIBUTES = new List<USER_DEFINED_ATTRIBUTES>()
                        };
                        foreach (string attribute in attributes)
                        {
                            RenvatecDataNode attributeNode = finder.getChildDataNode(attribute, namedNode);
                            if (attributeNode != null)
                            {
                                USER_DEFINED_ATTRIBUTES udAttribute = new USER_DEFINED_ATTRIBUTES
                                {
                                    NAME = attribute,
                                    VALUE = attributeNode.Value
                                };
                                characteristic.USER_DEFINED_ATTRIBUTES.Add(udAttribute);
                            }
                        }
                        // The characteristic is added even when none of the listed attributes was
                        // found, so it can carry an empty attribute list.
                        characteristics.Add(characteristic);
                    }
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Theoretical counterpart of createMeasuredUserDefinedCharacteristicSet, with the same
        /// one-per-node output and the same handling of missing attributes.
        /// </summary>
        public void createTheoreticalUserDefinedCharacteristicSet(string name, RenvatecDataNode node, List<string> attributes, IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                List<RenvatecDataNode> namedNodes = finder.getAllDataNodes(name, node);
                if (namedNodes != null)
                {
                    foreach (RenvatecDataNode namedNode in namedNodes)
                    {
                        //Create the CHARACTERISTICS
                        TheoreticalPartsDomain.CHARACTERISTICS characteristic = new TheoreticalPartsDomain.CHARACTERISTICS
                        {
                            NAME = name,
                            USER_DEFINED_ATTRIBUTES = new List<TheoreticalPartsDomain.USER_DEFINED_ATTRIBUTES>()
                        };
                        foreach (string attribute in attributes)
                        {
                            RenvatecDataNode attributeNode = finder.getChildDataNode(attribute, namedNode);
                            if (attributeNode != null)
                            {
                                TheoreticalPartsDomain.USER_DEFINED_ATTRIBUTES udAttribute = new TheoreticalPartsDomain.USER_DEFINED_ATTRIBUTES
                                {
                                    NAME = attribute,
                                    VALUE = attributeNode.Value
                                };
                                characteristic.USER_DEFINED_ATTRIBUTES.Add(udAttribute);
                            }
                        }
                        characteristics.Add(characteristic);
                    }
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Linear scan that returns the first feature with exactly this name, or null when there is
        /// none. measuredPart.MEASURED_FEATURES must be non-null.
        /// </summary>
        protected MEASURED_FEATURES getMeasuredFeatureByName(string name)
        {     
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                foreach (MEASURED_FEATURES feature in measuredPart.MEASURED_FEATURES)
                {
                    if (feature.NAME == name)
                    {
                        logger.LogExit(fullyQualifiedMethodName);
                        return feature;
                    }
                }
                return null;
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Takes the part to search as a parameter, so one helper serves both the master and the
        /// per-measurement copy. It returns the first exact name match or null.
        /// </summary>
        protected THEORETICAL_FEATURES getTheoreticalFeatureByName(THEORETICAL_PARTS theoreticalPartToSearch, string name)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                foreach (THEORETICAL_FEATURES feature in theoreticalPartToSearch.THEORETICAL_FEATURES)
                {
                    if (feature.NAME == name)
                    {
                        logger.LogExit(fullyQualifiedMethodName);
                        return feature;
                    }
                }
                return null;
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// First measured dimension with exactly this name, or null when there is none.
        /// </summary>
        protected MEASURED_DIMENSIONS getMeasuredDimensionByName(string name)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {   
                foreach (MEASURED_DIMENSIONS dimension in measuredPart.MEASURED_DIMENSIONS)
                {
                    if (dimension.NAME == name)
                    {
                        logger.LogExit(fullyQualifiedMethodName);
                        return dimension;
                    }
                }
                return null;
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// First theoretical dimension with exactly this name in the given part, or null when there
        /// is none.
        /// </summary>
        protected THEORETICAL_DIMENSIONS getTheoreticalDimensionByName(THEORETICAL_PARTS theoreticalPartToSearch, string name)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {  
                foreach (THEORETICAL_DIMENSIONS dimension in theoreticalPartToSearch.THEORETICAL_DIMENSIONS)
                {
                    if (dimension.NAME == name)
                    {
                        logger.LogExit(fullyQualifiedMethodName);
                        return dimension;
                    }
                }
                return null;
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Chooses the theoretical part for this measurement from the flags, in priority order: a
        /// new master, then a new per-measurement copy, then a part already stored under this name
        /// and revision.
        /// </summary>
        private void processTheoreticalPartHeader(string partName, string revision)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                // Cleared first so that a part from an earlier call never survives when the lookup
                // below finds nothing.
                theoreticalPart = null;
                if (isTheoreticalMaster)
                {
                    theoreticalChanged = true;
                    theoreticalPart = new THEORETICAL_PARTS
                    {
                        NAME = partName,
                        REVISION = revision,
                        MASTER = 'Y'
                    };
                }
                else if (storeTheoreticalWithMeasured)
                {
                    theoreticalPart = new THEORETICAL_PARTS
                    {
                        NAME = partName,
                        REVISION = revision,
                        MASTER = 'N'
                    };
                }
                else
                {
                    // Neither flag is set, so the stored part is reused. theoreticalPart stays
                    // null when no id exists, and saveTheoretical then links the master id
                    // instead.
                    TheoreticalPartsBusinessLogic bl = new TheoreticalPartsBusinessLogic(databaseName);
                    long? theoreticalPartID = bl.getPartID(partName, revision);
                    if (theoreticalPartID != null)
                    {
                        theoreticalPart = bl.getTheoreticalPart((long)theoreticalPartID);
                    }
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Records the name and revision for saveTheoretical. It then decides whether this run
        /// creates the master or works against the existing one, and loads the part that the chosen
        /// path needs.
        /// </summary>
        protected void processTheoreticalSettings(string partName, string revision, StreamingMode streamingMode)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                globalPartName = partName;
                globalRevision = revision;
                TheoreticalPartsBusinessLogic bl = new TheoreticalPartsBusinessLogic(databaseName);
                bool exists = bl.partExists(partName, revision);
                // For a new part and revision, this run becomes the master. The header builds it,
                // and nothing else is loaded.
                if (!exists)
                {
                    isTheoreticalMaster = true;
                    processTheoreticalPartHeader(partName, revision);
                    logger.LogExit(fullyQualifiedMethodName);
                    return;
                }
                // For part "P1" revision "A" stored with id 42, the master with id 42 is loaded
                // here, whatever the streaming mode.
                masterTheoreticalPartID = bl.getPartID(partName, revision);
                if (masterTheoreticalPartID != null)
                {
                    masterTheoreticalPart = bl.getTheoreticalPart((long)masterTheoreticalPartID);
                }
                isTheoreticalMaster = false;
                // Start and Full begin a measurement, so they choose or build the theoretical part
                // afresh through the header logic.
                if (((streamingMode == StreamingMode.Start) || (streamingMode == StreamingMode.Full)))
                {
                    processTheoreticalPartHeader(partName, revision);
                    logger.LogExit(fullyQualifiedMethodName);
                    return;
                }
                // Add and End continue a measurement and reload the part it is already linked to;
                // for example, THEORETICAL_PARTS_ID 57 loads part 57. When that id is null,
                // theoreticalPart keeps its current value.
                if (measuredPart.THEORETICAL_PARTS_ID != null)
                {
                    theoreticalPart = bl.getTheoreticalPart((long)measuredPart.THEORETICAL_PARTS_ID);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Writes the loaded master back to the database and returns the guidAdded flag that the
        /// master object carries afterwards. It returns false without saving when no master is
        /// loaded, as when this run creates the master.
        /// </summary>
        protected bool updateMasterTheoretical()
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                if (masterTheoreticalPart != null)
                {
                    TheoreticalPartsBusinessLogic bl = new TheoreticalPartsBusinessLogic(databaseName);
                    bl.updateTheoreticalPart(masterTheoreticalPart);
                    logger.LogExit(fullyQualifiedMethodName);
                    return masterTheoreticalPart.guidAdded;
                }
                logger.LogExit(fullyQualifiedMethodName);
                return false;
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Reloads the master from the database by its id, replacing the in-memory copy. When the
        /// id is null, it does nothing and leaves any earlier object in place.
        /// </summary>
        protected void LoadMasterTheoreticalPart()
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                TheoreticalPartsBusinessLogic bl = new TheoreticalPartsBusinessLogic(databaseName);
                if (masterTheoreticalPartID != null)
                {
                    masterTheoreticalPart = bl.getTheoreticalPart((long)masterTheoreticalPartID);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Finds the measured part stored for one cell at exactly transactionDate, because the
        /// range starts and ends on the same date and asks for a single transaction. It returns
        /// null when the list is null, when it is empty, or when the first entry has no id.
        /// </summary>
        protected MEASURED_PARTS LoadMeasuredPart(DateTime transactionDate, string cell)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            MEASURED_PARTS mp;
            try
            {
                MeasuredPartsBusinessLogic bl = new MeasuredPartsBusinessLogic(databaseName);

                TransactionCriteria criteria = new TransactionCriteria
                {
                    StartDate = transactionDate,
                    EndDate = transactionDate,
                    NumberOfTransactions = 1,
                    Cell = cell
                };

                List<TransactionInfo> measuredPartsTransactions = bl.getTransactionList(criteria);
                long? id = null;
                if (measuredPartsTransactions == null)
                {
                    return null;
                }
                // The loop ends after its first pass, so only the first transaction returned is
                // used.
                foreach(TransactionInfo ti in measuredPartsTransactions)
                {
                    id = ti.ID;
                    break;
                }
                if (id != null)
                {
                    mp = bl.getMeasuredPart((long)id);
                    logger.LogExit(fullyQualifiedMethodName);
                    return mp;
                }
                logger.LogExit(fullyQualifiedMethodName);
                return null;
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Undoes theoretical additions by deleting, from freshly loaded database copies, every
        /// link, feature and dimension whose names were recorded as added. In each part, links are
        /// removed before the features and dimensions they name.
        /// </summary>
        public void cleanupMasterTheoreticalFeaturesDimensions()
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                TheoreticalPartsBusinessLogic bl = new TheoreticalPartsBusinessLogic(databaseName);
                if (masterTheoreticalPartID != null)
                {
                    // The master is read again from the database rather than taken from
                    // masterTheoreticalPart, so the deletions act on what is actually stored.
                    THEORETICAL_PARTS masterPart = bl.getTheoreticalPart((long)masterTheoreticalPartID);
                    foreach (FeatureDimension fda in masterFeatureDimensionsAdded)
                    {
                        foreach (THEORETICAL_FEATURE_DIMENSIONS fd in masterPart.THEORETICAL_FEATURE_DIMENSIONS)
                        {
                            // Each name pair can match several links, and every matching link is
                            // deleted.
                            if ((fd.THEORETICAL_FEATURES.NAME == fda.feature) && (fd.THEORETICAL_DIMENSIONS.NAME == fda.dimension))
                            {
                                bl.deleteTheoreticalFeatureDimension(fd);
                            }
                        }
                    }

                    foreach (String feature in masterFeaturesAdded)
                    {
                        foreach (THEORETICAL_FEATURES f in masterPart.THEORETICAL_FEATURES)
                        {
                            if (f.NAME == feature)
                            {
                                bl.deleteTheoreticalFeature(f);
                            }
                        }
                    }

                    foreach (String dimension in masterDimensionsAdded)
                    {
                        foreach (THEORETICAL_DIMENSIONS d in masterPart.THEORETICAL_DIMENSIONS)
                        {
                            if (d.NAME == dimension)
                            {
                                bl.deleteTheoreticalDimension(d);
                            }
                        }
                    }
                }
                // The per-measurement copy is cleaned only when it exists and copies are stored
                // with measurements. It is reloaded by the ID the saved copy carries.
                if ((theoreticalPart != null) && storeTheoreticalWithMeasured)
                {
                    THEORETICAL_PARTS masterPartAdded = bl.getTheoreticalPart(theoreticalPart.ID);
                    foreach (FeatureDimension fda in featureDimensionsAdded)
                    {
                        foreach (THEORETICAL_FEATURE_DIMENSIONS fd in masterPartAdded.THEORETICAL_FEATURE_DIMENSIONS)
                        {
                            if ((fd.THEORETICAL_FEATURES.NAME == fda.feature) && (fd.THEORETICAL_DIMENSIONS.NAME == fda.dimension))
                            {
                                bl.deleteTheoreticalFeatureDimension(fd);
                            }
                        }
                    }

                    foreach (String feature in featuresAdded)
                    {
                        foreach (THEORETICAL_FEATURES f in masterPartAdded.THEORETICAL_FEATURES)
                        {
                            if (f.NAME == feature)
                            {
                                bl.deleteTheoreticalFeature(f);
                            }
                        }
                    }

                    foreach (String dimension in dimensionsAdded)
                    {
                        foreach (THEORETICAL_DIMENSIONS d in masterPartAdded.THEORETICAL_DIMENSIONS)
                        {
                            if (d.NAME == dimension)
                            {
                                bl.deleteTheoreticalDimension(d);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged and not rethrown, so a caller cannot tell whether cleanup
                // finished. Deletions made before the failure remain.
                logger.LogError(LogStrings.DataServerErrorCleaningUpTheoreticalData, ex);
                logger.LogExit(fullyQualifiedMethodName);
            }
        }

        /// <summary>
        /// Stores the chosen theoretical part and sets the ids on measuredPart. It must run after
        /// processTheoreticalSettings, whose flags and fields it reads.
        /// </summary>
        protected void saveTheoretical(StreamingMode streamingMode)
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                if (theoreticalPart != null)
                {
                    // A new master is inserted, and both ids point to it; whatever ID the add
                    // leaves on the part is used for both.
                    if (isTheoreticalMaster)
                    {
                        TheoreticalPartsBusinessLogic bl = new TheoreticalPartsBusinessLogic(databaseName);
                        bl.addTheoreticalPart(theoreticalPart, true);
                        measuredPart.THEORETICAL_PARTS_ID = theoreticalPart.ID;
                        measuredPart.MASTER_THEO_PARTS_ID = theoreticalPart.ID;
                    }
                    else if (storeTheoreticalWithMeasured)
                    {
                        TheoreticalPartsBusinessLogic bl = new TheoreticalPartsBusinessLogic(databaseName);
                        // In the per-measurement modes, the fresh copy is inserted and linked.
                        // Start and Full are handled in the same way.
                        if (streamingMode == StreamingMode.Start)
                        {
                            bl.addTheoreticalPart(theoreticalPart, true);
                            measuredPart.THEORETICAL_PARTS_ID = theoreticalPart.ID;
                        }
                        if (streamingMode == StreamingMode.Full)
                        {
                            bl.addTheoreticalPart(theoreticalPart, true);
                            measuredPart.THEORETICAL_PARTS_ID = theoreticalPart.ID;
                        }
                        if ((streamingMode == StreamingMode.Add) || (streamingMode == StreamingMode.End))
                        {
                            // In Add and End, the copy is updated only when the measurement is
                            // linked to a part other than the master, so this branch never writes
                            // the master itself.
                            if (measuredPart.THEORETICAL_PARTS_ID != measuredPart.MASTER_THEO_PARTS_ID)
                            {
                                bl.updateTheoreticalPart(theoreticalPart);
                                measuredPart.THEORETICAL_PARTS_ID = theoreticalPart.ID;
                            }
                        }
                    }
                    else
                    {
                        // A stored part that was reused is not saved again; the measurement is
                        // linked to the master id.
                        measuredPart.THEORETICAL_PARTS_ID = masterTheoreticalPartID;
                    }
                }
                else
                {
                    // With no theoretical part at all, the link falls back to the master id, which
                    // can itself be null.
                    measuredPart.THEORETICAL_PARTS_ID = masterTheoreticalPartID;
                }
                // When a master id is known, the master link is looked up again from the recorded
                // name and revision. For master 42 with a copy saved in Start mode,
                // THEORETICAL_PARTS_ID becomes the copy's new ID and MASTER_THEO_PARTS_ID becomes
                // 42.
                if (masterTheoreticalPartID != null)
                {
                    TheoreticalPartsBusinessLogic bl = new TheoreticalPartsBusinessLogic(databaseName);
                    measuredPart.MASTER_THEO_PARTS_ID = bl.getPartID(globalPartName, globalRevision);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Keeps the raw input next to the measured part, tagged with the format and the input
        /// name.
        /// </summary>
        protected void saveBinary()
        {
            string fullyQualifiedActionName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, fullyQualifiedActionName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                // Replaces any existing binary list, so the measured part holds exactly one binary
                // record after this call.
                measuredPart.MEASURED_BINARIES = new List<MEASURED_BINARIES>();
                // The raw data is turned into text with ToString and encoded as UTF-8. ASCII
                // characters take one byte each, while a character such as é takes two bytes.
                MEASURED_BINARIES measuredPartBinary = new MEASURED_BINARIES
                {
                    BINARY_IMAGE = Encoding.UTF8.GetBytes(dataInfo.Data.ToString()),
                    BINARY_TYPE = this.dataFormat,
                    NAME = dataInfo.Name,
                    MEASURED_PARTS_ID = measuredPart.ID
                };
                measuredPart.MEASURED_BINARIES.Add(measuredPartBinary);
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (System.Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }
        #endregion
    }
}
