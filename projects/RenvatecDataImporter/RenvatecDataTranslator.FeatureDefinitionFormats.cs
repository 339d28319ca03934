/*
 * Turns a loaded node tree in a definition-based format into a new measured part and, where the
 * theoretical settings call for it, into theoretical features and dimensions. A subclass's
 * translate first calls startMeasuredPart. That method copies the service options into fields,
 * builds an empty measuredPart and refuses a measurement that is already stored.
 * translateDefinedData then walks every Feature node before any Dimension node, so each dimension
 * can be linked by name to a feature already created. Each feature's parameters come from its
 * feature definition: measured values are read from the Actual child and theoretical values from
 * the Nominal child. It finishes by updating and saving the theoretical data, saving the source
 * binary if asked, and returning measuredPart.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;
using CHARACTERISTICS = MeasuredPartsDomain.CHARACTERISTICS;

namespace RenvatecDataImporter
{
    /// <summary>
    /// Translation shared by the formats whose features are described by feature definitions
    /// (PCDMIS and XStats 1.1): a Feature node has Name, Type and Status attributes and Nominal and
    /// Actual children that carry the parameters of its definition (Point3 and Vector3 as child
    /// nodes with X/Y/Z and I/J/K attributes, other types as attributes); a Dimension node has
    /// Name, Type, Feature, Nominal, Actual, LowerTol, UpperTol and Status attributes.
    /// </summary>
    public abstract partial class RenvatecDataTranslator
    {
        /// <summary>
        /// The feature definitions of these formats. Feature types are named as the planner
        /// export writes them.
        /// </summary>
        protected const string xmlFormatFeatureDefinitions =
            "<FeatureDefinitions>" +
            "<FeatureDefinition><FeatureType>circle</FeatureType><Parameter><Name>CenterPoint</Name><Type>Point3</Type></Parameter><Parameter><Name>Normal</Name><Type>Vector3</Type></Parameter><Parameter><Name>Diameter</Name><Type>Double</Type></Parameter></FeatureDefinition>" +
            "<FeatureDefinition><FeatureType>vectorpoint</FeatureType><Parameter><Name>Point</Name><Type>Point3</Type></Parameter><Parameter><Name>Normal</Name><Type>Vector3</Type></Parameter></FeatureDefinition>" +
            "<FeatureDefinition><FeatureType>line</FeatureType><Parameter><Name>Point</Name><Type>Point3</Type></Parameter><Parameter><Name>Direction</Name><Type>Vector3</Type></Parameter></FeatureDefinition>" +
            "<FeatureDefinition><FeatureType>plane</FeatureType><Parameter><Name>Point</Name><Type>Point3</Type></Parameter><Parameter><Name>Normal</Name><Type>Vector3</Type></Parameter></FeatureDefinition>" +
            "<FeatureDefinition><FeatureType>sphere</FeatureType><Parameter><Name>CenterPoint</Name><Type>Point3</Type></Parameter><Parameter><Name>Diameter</Name><Type>Double</Type></Parameter></FeatureDefinition>" +
            "<FeatureDefinition><FeatureType>cylinder</FeatureType><Parameter><Name>CenterPoint</Name><Type>Point3</Type></Parameter><Parameter><Name>Normal</Name><Type>Vector3</Type></Parameter><Parameter><Name>Diameter</Name><Type>Double</Type></Parameter><Parameter><Name>Height</Name><Type>Double</Type></Parameter></FeatureDefinition>" +
            "<FeatureDefinition><FeatureType>roundslot</FeatureType><Parameter><Name>CenterPoint</Name><Type>Point3</Type></Parameter><Parameter><Name>Normal</Name><Type>Vector3</Type></Parameter><Parameter><Name>Direction</Name><Type>Vector3</Type></Parameter><Parameter><Name>Length</Name><Type>Double</Type></Parameter><Parameter><Name>Width</Name><Type>Double</Type></Parameter></FeatureDefinition>" +
            "</FeatureDefinitions>";

        /// <summary>
        /// The stored feature type of a format's feature type, the reverse of the planner export.
        /// </summary>
        private static readonly Dictionary<string, string> storedFeatureTypes = new Dictionary<string, string>
        {
            { "circle", "Circle" }, { "vectorpoint", "Point" }, { "line", "Line" }, { "plane", "Plane" },
            { "sphere", "Sphere" }, { "cylinder", "Cylinder" }, { "roundslot", "Slot" }
        };

        /// <summary>
        /// Starts measuredPart from the header values. A measurement of the same serial number and
        /// time that is already stored is refused with ItemExists.
        /// </summary>
        protected void startMeasuredPart(ServiceOptions serviceOptions, string partName, string serialNumber, string dateTime, string location)
        {
            // The log name is built from the runtime type, so a call made through a subclass is
            // logged under the subclass name.
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, GetType().FullName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                // translateDefinedData reads these fields later; saveOriginalData, for example,
                // decides whether saveBinary runs. So startMeasuredPart must run before it.
                databaseName = serviceOptions.databaseConnection;
                storeTheoreticalWithMeasured = serviceOptions.saveTheoreticalEachTime;
                saveOriginalData = serviceOptions.saveSourceData;
                eventBusEnabled = serviceOptions.eventBusEnabled;

                // Only a null name is refused here; an empty name passes.
                if (partName == null)
                {
                    throw new Exception(DataServerResources.Properties.Resources.DataServerPartNameNotFound);
                }
                // The four collections start empty so translateDefinedData can add to them.
                // DateTimeOffset.Parse normalizes the header time to UTC: a time written with a
                // +02:00 offset is stored two hours earlier. A null or unparsable string throws
                // before any database check.
                measuredPart = new MEASURED_PARTS
                {
                    NAME = partName,
                    SERIAL_NUMBER = serialNumber,
                    LOCATION = location,
                    DATE_TIME = DateTimeOffset.Parse(dateTime).UtcDateTime,
                    MEASURED_PART_ATTRIBUTES = new List<MEASURED_PART_ATTRIBUTES>(),
                    MEASURED_FEATURES = new List<MEASURED_FEATURES>(),
                    MEASURED_DIMENSIONS = new List<MEASURED_DIMENSIONS>(),
                    MEASURED_FEATURE_DIMENSIONS = new List<MEASURED_FEATURE_DIMENSIONS>()
                };
                // The check uses the UTC time just computed together with the serial number. The
                // same instant written with different offsets therefore counts as the same
                // measurement.
                if (new MeasuredPartsBusinessLogic(databaseName).transactionExists(measuredPart.DATE_TIME, serialNumber))
                {
                    throw new DataServerException(DataServerResources.Properties.Resources.DataServerItemExists, DataServerFaultStatus.ItemExists);
                }
                logger.LogExit(fullyQualifiedMethodName);
            }
            catch (Exception)
            {
                // Exit is logged on the failure path too. The bare throw rethrows the original
                // exception with its stack trace.
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// Translates the Feature and Dimension nodes under root into measuredPart and the
        /// theoretical parts, then saves the theoretical data the same way as the CoreView import:
        /// a new part name and revision becomes the master, otherwise the master gets the features
        /// and dimensions it lacks.
        /// </summary>
        protected MEASURED_PARTS translateDefinedData(RenvatecDataNode root, string revision, StreamingMode streamingMode)
        {
            string fullyQualifiedMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, GetType().FullName, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(fullyQualifiedMethodName);
            try
            {
                // A null revision is treated as "A". The loops below read theoreticalPart,
                // isTheoreticalMaster and masterTheoreticalPart after this call, so they must be
                // ready by then.
                processTheoreticalSettings(measuredPart.NAME, revision ?? "A", streamingMode);
                // Only a part built by this import (a new master or a per-measurement copy) is
                // filled here; a stored part is completed through the master.
                bool buildTheoretical = theoreticalPart != null && (isTheoreticalMaster || storeTheoreticalWithMeasured);
                if (buildTheoretical)
                {
                    // Fresh lists replace whatever the part held, so the built part contains only
                    // what this file carries.
                    theoreticalPart.THEORETICAL_FEATURES = new List<THEORETICAL_FEATURES>();
                    theoreticalPart.THEORETICAL_DIMENSIONS = new List<THEORETICAL_DIMENSIONS>();
                    theoreticalPart.THEORETICAL_FEATURE_DIMENSIONS = new List<THEORETICAL_FEATURE_DIMENSIONS>();
                }

                // A null result from the finder counts as no features. Features are handled before
                // dimensions so that the dimension loop can find them by name.
                foreach (RenvatecDataNode feature in finder.getAllDataNodes("Feature", root) ?? new List<RenvatecDataNode>())
                {
                    string name = feature.getAttributeValue("Name");
                    string type = feature.getAttributeValue("Type");
                    // A type needs both a loaded definition and a stored-type mapping; with the
                    // definitions in this file, both hold for the same seven types. For example
                    // Type "vectorpoint" gets SUBTYPE vectorpoint and FEATURE_TYPE Point, while
                    // "cone" is refused with the type in the message.
                    RenvatecFeatureDefinition definition = getRenvatecFeatureDefinition(type);
                    if (definition == null || !storedFeatureTypes.ContainsKey(type))
                    {
                        throw new Exception(String.Format("{0}: {1}", DataServerResources.Properties.Resources.DataServerUnsupportedFeatureType, type));
                    }
                    MEASURED_FEATURES measuredFeature = new MEASURED_FEATURES
                    {
                        NAME = name,
                        SUBTYPE = type,
                        FEATURE_TYPE = storedFeatureTypes[type],
                        STATUS = feature.getAttributeValue("Status"),
                        CHARACTERISTICS = new List<CHARACTERISTICS>()
                    };
                    // Without an Actual child the feature is kept with no characteristics. For a
                    // circle the loop adds CenterPoint, Normal and Diameter, in definition order.
                    RenvatecDataNode actual = finder.getChildDataNode("Actual", feature);
                    if (actual != null)
                    {
                        foreach (RenvatecFeatureParameter parameter in definition.Parameters)
                        {
                            createMeasuredDefinedCharacteristic(parameter, actual, measuredFeature.CHARACTERISTICS);
                        }
                    }
                    measuredPart.MEASURED_FEATURES.Add(measuredFeature);

                    // buildDefinedTheoreticalFeature is called separately for this part and for
                    // the master, so the two parts never share one feature object.
                    if (buildTheoretical)
                    {
                        theoreticalPart.THEORETICAL_FEATURES.Add(buildDefinedTheoreticalFeature(feature, definition));
                        featuresAdded.Add(name);
                    }
                    // When this import is not the master, the master gets the feature only if it
                    // has none of that name, and the name goes into masterFeaturesAdded. This
                    // relies on masterTheoreticalPart being set whenever isTheoreticalMaster is
                    // false.
                    if (!isTheoreticalMaster && getTheoreticalFeatureByName(masterTheoreticalPart, name) == null)
                    {
                        masterTheoreticalPart.THEORETICAL_FEATURES.Add(buildDefinedTheoreticalFeature(feature, definition));
                        masterFeaturesAdded.Add(name);
                    }
                }

                foreach (RenvatecDataNode dimension in finder.getAllDataNodes("Dimension", root) ?? new List<RenvatecDataNode>())
                {
                    string name = dimension.getAttributeValue("Name");
                    string featureName = dimension.getAttributeValue("Feature");
                    // Nominal and Actual may be absent; DEVIATION is then null through lifted
                    // subtraction. With Actual 10.02 and Nominal 10.00 the deviation is 0.02.
                    decimal? nominal = dimension.getAttributeValueAsNullableDecimal("Nominal");
                    decimal? actual = dimension.getAttributeValueAsNullableDecimal("Actual");
                    MEASURED_DIMENSIONS measuredDimension = new MEASURED_DIMENSIONS
                    {
                        NAME = name,
                        DIMENSION_TYPE = dimension.getAttributeValue("Type"),
                        STATUS = dimension.getAttributeValue("Status"),
                        MEASURED_VALUE = actual,
                        DEVIATION = actual - nominal,
                        CHARACTERISTICS = new List<CHARACTERISTICS>()
                    };
                    measuredPart.MEASURED_DIMENSIONS.Add(measuredDimension);
                    // A dimension whose Feature attribute names no feature of this part is still
                    // stored, just without a feature link.
                    MEASURED_FEATURES measuredFeature = getMeasuredFeatureByName(featureName);
                    if (measuredFeature != null)
                    {
                        measuredPart.MEASURED_FEATURE_DIMENSIONS.Add(new MEASURED_FEATURE_DIMENSIONS { MEASURED_FEATURES = measuredFeature, MEASURED_DIMENSIONS = measuredDimension });
                    }

                    if (buildTheoretical)
                    {
                        // addDefinedTheoreticalDimension records the link in the list passed in,
                        // keeping this part's relationships apart from the master's.
                        addDefinedTheoreticalDimension(theoreticalPart, dimension, featureName, featureDimensionsAdded);
                        dimensionsAdded.Add(name);
                    }
                    // As with features, the master gets only dimensions whose names it does not
                    // already have.
                    if (!isTheoreticalMaster && getTheoreticalDimensionByName(masterTheoreticalPart, name) == null)
                    {
                        addDefinedTheoreticalDimension(masterTheoreticalPart, dimension, featureName, masterFeatureDimensionsAdded);
                        masterDimensionsAdded.Add(name);
                    }
                }

                // The result is kept in masterGuidAdded, which the subclasses' guidAdded returns.
                // guidAdded is therefore meaningful only after a translation.
                masterGuidAdded = updateMasterTheoretical();
                // The part is marked complete before the theoretical data is saved. The measured
                // part itself is not saved here; it is returned to the caller.
                measuredPart.CYCLE_COMPLETE = 'Y';
                saveTheoretical(streamingMode);
                if (saveOriginalData)
                {
                    saveBinary();
                }
                logger.LogExit(fullyQualifiedMethodName);
                return measuredPart;
            }
            catch (Exception)
            {
                logger.LogExit(fullyQualifiedMethodName);
                throw;
            }
        }

        /// <summary>
        /// True when the master theoretical part got new features or dimensions in the last
        /// translation.
        /// </summary>
        protected bool masterGuidAdded;

        /// <summary>
        /// Dispatches on the parameter's declared type. The definitions in this file use only
        /// Point3, Vector3 and Double, so the string branch serves any other type a loaded
        /// definition may name.
        /// </summary>
        private void createMeasuredDefinedCharacteristic(RenvatecFeatureParameter parameter, RenvatecDataNode node, IList<CHARACTERISTICS> characteristics)
        {
            switch (parameter.Type)
            {
                case "Point3":
                    createMeasuredPoint3Characteristic(parameter.Name, node, true, characteristics);
                    break;
                case "Vector3":
                    createMeasuredVector3Characteristic(parameter.Name, node, true, characteristics);
                    break;
                case "Double":
                    createMeasuredDoubleCharacteristic(parameter.Name, node, true, characteristics);
                    break;
                default:
                    createMeasuredStringCharacteristic(parameter.Name, node, true, characteristics);
                    break;
            }
        }

        /// <summary>
        /// Mirrors the measured side but reads the Nominal child, and takes the type from the
        /// definition rather than from the node. Without a Nominal child the feature gets a name
        /// and type but no characteristics.
        /// </summary>
        private THEORETICAL_FEATURES buildDefinedTheoreticalFeature(RenvatecDataNode feature, RenvatecFeatureDefinition definition)
        {
            THEORETICAL_FEATURES theoreticalFeature = new THEORETICAL_FEATURES
            {
                NAME = feature.getAttributeValue("Name"),
                SUBTYPE = definition.FeatureType,
                FEATURE_TYPE = storedFeatureTypes[definition.FeatureType],
                CHARACTERISTICS = new List<TheoreticalPartsDomain.CHARACTERISTICS>()
            };
            RenvatecDataNode nominal = finder.getChildDataNode("Nominal", feature);
            if (nominal != null)
            {
                foreach (RenvatecFeatureParameter parameter in definition.Parameters)
                {
                    switch (parameter.Type)
                    {
                        case "Point3":
                            createTheoreticalPoint3Characteristic(parameter.Name, nominal, true, theoreticalFeature.CHARACTERISTICS);
                            break;
                        case "Vector3":
                            createTheoreticalVector3Characteristic(parameter.Name, nominal, true, theoreticalFeature.CHARACTERISTICS);
                            break;
                        case "Double":
                            createTheoreticalDoubleCharacteristic(parameter.Name, nominal, true, theoreticalFeature.CHARACTERISTICS);
                            break;
                        default:
                            createTheoreticalStringCharacteristic(parameter.Name, nominal, true, theoreticalFeature.CHARACTERISTICS);
                            break;
                    }
                }
            }
            return theoreticalFeature;
        }

        /// <summary>
        /// Adds a theoretical dimension with its nominal value and both tolerances; each of the
        /// three is null when its attribute is absent.
        /// </summary>
        private void addDefinedTheoreticalDimension(THEORETICAL_PARTS part, RenvatecDataNode dimension, string featureName, List<FeatureDimension> relationshipsAdded)
        {
            THEORETICAL_DIMENSIONS theoreticalDimension = new THEORETICAL_DIMENSIONS
            {
                NAME = dimension.getAttributeValue("Name"),
                DIMENSION_TYPE = dimension.getAttributeValue("Type"),
                NOMINAL_VALUE = dimension.getAttributeValueAsNullableDecimal("Nominal"),
                LOWER_TOLERANCE = dimension.getAttributeValueAsNullableDecimal("LowerTol"),
                UPPER_TOLERANCE = dimension.getAttributeValueAsNullableDecimal("UpperTol"),
                CHARACTERISTICS = new List<TheoreticalPartsDomain.CHARACTERISTICS>()
            };
            part.THEORETICAL_DIMENSIONS.Add(theoreticalDimension);
            // The feature must already be in this part, which the feature loop arranges. Otherwise
            // the dimension stays unlinked and nothing is added to relationshipsAdded.
            THEORETICAL_FEATURES theoreticalFeature = getTheoreticalFeatureByName(part, featureName);
            if (theoreticalFeature != null)
            {
                part.THEORETICAL_FEATURE_DIMENSIONS.Add(new THEORETICAL_FEATURE_DIMENSIONS { THEORETICAL_FEATURES = theoreticalFeature, THEORETICAL_DIMENSIONS = theoreticalDimension });
                relationshipsAdded.Add(new FeatureDimension { feature = featureName, dimension = theoreticalDimension.NAME });
            }
        }
    }
}
