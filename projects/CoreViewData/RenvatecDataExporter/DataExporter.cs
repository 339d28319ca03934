/*
 * Converts stored part data into two exchange formats. A base class picks a database backend from
 * the options and creates a logger. The result-file exporter walks a measured part's attribute
 * names, accepting a fixed set and throwing on any other. The planner exporter loads a theoretical
 * part by id and builds an inspection plan from its features and dimensions, translating each
 * feature's type name and looking up one point per feature. Each subclass constructor and exporter
 * method logs entry and exit in a try/finally pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using DataServerCommon;
using DataServerResources.Properties;
using Telerik.OpenAccess;
using DataServerDataContracts.Planner;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;
using CoreViewData.ResultFile;
using CHARACTERISTICS = TheoreticalPartsDomain.CHARACTERISTICS;


namespace RenvatecDataExporter
{
    /// <summary>
    /// Shared base for the exporters. It keeps the options, a backend configuration and a logger
    /// for subclasses to use.
    /// </summary>
    public class DataExporter
    {
        #region Fields
        protected DataServerLogger logger;
        protected ServiceOptions serviceOptions;
        protected readonly BackendConfiguration databaseConfiguration;
        protected readonly string databaseConnection;
        #endregion

        #region Constructor
        /// <summary>
        /// Only the exact, case-sensitive value "Oracle" selects the Oracle provider. Any other
        /// value, including null, selects SQL Server.
        /// </summary>
        public DataExporter(ServiceOptions options)
        {
            serviceOptions = options;
            databaseConnection = options.databaseConnection;
            databaseConfiguration = new BackendConfiguration();
            if (databaseConnection == "Oracle")
            {
                databaseConfiguration.Backend = "Oracle";
                databaseConfiguration.ProviderName = "Oracle.DataAccess.Client";
            }
            else
            {
                databaseConfiguration.Backend = "MsSql";
                databaseConfiguration.ProviderName = "System.Data.SqlClient";
            }
            logger = new DataServerLogger();
        }
        #endregion
    }
    public class RenvatecCoreViewExporter : DataExporter
    {
        #region Constructor
        public RenvatecCoreViewExporter(ServiceOptions options, MEASURED_PARTS measuredPart, THEORETICAL_PARTS theoreticalPart) : base(options)
        {
            // The log name is built from the declaring type's full name and this method's name.
            // When there is no declaring type, an empty string takes its place.
            Type callerType = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, callerType != null ? callerType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logName);
            try
            {
                MeasuredPart = measuredPart;
                TheoreticalPart = theoreticalPart;
            }
            finally
            {
                // LogExit sits in finally so every logged entry gets a matching exit, even when
                // the body throws.
                logger.LogExit(logName);
            }
        }
        #endregion

        private MEASURED_PARTS MeasuredPart { get; set; }
        private THEORETICAL_PARTS TheoreticalPart { get; set; }

        /// <summary>
        /// Builds a result file from the measured part's attribute rows. Each attribute name must
        /// be one of the listed names. The first unknown name throws, so one unexpected attribute
        /// fails the whole call. With no attributes, the newly constructed result file is returned.
        /// </summary>
        public ResultFile convert()
        {
            Type callerType = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, callerType != null ? callerType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logName);
            try
            {
                CoreViewData.ResultFile.ResultFile result = new CoreViewData.ResultFile.ResultFile();
                foreach (MEASURED_PART_ATTRIBUTES part in MeasuredPart.MEASURED_PART_ATTRIBUTES)
                {
                    switch (part.PART_ATTRIBUTE_NAME)
                    {
                        case "PartID":
                            break;
                        case "Setup":
                            break;
                        case "Measurement Component Time":
                            break;
                        case "Rules Manager Time":
                            break;
                        case "ProjectName":
                            break;
                        case "CadName":
                           break;
                        case "CadVersion":
                            break;
                        case "ProgramType":
                           break;
                        case "SplitNumber":
                            break;
                        case "VisualSetupName":
                            break;
                        case "BundleSetupName":
                            break;
                        case "MeasurementCycleStatus":
                            break;
                        case "NumberPointMeasured":
                            break;
                        case "NumberPointFailedToMeasure":
                            break;
                        case "NumberPointRejected":
                            break;
                        case "CtoFullPath":
                            break;
                        case "CellInformation":
                            break;
                        case "MeasurementType":
                            break;
                        default:
                            // The message carries the unknown name, and the finally block still
                            // logs the exit.
                            throw new Exception(String.Format("Unknown data element {0}", part.PART_ATTRIBUTE_NAME));
                    }
                }
                return result;
            }
            finally
            {
                logger.LogExit(logName);
            }
        }
    }

    /// <summary>
    /// Builds an inspection plan for one theoretical part, which is loaded by id through the
    /// business logic object.
    /// </summary>
    public class RenvatecPlannerExporter : DataExporter
    {
        #region Constructor
        public RenvatecPlannerExporter(ServiceOptions options, long id) : base(options)
        {
            Type callerType = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, callerType != null ? callerType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logName);
            try
            {
                theoreticalPartsId = id;
                // The business logic receives the same option string that the base constructor
                // used to choose the backend.
                theoreticalPartsLogic = new TheoreticalPartsDomain.TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);
            }
            finally
            {
                logger.LogExit(logName);
            }
        }
        #endregion


        private long theoreticalPartsId { get; set; }

        private readonly TheoreticalPartsBusinessLogic theoreticalPartsLogic;

        /// <summary>
        /// Loads the theoretical part and fills the plan header. It then adds one plan feature per
        /// theoretical feature and one dimension per theoretical dimension, in the order of the
        /// source collections.
        /// </summary>
        public InspectionPlan convert()
        {
            Type callerType = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, callerType != null ? callerType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logName);
            try
            {
                InspectionPlan result = new InspectionPlan();

                // An exception from loading reaches the caller after the exit has been logged.
                var theoreticalPart = theoreticalPartsLogic.getTheoreticalPart(theoreticalPartsId);

                // Stamped with the local machine time of this conversion, not a time stored with
                // the part.
                result.planHeader.planCreated = System.DateTime.Now;

                result.planHeader.guid = theoreticalPart.GUID;
                result.planHeader.partName = theoreticalPart.NAME;

                foreach (THEORETICAL_FEATURES tf in theoreticalPart.THEORETICAL_FEATURES)
                {
                    // The position comes from the first characteristic that has a 3D point. If
                    // none has one, the position is 0,0,0.
                    Point pointForFeature = getFeaturePoint(tf.CHARACTERISTICS.ToList());
                    // Type names are translated to the target vocabulary, and unknown types become
                    // vectorpoint.
                    String featureType = translateCoreViewFeatureToPcdmis(tf.FEATURE_TYPE);

                    Feature newFeature = new Feature
                    {
                          id = tf.NAME,
                          type = featureType,
                          guid = tf.GUID,
                          point = pointForFeature
                    };

                    result.planList.features.Add(newFeature);
                }

                foreach (THEORETICAL_DIMENSIONS td in theoreticalPart.THEORETICAL_DIMENSIONS)
                {
                    // Collects the names of every feature linked to this dimension through the
                    // feature-dimension rows. For example, if rows link dimension 7 to features A
                    // and B, featureId becomes [A, B]. With no links it stays an empty list.
                    List<String> dependentFeatures = new List<string>();
                    // Copied to a local so the filter lambda compares against this dimension's id.
                    long dimId = td.ID;
                    foreach (THEORETICAL_FEATURE_DIMENSIONS tfd in theoreticalPart.THEORETICAL_FEATURE_DIMENSIONS.Where(n => n.THEORETICAL_DIMENSIONS_ID == dimId))
                    {
                        dependentFeatures.Add(tfd.THEORETICAL_FEATURES.NAME);
                    }

                    // Every dimension is exported with the fixed type "location", whatever its
                    // source kind.
                    DataServerDataContracts.Planner.Dimension newDimension = new DataServerDataContracts.Planner.Dimension
                    {
                        id = td.NAME,
                        type = "location",
                        guid = td.GUID,
                        featureId = dependentFeatures
                    };

                    result.planList.dimensions.Add(newDimension);
                }

                return result;
            }
            finally
            {
                logger.LogExit(logName);
            }
        }

        /// <summary>
        /// Maps a feature type name to a target type name by exact, case-sensitive match. For
        /// example, "Slot" gives "roundslot" and "KeyHole" gives "polygon". An input of "slot" or
        /// null falls to the default branch, which logs an error and returns "vectorpoint" so the
        /// conversion continues.
        /// </summary>
        public String translateCoreViewFeatureToPcdmis(String coreViewFeatureType)
        {
            Type callerType = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, callerType != null ? callerType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logName);
            try
            {
                switch (coreViewFeatureType)
                {
                    case "Circle":
                        return "circle";
                    case "Point":
                        return "vectorpoint";
                    case "Line":
                        return "line";
                    case "Slot":
                        return "roundslot";
                    case "Sphere":
                        return "sphere";
                    case "Cylinder":
                       return "cylinder";
                    case "Plane":
                       return "plane";
                    case "KeyHole":
                       return "polygon";
                    default:
                        logger.LogError("Unknown feature type found: " + coreViewFeatureType, null);
                        return "vectorpoint";
                }
            }
            finally
            {
                logger.LogExit(logName);
            }
        }

        /// <summary>
        /// Returns the X, Y and Z of the first characteristic whose point reference is set, each
        /// cast to double, and ignores later characteristics. With an empty list or no point found,
        /// the result is 0,0,0.
        /// </summary>
        public DataServerDataContracts.Planner.Point getFeaturePoint(List<CHARACTERISTICS> featureChars)
        {
            Type callerType = MethodBase.GetCurrentMethod().ReflectedType;
            string logName = String.Format(LogStrings.DataServerAPIBaseFormat, callerType != null ? callerType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logName);
            // Created before the try so the catch block can return it.
            DataServerDataContracts.Planner.Point ret = new DataServerDataContracts.Planner.Point();
            try
            {
                ret.x = 0;
                ret.y = 0;
                ret.z = 0;

                foreach (CHARACTERISTICS c in featureChars)
                {
                    if (c.POINT3_VALUES_ID.HasValue)
                    {
                        ret.x = (double) c.POINT3_VALUES.X;
                        ret.y = (double) c.POINT3_VALUES.Y;
                        ret.z = (double) c.POINT3_VALUES.Z;
                        break;
                    }
                }
              return ret;
            }
            catch (Exception)
            {
                return ret;
            }
            finally
            {
                logger.LogExit(logName);
            }
        }
    }
}
