/*
 * Converts one measured part and the theoretical part it is checked against into a legacy result
 * file object. convert builds a new result, fills the header from the measured part's
 * MeasurementInformation attributes, and turns each measured feature (or only those with a given
 * name) into a typed feature. Each feature takes nominal geometry from its theoretical feature,
 * actual geometry from its own characteristics, and dimensions whose limits and nominal come from
 * the theoretical dimensions; three groups of user attributes follow. Every lookup is a linear
 * scan by name or id. Every method logs entry and exit and rethrows, so one exception aborts the
 * conversion.
 */
using Legacy.CoreView;
using Legacy.CoreView.ResultFile;
using Legacy.CoreView.ResultFile.Feature.CircleFeature;
using Legacy.CoreView.ResultFile.Feature.CylinderFeature;
using Legacy.CoreView.ResultFile.Feature.DoublePointFeature;
using Legacy.CoreView.ResultFile.Feature.KeyHoleFeature;
using Legacy.CoreView.ResultFile.Feature.PlaneFeature;
using Legacy.CoreView.ResultFile.Feature.PointFeature;
using Legacy.CoreView.ResultFile.Feature.RectangularFeature;
using Legacy.CoreView.ResultFile.Feature.SlotFeature;
using Legacy.CoreView.ResultFile.Feature.SphereFeature;
using Legacy.CoreView.ResultFile.Feature.SymmetryPointFeature;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;


namespace Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using DataServerCommon;
    using DataServerResources.Properties;
    /// <summary>
    /// Holds one theoretical part and one measured part and produces a result file from them
    /// through convert. Nothing in this class writes to either stored part after the constructor,
    /// so convert can be called repeatedly, for example once per feature name, and each call starts
    /// from a new result object.
    /// </summary>
    public class ResultFileGenerator:MeasuredPartConverter
    {
        /// <summary>
        /// Theoretical part supplying nominal geometry for features and limits and nominal values
        /// for dimensions; read by getTheoreticalFeature and getTheoreticalDimension.
        /// </summary>
        private TheoreticalPartsDomain.THEORETICAL_PARTS theoreticalPart { get; set; }
        /// <summary>
        /// Measured part supplying header attributes, features, dimensions, the
        /// feature-to-dimension links and user attributes; nearly every method below reads it.
        /// </summary>
        private MeasuredPartsDomain.MEASURED_PARTS measuredPart { get; set; }

        /// <summary>
        /// Only stores the two parts and does no validation. Neither argument is checked for null,
        /// and the conversion methods dereference both, so a null part surfaces as an exception
        /// during convert rather than here.
        /// </summary>
        public ResultFileGenerator(TheoreticalPartsDomain.THEORETICAL_PARTS theoPart,MeasuredPartsDomain.MEASURED_PARTS measPart)
        {
            // The identifier used for the enter and exit log entries is built from the reflected
            // type's full name and the method name, formatted with the shared format string. Every
            // method in the class repeats this prologue; when the reflected type is unavailable
            // the type part becomes an empty string.
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            // The try block and its matching catch form the pattern every method in the class
            // follows: log entry, do the work, log exit, and on any exception log exit again
            // before rethrowing.
            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                this.theoreticalPart = theoPart;
                this.measuredPart = measPart;
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                // A bare throw rethrows the same exception object with its original stack trace,
                // so callers see where the failure actually happened rather than this catch block.
                throw;
            }
        }

        /// <summary>
        /// Returns the value of the first measured part attribute whose name equals key exactly and
        /// whose type string equals the enum name of type, or null when none matches. Both
        /// comparisons are ordinal and case-sensitive, and any later attribute with the same name
        /// and type is ignored.
        /// </summary>
        private string getMeasuredPartAttribute(string key,PartAttributeType type)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach(MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES attribute in this.measuredPart.MEASURED_PART_ATTRIBUTES)
                {
                    // The attribute type is stored as text, so the enum is compared through its
                    // name; for example PartAttributeType.MeasurementInformation matches only the
                    // string "MeasurementInformation".
                    if (attribute.PART_ATTRIBUTE_NAME.Equals(key) && attribute.ATTRIBUTE_TYPE.Equals(type.ToString()))
                        return attribute.VALUE;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                // A missing attribute yields null rather than an exception; processHeader passes
                // that null straight into header fields or into Convert.ToInt32.
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Collects every measured part attribute whose stored type string equals the enum name of
        /// type, in source order, including duplicates by name. Returns an empty list, never null,
        /// when nothing matches, so processUserAttributes can iterate the result without a check.
        /// </summary>
        private IEnumerable<MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES> getMeasuredPartAttributesByType(PartAttributeType type)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                List<MEASURED_PART_ATTRIBUTES> attributesSet = new List<MEASURED_PART_ATTRIBUTES>();
                foreach(MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES attr in this.measuredPart.MEASURED_PART_ATTRIBUTES)
                {
                    // Only the type is compared here; unlike getMeasuredPartAttribute there is no
                    // name filter, so all attributes of the group are returned.
                    if(attr.ATTRIBUTE_TYPE.Equals(type.ToString()))
                    {
                        attributesSet.Add(attr);
                    }
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return attributesSet;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }

        }
        /// <summary>
        /// Fills the result header from the measured part. Most values are looked up by fixed names
        /// among the MeasurementInformation attributes, while part name, serial number and location
        /// come directly from the measured part's own fields.
        /// </summary>
        private void processHeader(Legacy.CoreView.ResultFile.ResultFile result)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // Setup Headers and file information
                result.resultHeader.processingApplication.Add(new CoreViewData.ResultFile.Header.ProcessingApplication());
                // Entries are addressed by index right after being added, so this relies on the
                // processingApplication list being empty when processHeader runs; convert
                // guarantees that by calling it on a newly created result. Running it twice on one
                // result would make index 0 and 1 point at the first run's entries.
                result.resultHeader.processingApplication[0].appName = "Measurement Component";
                // The lookup key is the application name plus " Time", for example "Measurement
                // Component Time"; a missing attribute leaves the time as null.
                result.resultHeader.processingApplication[0].time = getMeasuredPartAttribute(String.Format("{0} {1}","Measurement Component","Time"),(PartAttributeType.MeasurementInformation));
                result.resultHeader.processingApplication.Add(new CoreViewData.ResultFile.Header.ProcessingApplication());
                result.resultHeader.processingApplication[1].appName = "Rule Manager";
                // Same scheme as the first entry: the key becomes "Rule Manager Time" and the
                // value lands in the second entry.
                result.resultHeader.processingApplication[1].time = getMeasuredPartAttribute(String.Format("{0} {1}","Rule Manager","Time"),(PartAttributeType.MeasurementInformation));
                // Part name is taken from the measured part record itself, not from an attribute,
                // so it is present whenever the part has a name.
                result.resultHeader.measurementInformation.projectInformation.partName = measuredPart.NAME;
                result.resultHeader.measurementInformation.projectInformation.projectName = getMeasuredPartAttribute("ProjectName",PartAttributeType.MeasurementInformation);
                result.resultHeader.measurementInformation.projectInformation.cadName = getMeasuredPartAttribute("CadName", PartAttributeType.MeasurementInformation);
                result.resultHeader.measurementInformation.projectInformation.cadVersion = getMeasuredPartAttribute("CadVersion", PartAttributeType.MeasurementInformation);
                result.resultHeader.measurementInformation.cycleInformation.serialNumber = measuredPart.SERIAL_NUMBER;
                result.resultHeader.measurementInformation.cycleInformation.programType = getMeasuredPartAttribute("ProgramType", PartAttributeType.MeasurementInformation);
                // Convert.ToInt32 on a null string returns 0, so a missing SplitNumber attribute
                // becomes 0 instead of failing; "12" becomes 12, while a non-numeric value such as
                // "abc" throws a FormatException that propagates out of convert and stops the
                // conversion.
                result.resultHeader.measurementInformation.cycleInformation.splitNumber = Convert.ToInt32(getMeasuredPartAttribute("SplitNumber",PartAttributeType.MeasurementInformation));
                result.resultHeader.measurementInformation.cycleInformation.visualSetupName = getMeasuredPartAttribute("VisualSetupName",PartAttributeType.MeasurementInformation);
                result.resultHeader.measurementInformation.cycleInformation.bundleSetupName = getMeasuredPartAttribute("BundleSetupName",PartAttributeType.MeasurementInformation);
                result.resultHeader.measurementInformation.globalInformation.measurementCycleStatus = getMeasuredPartAttribute("MeasurementCycleStatus",PartAttributeType.MeasurementInformation);
                // The three point counters follow the same conversion rule as SplitNumber: missing
                // means 0, non-numeric text throws.
                result.resultHeader.measurementInformation.globalInformation.numberPointMeasured = Convert.ToInt32(getMeasuredPartAttribute("NumberPointMeasured",PartAttributeType.MeasurementInformation));
                // The attribute key is "NumberPointFailedToMeasure" while the target field is
                // numberPointFaildToMeasured; a change to either name must keep the key as written
                // here to keep reading the stored value.
                result.resultHeader.measurementInformation.globalInformation.numberPointFaildToMeasured = Convert.ToInt32(getMeasuredPartAttribute("NumberPointFailedToMeasure",PartAttributeType.MeasurementInformation));
                result.resultHeader.measurementInformation.globalInformation.numberPointRejected = Convert.ToInt32(getMeasuredPartAttribute("NumberPointRejected",PartAttributeType.MeasurementInformation));
                result.resultHeader.measurementInformation.globalInformation.ctoFullPath = getMeasuredPartAttribute("CtoFullPath",PartAttributeType.MeasurementInformation);
                // cellInformation is filled from the measured part's LOCATION field rather than
                // from an attribute.
                result.resultHeader.measurementInformation.globalInformation.cellInformation = measuredPart.LOCATION;
                result.resultHeader.measurementInformation.globalInformation.measurementType = getMeasuredPartAttribute("MeasurementType",PartAttributeType.MeasurementInformation);
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
            
        }
        /// <summary>
        /// Returns the measured dimensions linked to the feature with the given id through the
        /// relationship rows. For each relationship in order it scans all dimensions, so the cost
        /// is relationships times dimensions and the output follows relationship order.
        /// </summary>
        private IEnumerable<MeasuredPartsDomain.MEASURED_DIMENSIONS> getDimensionsForFeature(long id, IList<MEASURED_FEATURE_DIMENSIONS> relationships, IList<MEASURED_DIMENSIONS> dimensions)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                List<MeasuredPartsDomain.MEASURED_DIMENSIONS> dimList = new List<MeasuredPartsDomain.MEASURED_DIMENSIONS>();
                // Example: relationships (feature 5, dimension 10), (feature 6, dimension 11),
                // (feature 5, dimension 12) with id 5 yield dimensions 10 then 12. A relationship
                // repeated twice adds its dimension twice, and a relationship pointing at an
                // absent dimension adds nothing.
                foreach(MEASURED_FEATURE_DIMENSIONS rel in relationships)
                {
                    long dimId = rel.MEASURED_DIMENSIONS_ID;
                    long featId = rel.MEASURED_FEATURES_ID;
                    foreach(MEASURED_DIMENSIONS dim in dimensions)
                    {
                        // Both conditions must hold: the dimension id must match the relationship
                        // and the relationship must belong to the requested feature.
                        if(dim.ID == dimId && featId == id)
                        {
                            dimList.Add(dim);
                        }
                    }
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return dimList;
            }
            catch(Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Maps measured dimensions to result dimensions, combining each with its theoretical
        /// dimension for limits and nominal value. Returns null, not an empty list, when the input
        /// has no dimensions, and that null is what processFeatures stores on the feature.
        /// </summary>
        private List<CoreView.ResultFile.Feature.Dimension> convertToLegacyDimensions(IEnumerable<MeasuredPartsDomain.MEASURED_DIMENSIONS> dimensionList)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                List<CoreView.ResultFile.Feature.Dimension> dimensions = new List<CoreView.ResultFile.Feature.Dimension>();
                foreach(MeasuredPartsDomain.MEASURED_DIMENSIONS dim in dimensionList)
                {
                    CoreView.ResultFile.Feature.Dimension d = new CoreView.ResultFile.Feature.Dimension();
                    d.name = dim.NAME;
                    d.type = dim.DIMENSION_TYPE;
                    // Enum.Parse is case-sensitive here and throws when STATUS is null or not a
                    // member name of Status, so dimension statuses accept any Status member name,
                    // whereas feature statuses go through getStatus and its fixed list.
                    d.status = (Status)Enum.Parse(typeof(Status), dim.STATUS);
                    d.deviation = Convert.ToDouble(dim.DEVIATION);
                    // A dimension without a measured value keeps actual as null, so consumers can
                    // tell an unmeasured dimension from one measured as 0.
                    if (dim.MEASURED_VALUE != null)
                        d.actual = Convert.ToDouble(dim.MEASURED_VALUE);
                    else d.actual = null;

                    // The id comes from the dimension's integer characteristic named "ID"; a
                    // missing characteristic gives a null long, which Convert.ToString turns into
                    // an empty string, while 42 becomes "42".
                    d.id = Convert.ToString(getMeasuredIntegerCharacteristic(dim.CHARACTERISTICS,"ID"));
                    // The measured dimension's theoretical id selects its counterpart in the
                    // theoretical part; the loop below reads that counterpart's limits directly,
                    // so a matching theoretical dimension has to exist.
                    TheoreticalPartsDomain.THEORETICAL_DIMENSIONS theoDim = getTheoreticalDimension(dim.THEORETICAL_DIMENSIONS_ID);
                    // Each theoretical limit is routed by its LIMIT_TYPE text into one of three
                    // slots; types other than the three exact strings below are ignored.
                    foreach(THEORETICAL_LIMITS limit in theoDim.THEORETICAL_LIMITS)
                    {
                        // The three checks are independent and the strings are compared exactly,
                        // so "trending" in lowercase matches nothing. If two limits share a type,
                        // the later one overwrites the earlier deltas.
                        if (limit.LIMIT_TYPE == "Trending")
                        {
                            d.limits.trending.upperdelta = Convert.ToDouble(limit.UPPER_DELTA);
                            d.limits.trending.lowerdelta = Convert.ToDouble(limit.LOWER_DELTA);
                        }
                        if(limit.LIMIT_TYPE == "Tolerance")
                        {
                            d.limits.tolerance.upperdelta = Convert.ToDouble(limit.UPPER_DELTA);
                            d.limits.tolerance.lowerdelta = Convert.ToDouble(limit.LOWER_DELTA);
                        }
                        if(limit.LIMIT_TYPE == "Rejected")
                        {
                            d.limits.rejected.upperdelta = Convert.ToDouble(limit.UPPER_DELTA);
                            d.limits.rejected.lowerdelta = Convert.ToDouble(limit.LOWER_DELTA);
                        }
                    }
                    // Nominal stays null when the theoretical dimension has none, matching how
                    // actual is handled above.
                    if (theoDim.NOMINAL_VALUE.HasValue)
                        d.nominal = Convert.ToDouble(theoDim.NOMINAL_VALUE);
                    else d.nominal = null;
                    // Criticality is taken from the measured dimension, not the theoretical one.
                    d.critical = dim.CRITICAL;
                    dimensions.Add(d);
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                // An empty input list therefore produces null; callers must accept a null
                // Dimensions collection on features that have no linked dimensions.
                if (dimensions.Count > 0) return dimensions;
                else return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Maps a feature status string to Status by exact, case-sensitive comparison against seven
        /// names. Any other value, including null or a different casing such as "ok", ends in the
        /// "Unknown status found" exception, which aborts the conversion of the whole result.
        /// </summary>
        private Status getStatus(string status)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // The checks run in order and the first equal string returns; since the strings
                // are distinct, order does not change the outcome.
                if (status == "Ok")
                {
                    return Status.Ok;
                }
                if (status == "MeasuredNextCycle")
                {
                    return Status.MeasuredNextCycle;
                }
                if (status == "Rejected")
                {
                    return Status.Rejected;
                }
                if (status == "OutOfTolerance")
                {
                    return Status.OutOfTolerance;
                }
                if (status == "Trending")
                {
                    return Status.Trending;
                }
                if (status == "Uncalculated")
                {
                    return Status.Uncalculated;
                }
                if (status == "FailedToMeasure")
                {
                    return Status.FailedToMeasure;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                // Reached only when none of the seven names matched; the exception is caught
                // below, logged as exit and rethrown to the caller.
                throw new Exception("Unknown status found");
            }
            catch(Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Builds one BaseFeet entry for every characteristic named key, reading its "Feet" and
        /// "Using" user-defined attributes. Returns null when no characteristic has that name, so
        /// the feature's baseFeets stays null rather than empty.
        /// </summary>
        private List<CoreView.ResultFile.Feature.SymmetryPointFeature.BaseFeet> getMeasuredBaseFeetCharacteristic(IList<MeasuredPartsDomain.CHARACTERISTICS> characteristics,string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                List<CoreView.ResultFile.Feature.SymmetryPointFeature.BaseFeet> data = new List<CoreView.ResultFile.Feature.SymmetryPointFeature.BaseFeet>();
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (MeasuredPartsDomain.CHARACTERISTICS characteristic in characteristics)
                {
                    // Every matching characteristic produces an entry, so a feature with three
                    // "BaseFeet" characteristics yields three entries in source order.
                    if (characteristic.NAME == key)
                    {
                        CoreView.ResultFile.Feature.SymmetryPointFeature.BaseFeet b = new CoreView.ResultFile.Feature.SymmetryPointFeature.BaseFeet();
                        foreach (MeasuredPartsDomain.USER_DEFINED_ATTRIBUTES attribute in characteristic.USER_DEFINED_ATTRIBUTES)
                        {
                            // If a characteristic carries several attributes named "Feet" or
                            // "Using", the last one wins; missing ones leave the corresponding
                            // field unassigned.
                            if (attribute.NAME == "Feet") b.feetData = attribute.VALUE;
                            if (attribute.NAME == "Using") b.usingData = attribute.VALUE;
                        }
                        data.Add(b);
                    }
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                // An empty result is reported as null, consistent with the other list-returning
                // helpers in this class.
                if (data.Count == 0) return null;
                    return data;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Collects the point value of every measured characteristic named key, in source order,
        /// for use as plane corners. Returns null when none match.
        /// </summary>
        private List<MeasuredPartsDomain.POINT3_VALUES> getMeasuredCornerPoints(IList<MeasuredPartsDomain.CHARACTERISTICS> characteristics, string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);
            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                List<MeasuredPartsDomain.POINT3_VALUES> values = new List<MeasuredPartsDomain.POINT3_VALUES>();
                foreach(MeasuredPartsDomain.CHARACTERISTICS characteristic in characteristics)
                {
                    if(characteristic.NAME == key)
                    {
                        // The point object itself is added; nothing here checks whether a matching
                        // characteristic actually has a point value.
                        values.Add(characteristic.POINT3_VALUES);
                    }
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                if (values.Count == 0) return null;
                return values;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Returns the integer value of the first measured characteristic named key, or null when
        /// no characteristic has that name; later characteristics with the same name are ignored.
        /// </summary>
        private System.Nullable<long> getMeasuredIntegerCharacteristic(IList<MeasuredPartsDomain.CHARACTERISTICS> characterisitcs,string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (MeasuredPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    if (c.NAME == key)
                        return c.INTEGER_VALUE;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Returns the string value of the first measured characteristic named key, or null when
        /// none matches.
        /// </summary>
        private string getMeasuredStringCharacteristic(IList<MeasuredPartsDomain.CHARACTERISTICS> characterisitcs,string key)
            {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (MeasuredPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    if (c.NAME == key)
                        return c.STRING_VALUE;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Returns the point value of the first measured characteristic named key, or null when
        /// none matches. The geometry methods use a null result here to decide whether any actual
        /// data exists.
        /// </summary>
        private MeasuredPartsDomain.POINT3_VALUES getMeasuredPoint3Characteristic(IList<MeasuredPartsDomain.CHARACTERISTICS> characterisitcs,string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (MeasuredPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    if (c.NAME == key)
                        return c.POINT3_VALUES;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Returns the vector value of the first measured characteristic named key, or null when
        /// none matches.
        /// </summary>
        private MeasuredPartsDomain.VECTOR3_VALUES getMeasuredVector3Characteristic(IList<MeasuredPartsDomain.CHARACTERISTICS> characterisitcs,string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (MeasuredPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    if (c.NAME == key)
                        return c.VECTOR3_VALUES;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Returns the double value of the first measured characteristic named key, or null when no
        /// characteristic has that name.
        /// </summary>
        private System.Nullable<double> getMeasuredDoubleCharacteristic(IList<MeasuredPartsDomain.CHARACTERISTICS> characterisitcs,string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (MeasuredPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    // The explicit cast produces a plain double from the stored value; null is
                    // returned only when no name matches, never because the matched characteristic
                    // lacks a value.
                    if (c.NAME == key)
                        return (double)c.DOUBLE_VALUE;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Theoretical counterpart of getMeasuredCornerPoints: point values of every characteristic
        /// named key in source order, or null when none match.
        /// </summary>
        private List<TheoreticalPartsDomain.POINT3_VALUES> getTheoreticalCornerPoints(IList<TheoreticalPartsDomain.CHARACTERISTICS> characteristics, string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);
            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                List<TheoreticalPartsDomain.POINT3_VALUES> values = new List<TheoreticalPartsDomain.POINT3_VALUES>();
                foreach (TheoreticalPartsDomain.CHARACTERISTICS characteristic in characteristics)
                {
                    if (characteristic.NAME == key)
                    {
                        values.Add(characteristic.POINT3_VALUES);
                    }
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                if (values.Count == 0) return null;
                return values;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Theoretical counterpart of getMeasuredIntegerCharacteristic: first match by name, null
        /// when none.
        /// </summary>
        private System.Nullable<long> getTheoreticalIntegerCharacteristic(IList<TheoreticalPartsDomain.CHARACTERISTICS> characterisitcs, string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (TheoreticalPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    if (c.NAME == key)
                        return c.INTEGER_VALUE;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Theoretical counterpart of getMeasuredStringCharacteristic: first match by name, null
        /// when none.
        /// </summary>
        private string getTheoreticalStringCharacteristic(IList<TheoreticalPartsDomain.CHARACTERISTICS> characterisitcs, string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (TheoreticalPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    if (c.NAME == key)
                        return c.STRING_VALUE;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Theoretical counterpart of getMeasuredPoint3Characteristic: first match by name, null
        /// when none.
        /// </summary>
        private TheoreticalPartsDomain.POINT3_VALUES getTheoreticalPoint3Characteristic(IList<TheoreticalPartsDomain.CHARACTERISTICS> characterisitcs, string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (TheoreticalPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    if (c.NAME == key)
                        return c.POINT3_VALUES;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Theoretical counterpart of getMeasuredVector3Characteristic: first match by name, null
        /// when none.
        /// </summary>
        private TheoreticalPartsDomain.VECTOR3_VALUES getTheoreticalVector3Characteristic(IList<TheoreticalPartsDomain.CHARACTERISTICS> characterisitcs, string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (TheoreticalPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    if (c.NAME == key)
                        return c.VECTOR3_VALUES;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Theoretical counterpart of getMeasuredDoubleCharacteristic: first match by name, null
        /// when none, with the same explicit cast to double.
        /// </summary>
        private System.Nullable<double> getTheoreticalDoubleCharacteristic(IList<TheoreticalPartsDomain.CHARACTERISTICS> characterisitcs, string key)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (TheoreticalPartsDomain.CHARACTERISTICS c in characterisitcs)
                {
                    if (c.NAME == key)
                        return (double)c.DOUBLE_VALUE;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }

        /// <summary>
        /// Fills circle nominal data from the theoretical feature and, when the measured feature
        /// has a "CenterPoint" characteristic, actual data from the measured feature. The same
        /// shape repeats in each add...Geometry method below: nominal always written, actual only
        /// behind a presence check.
        /// </summary>
        private void addCircleGeometry(MEASURED_FEATURES measuredFeature,THEORETICAL_FEATURES theoreticalFeature,CircleFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nomCenterPoint = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "CenterPoint");
                TheoreticalPartsDomain.VECTOR3_VALUES nomNormalVector = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "Normal");
                System.Nullable<double> nomDiameter = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "Diameter");
                // The theoretical feature and its "CenterPoint" and "Normal" characteristics are
                // dereferenced without checks, so a circle whose theoretical feature or these
                // characteristics are missing fails here with an exception.
                coreViewFeature.circleData.nominal.centerPoint.x = Convert.ToDouble(nomCenterPoint.X);
                coreViewFeature.circleData.nominal.centerPoint.y = Convert.ToDouble(nomCenterPoint.Y);
                coreViewFeature.circleData.nominal.centerPoint.z = Convert.ToDouble(nomCenterPoint.Z);
                coreViewFeature.circleData.nominal.normal.i = Convert.ToDouble(nomNormalVector.I);
                coreViewFeature.circleData.nominal.normal.j = Convert.ToDouble(nomNormalVector.J);
                coreViewFeature.circleData.nominal.normal.k = Convert.ToDouble(nomNormalVector.K);
                coreViewFeature.circleData.nominal.diameter = nomDiameter;
                // Then setup measures data if possible
                MeasuredPartsDomain.POINT3_VALUES measCenterPoint = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "CenterPoint");
                // The measured center point is the sole gate for actual data: if it is present,
                // the normal and diameter are read as well; if not, actual is not assigned here at
                // all.
                if (measCenterPoint != null)
                {
                    MeasuredPartsDomain.VECTOR3_VALUES measNormalVector = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "Normal");
                    System.Nullable<double> measDiameter = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "Diameter");
                    // A new actual object is created only in this branch, so a feature without a
                    // measured center point keeps whatever actual value the feature object had
                    // when constructed.
                    coreViewFeature.circleData.actual = new CoreViewData.ResultFile.Geometry.Circle();
                    coreViewFeature.circleData.actual.centerPoint.x = Convert.ToDouble(measCenterPoint.X);
                    coreViewFeature.circleData.actual.centerPoint.y = Convert.ToDouble(measCenterPoint.Y);
                    coreViewFeature.circleData.actual.centerPoint.z = Convert.ToDouble(measCenterPoint.Z);
                    coreViewFeature.circleData.actual.normal.i = Convert.ToDouble(measNormalVector.I);
                    coreViewFeature.circleData.actual.normal.j = Convert.ToDouble(measNormalVector.J);
                    coreViewFeature.circleData.actual.normal.k = Convert.ToDouble(measNormalVector.K);
                    coreViewFeature.circleData.actual.diameter = measDiameter;
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Fills a point feature's nominal point, normal and direction from the theoretical feature
        /// and, when the measured feature has a "Point" characteristic, the same three values from
        /// the measured feature.
        /// </summary>
        private void addPointGeometry(MEASURED_FEATURES measuredFeature, THEORETICAL_FEATURES theoreticalFeature, PointFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nomPoint = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "Point");
                TheoreticalPartsDomain.VECTOR3_VALUES nomNormalVector = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "Normal");
                TheoreticalPartsDomain.VECTOR3_VALUES nomDirection = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "Direction");
                // The point type is read from the theoretical feature's "Type" string
                // characteristic and is null when that characteristic is absent.
                coreViewFeature.pointData.pointType = getTheoreticalStringCharacteristic(theoreticalFeature.CHARACTERISTICS, "Type");
                coreViewFeature.pointData.nominal.point.x = Convert.ToDouble(nomPoint.X);
                coreViewFeature.pointData.nominal.point.y = Convert.ToDouble(nomPoint.Y);
                coreViewFeature.pointData.nominal.point.z = Convert.ToDouble(nomPoint.Z);
                coreViewFeature.pointData.nominal.normal.i = Convert.ToDouble(nomNormalVector.I);
                coreViewFeature.pointData.nominal.normal.j = Convert.ToDouble(nomNormalVector.J);
                coreViewFeature.pointData.nominal.normal.k = Convert.ToDouble(nomNormalVector.K);
                coreViewFeature.pointData.nominal.direction.i = Convert.ToDouble(nomDirection.I);
                coreViewFeature.pointData.nominal.direction.j = Convert.ToDouble(nomDirection.J);
                coreViewFeature.pointData.nominal.direction.k = Convert.ToDouble(nomDirection.K);
                // Then setup measures data if possible
                MeasuredPartsDomain.POINT3_VALUES measPoint = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "Point");
                // Presence of the measured "Point" characteristic gates the normal and direction
                // lookups too; a measured feature with a normal but no point gets no actual data.
                if (measPoint != null)
                {
                    MeasuredPartsDomain.VECTOR3_VALUES measNormalVector = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "Normal");
                    MeasuredPartsDomain.VECTOR3_VALUES measDirection = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "Direction");
                    coreViewFeature.pointData.actual = new CoreView.ResultFile.Feature.PointFeature.PointInstanceData();
                    coreViewFeature.pointData.actual.point.x = Convert.ToDouble(measPoint.X);
                    coreViewFeature.pointData.actual.point.y = Convert.ToDouble(measPoint.Y);
                    coreViewFeature.pointData.actual.point.z = Convert.ToDouble(measPoint.Z);
                    coreViewFeature.pointData.actual.normal.i = Convert.ToDouble(measNormalVector.I);
                    coreViewFeature.pointData.actual.normal.j = Convert.ToDouble(measNormalVector.J);
                    coreViewFeature.pointData.actual.normal.k = Convert.ToDouble(measNormalVector.K);
                    coreViewFeature.pointData.actual.direction.i = Convert.ToDouble(measDirection.I);
                    coreViewFeature.pointData.actual.direction.j = Convert.ToDouble(measDirection.J);
                    coreViewFeature.pointData.actual.direction.k = Convert.ToDouble(measDirection.K);
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Fills a double point feature from "Point1", "Normal1", "Point2" and "Normal2"
        /// characteristics, nominal from the theoretical feature and actual from the measured one.
        /// </summary>
        private void addDoublePointGeometry(MEASURED_FEATURES measuredFeature, THEORETICAL_FEATURES theoreticalFeature, DoublePointFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nomPoint1 = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "Point1");
                TheoreticalPartsDomain.VECTOR3_VALUES nomNormalVector1 = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "Normal1");
                TheoreticalPartsDomain.POINT3_VALUES nomPoint2 = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "Point2");
                TheoreticalPartsDomain.VECTOR3_VALUES nomNormalVector2 = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "Normal2");
                coreViewFeature.nominal.point1.x = Convert.ToDouble(nomPoint1.X);
                coreViewFeature.nominal.point1.y = Convert.ToDouble(nomPoint1.Y);
                coreViewFeature.nominal.point1.z = Convert.ToDouble(nomPoint1.Z);
                coreViewFeature.nominal.normal1.i = Convert.ToDouble(nomNormalVector1.I);
                coreViewFeature.nominal.normal1.j = Convert.ToDouble(nomNormalVector1.J);
                coreViewFeature.nominal.normal1.k = Convert.ToDouble(nomNormalVector1.K);
                coreViewFeature.nominal.point2.x = Convert.ToDouble(nomPoint2.X);
                coreViewFeature.nominal.point2.y = Convert.ToDouble(nomPoint2.Y);
                coreViewFeature.nominal.point2.z = Convert.ToDouble(nomPoint2.Z);
                coreViewFeature.nominal.normal2.i = Convert.ToDouble(nomNormalVector2.I);
                coreViewFeature.nominal.normal2.j = Convert.ToDouble(nomNormalVector2.J);
                coreViewFeature.nominal.normal2.k = Convert.ToDouble(nomNormalVector2.K);
                // Then setup measures data if possible
                MeasuredPartsDomain.POINT3_VALUES measPoint1 = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "Point1");
                // Only "Point1" is tested; once it exists, the other three measured values are
                // read and dereferenced as well, so all four must be present together.
                if (measPoint1 != null)
                {
                    MeasuredPartsDomain.VECTOR3_VALUES measNormalVector1 = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "Normal1");
                    MeasuredPartsDomain.POINT3_VALUES measPoint2 = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "Point2");
                    MeasuredPartsDomain.VECTOR3_VALUES measNormalVector2 = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "Normal2");
                    coreViewFeature.actual = new CoreView.ResultFile.Feature.DoublePointFeature.DoublePoint();
                    coreViewFeature.actual.point1.x = Convert.ToDouble(measPoint1.X);
                    coreViewFeature.actual.point1.y = Convert.ToDouble(measPoint1.Y);
                    coreViewFeature.actual.point1.z = Convert.ToDouble(measPoint1.Z);
                    coreViewFeature.actual.normal1.i = Convert.ToDouble(measNormalVector1.I);
                    coreViewFeature.actual.normal1.j = Convert.ToDouble(measNormalVector1.J);
                    coreViewFeature.actual.normal1.k = Convert.ToDouble(measNormalVector1.K);
                    coreViewFeature.actual.point2.x = Convert.ToDouble(measPoint2.X);
                    coreViewFeature.actual.point2.y = Convert.ToDouble(measPoint2.Y);
                    coreViewFeature.actual.point2.z = Convert.ToDouble(measPoint2.Z);
                    coreViewFeature.actual.normal2.i = Convert.ToDouble(measNormalVector2.I);
                    coreViewFeature.actual.normal2.j = Convert.ToDouble(measNormalVector2.J);
                    coreViewFeature.actual.normal2.k = Convert.ToDouble(measNormalVector2.K);
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Fills the constructed point of a symmetry point feature. Base feet, the
        /// nominals-calculated flag and the method come from the measured feature and are set
        /// before any geometry, whether or not an actual point exists.
        /// </summary>
        private void addSymmetryPointGeometry(MEASURED_FEATURES measuredFeature, THEORETICAL_FEATURES theoreticalFeature, SymmetryPointFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // Null when the measured feature has no "BaseFeet" characteristic, otherwise one
                // entry per such characteristic.
                coreViewFeature.constructedPoint.baseFeets = getMeasuredBaseFeetCharacteristic(measuredFeature.CHARACTERISTICS,"BaseFeet");
                coreViewFeature.constructedPoint.nominalsCalculated = getMeasuredStringCharacteristic(measuredFeature.CHARACTERISTICS,"NominalsCalculated");
                coreViewFeature.constructedPoint.method = getMeasuredStringCharacteristic(measuredFeature.CHARACTERISTICS,"Method");
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nominal = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "Nominal");
                // The nominal point comes from the theoretical "Nominal" characteristic and must
                // exist, since it is dereferenced directly.
                coreViewFeature.constructedPoint.nominal.x = Convert.ToDouble(nominal.X);
                coreViewFeature.constructedPoint.nominal.y = Convert.ToDouble(nominal.Y);
                coreViewFeature.constructedPoint.nominal.z = Convert.ToDouble(nominal.Z);
                // Then setup measures data if possible
                MeasuredPartsDomain.POINT3_VALUES actual = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "Actual");
                // The measured "Actual" point is the gate here; without it the constructed point
                // has nominal data only.
                if (actual != null)
                {
                    coreViewFeature.constructedPoint.actual = new CoreViewData.ResultFile.Geometry.Point();
                    coreViewFeature.constructedPoint.actual.x = Convert.ToDouble(actual.X);
                    coreViewFeature.constructedPoint.actual.y = Convert.ToDouble(actual.Y);
                    coreViewFeature.constructedPoint.actual.z = Convert.ToDouble(actual.Z);
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Fills cylinder center, axis normal, diameter and height, nominal from the theoretical
        /// feature and actual from the measured feature when it has a "CenterPoint".
        /// </summary>
        private void addCylinderGeometry(MEASURED_FEATURES measuredFeature, THEORETICAL_FEATURES theoreticalFeature, CylinderFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nomCenterPoint = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "CenterPoint");
                TheoreticalPartsDomain.VECTOR3_VALUES nomNormalVector = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "Normal");
                System.Nullable<double> nomDiameter = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "Diameter");
                System.Nullable<double> nomHeight = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "Height");
                coreViewFeature.cylinderData.nominal.centerPoint.x = Convert.ToDouble(nomCenterPoint.X);
                coreViewFeature.cylinderData.nominal.centerPoint.y = Convert.ToDouble(nomCenterPoint.Y);
                coreViewFeature.cylinderData.nominal.centerPoint.z = Convert.ToDouble(nomCenterPoint.Z);
                coreViewFeature.cylinderData.nominal.normal.i = Convert.ToDouble(nomNormalVector.I);
                coreViewFeature.cylinderData.nominal.normal.j = Convert.ToDouble(nomNormalVector.J);
                coreViewFeature.cylinderData.nominal.normal.k = Convert.ToDouble(nomNormalVector.K);
                coreViewFeature.cylinderData.nominal.diameter = Convert.ToDouble(nomDiameter);
                coreViewFeature.cylinderData.nominal.height = Convert.ToDouble(nomHeight);
                // Then setup measures data if possible
                MeasuredPartsDomain.POINT3_VALUES measCenterPoint = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "CenterPoint");
                // As with the circle, the measured center point alone decides whether normal,
                // diameter and height are read and an actual cylinder is created.
                if (measCenterPoint != null)
                {
                    MeasuredPartsDomain.VECTOR3_VALUES measNormalVector = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "Normal");
                    System.Nullable<double> measDiameter = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "Diameter");
                    System.Nullable<double> measHeight = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "Height");
                    coreViewFeature.cylinderData.actual = new CoreViewData.ResultFile.Geometry.Cylinder();
                    coreViewFeature.cylinderData.actual.centerPoint.x = Convert.ToDouble(measCenterPoint.X);
                    coreViewFeature.cylinderData.actual.centerPoint.y = Convert.ToDouble(measCenterPoint.Y);
                    coreViewFeature.cylinderData.actual.centerPoint.z = Convert.ToDouble(measCenterPoint.Z);
                    coreViewFeature.cylinderData.actual.normal.i = Convert.ToDouble(measNormalVector.I);
                    coreViewFeature.cylinderData.actual.normal.j = Convert.ToDouble(measNormalVector.J);
                    coreViewFeature.cylinderData.actual.normal.k = Convert.ToDouble(measNormalVector.K);
                    coreViewFeature.cylinderData.actual.diameter = Convert.ToDouble(measDiameter);
                    coreViewFeature.cylinderData.actual.height = Convert.ToDouble(measHeight);
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Fills keyhole geometry: a key normal, the centers of the two ends and their radii,
        /// nominal from the theoretical feature and actual from the measured feature when it has
        /// "KeyNormal".
        /// </summary>
        private void addKeyHoleGeometry(MEASURED_FEATURES measuredFeature, THEORETICAL_FEATURES theoreticalFeature, KeyHoleFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nomKeyNormal = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "KeyNormal");
                TheoreticalPartsDomain.POINT3_VALUES nomLCenter = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "LCenter");
                TheoreticalPartsDomain.POINT3_VALUES nomSCenter = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "SCenter");
                System.Nullable<double> nomLRadius = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "LRadius");
                System.Nullable<double> nomSRadius = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "SRadius");
                // "KeyNormal" is read as a point characteristic, so its components land in x, y
                // and z rather than i, j and k like the vector normals of other features.
                coreViewFeature.nominal.keyNormal.x = Convert.ToDouble(nomKeyNormal.X);
                coreViewFeature.nominal.keyNormal.y = Convert.ToDouble(nomKeyNormal.Y);
                coreViewFeature.nominal.keyNormal.z = Convert.ToDouble(nomKeyNormal.Z);
                coreViewFeature.nominal.lCenter.x = Convert.ToDouble(nomLCenter.X);
                coreViewFeature.nominal.lCenter.y = Convert.ToDouble(nomLCenter.Y);
                coreViewFeature.nominal.lCenter.z = Convert.ToDouble(nomLCenter.Z);
                coreViewFeature.nominal.sCenter.x = Convert.ToDouble(nomSCenter.X);
                coreViewFeature.nominal.sCenter.y = Convert.ToDouble(nomSCenter.Y);
                coreViewFeature.nominal.sCenter.z = Convert.ToDouble(nomSCenter.Z);
                coreViewFeature.nominal.lRadius = Convert.ToDouble(nomLRadius);
                coreViewFeature.nominal.sRadius = Convert.ToDouble(nomSRadius);
                // Then setup measures data if possible
                MeasuredPartsDomain.POINT3_VALUES measKeyNormal = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "KeyNormal");
                // The measured key normal gates the whole actual block; once present, both centers
                // are dereferenced and must exist as well.
                if (measKeyNormal != null)
                {
                    MeasuredPartsDomain.POINT3_VALUES measLCenter = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "LCenter");
                    MeasuredPartsDomain.POINT3_VALUES measSCenter = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "SCenter");
                    System.Nullable<double> measLRadius = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "LRadius");
                    System.Nullable<double> measSRadius = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "SRadius");
                    coreViewFeature.actual = new CoreView.ResultFile.Feature.KeyHoleFeature.KeyHoleData();
                    coreViewFeature.actual.keyNormal.x = Convert.ToDouble(measKeyNormal.X);
                    coreViewFeature.actual.keyNormal.y = Convert.ToDouble(measKeyNormal.Y);
                    coreViewFeature.actual.keyNormal.z = Convert.ToDouble(measKeyNormal.Z);
                    coreViewFeature.actual.lCenter.x = Convert.ToDouble(measLCenter.X);
                    coreViewFeature.actual.lCenter.y = Convert.ToDouble(measLCenter.Y);
                    coreViewFeature.actual.lCenter.z = Convert.ToDouble(measLCenter.Z);
                    coreViewFeature.actual.sCenter.x = Convert.ToDouble(measSCenter.X);
                    coreViewFeature.actual.sCenter.y = Convert.ToDouble(measSCenter.Y);
                    coreViewFeature.actual.sCenter.z = Convert.ToDouble(measSCenter.Z);
                    coreViewFeature.actual.lRadius = Convert.ToDouble(measLRadius);
                    coreViewFeature.actual.sRadius = Convert.ToDouble(measSRadius);
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Fills a rectangular feature's center, normal, major direction and the two lengths. The
        /// characteristic names and handling are the same as in addSlotGeometry; only the end type
        /// below is extra.
        /// </summary>
        private void addRectangularGeometry(MEASURED_FEATURES measuredFeature, THEORETICAL_FEATURES theoreticalFeature, RectangularFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nomCenterPoint = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "CenterPoint");
                TheoreticalPartsDomain.VECTOR3_VALUES nomActualNormal = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "ActualNormal");
                // The major direction is stored under the characteristic name "MajorDir", both
                // here and in the measured lookup below.
                TheoreticalPartsDomain.VECTOR3_VALUES nomMajorDirection = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "MajorDir");
                System.Nullable<double> nomMinorLength = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "MinorLength");
                System.Nullable<double> nomMajorLength = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "MajorLength");
                coreViewFeature.nominal.centerPoint.x = Convert.ToDouble(nomCenterPoint.X);
                coreViewFeature.nominal.centerPoint.y = Convert.ToDouble(nomCenterPoint.Y);
                coreViewFeature.nominal.centerPoint.z = Convert.ToDouble(nomCenterPoint.Z);
                coreViewFeature.nominal.actualNormal.i = Convert.ToDouble(nomActualNormal.I);
                coreViewFeature.nominal.actualNormal.j = Convert.ToDouble(nomActualNormal.J);
                coreViewFeature.nominal.actualNormal.k = Convert.ToDouble(nomActualNormal.K);
                coreViewFeature.nominal.majorDirection.i = Convert.ToDouble(nomMajorDirection.I);
                coreViewFeature.nominal.majorDirection.j = Convert.ToDouble(nomMajorDirection.J);
                coreViewFeature.nominal.majorDirection.k = Convert.ToDouble(nomMajorDirection.K);
                coreViewFeature.nominal.minorLength = Convert.ToDouble(nomMinorLength);
                coreViewFeature.nominal.majorLength = Convert.ToDouble(nomMajorLength);
                // Then setup measured data
                MeasuredPartsDomain.POINT3_VALUES measCenterPoint = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "CenterPoint");
                if (measCenterPoint != null)
                {
                    MeasuredPartsDomain.VECTOR3_VALUES measActualNormal = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "ActualNormal");
                    MeasuredPartsDomain.VECTOR3_VALUES measMajorDirection = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "MajorDir");
                    System.Nullable<double> measMinorLength = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "MinorLength");
                    System.Nullable<double> measMajorLength = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "MajorLength");
                    // The end type is read from a measured characteristic named "Endtype" with a
                    // lowercase t, and only when a measured center point exists; otherwise endType
                    // is not assigned.
                    coreViewFeature.endType = getMeasuredStringCharacteristic(measuredFeature.CHARACTERISTICS, "Endtype");
                    // The actual data of a rectangular feature is built as SlotData, the same type
                    // used by addSlotGeometry.
                    coreViewFeature.actual = new CoreView.ResultFile.Feature.SlotFeature.SlotData();
                    coreViewFeature.actual.centerPoint.x = Convert.ToDouble(measCenterPoint.X);
                    coreViewFeature.actual.centerPoint.y = Convert.ToDouble(measCenterPoint.Y);
                    coreViewFeature.actual.centerPoint.z = Convert.ToDouble(measCenterPoint.Z);
                    coreViewFeature.actual.actualNormal.i = Convert.ToDouble(measActualNormal.I);
                    coreViewFeature.actual.actualNormal.j = Convert.ToDouble(measActualNormal.J);
                    coreViewFeature.actual.actualNormal.k = Convert.ToDouble(measActualNormal.K);
                    coreViewFeature.actual.majorDirection.i = Convert.ToDouble(measMajorDirection.I);
                    coreViewFeature.actual.majorDirection.j = Convert.ToDouble(measMajorDirection.J);
                    coreViewFeature.actual.majorDirection.k = Convert.ToDouble(measMajorDirection.K);
                    coreViewFeature.actual.minorLength = Convert.ToDouble(measMinorLength);
                    coreViewFeature.actual.majorLength = Convert.ToDouble(measMajorLength);
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Fills slot geometry from "CenterPoint", "ActualNormal", "MajorDir", "MinorLength" and
        /// "MajorLength", nominal from the theoretical feature and actual from the measured feature
        /// when its center point is present.
        /// </summary>
        private void addSlotGeometry(MEASURED_FEATURES measuredFeature, THEORETICAL_FEATURES theoreticalFeature, SlotFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nomCenterPoint = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "CenterPoint");
                TheoreticalPartsDomain.VECTOR3_VALUES nomActualNormal = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "ActualNormal");
                TheoreticalPartsDomain.VECTOR3_VALUES nomMajorDirection = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "MajorDir");
                System.Nullable<double> nomMinorLength = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "MinorLength");
                System.Nullable<double> nomMajorLength = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "MajorLength");
                coreViewFeature.nominal.centerPoint.x = Convert.ToDouble(nomCenterPoint.X);
                coreViewFeature.nominal.centerPoint.y = Convert.ToDouble(nomCenterPoint.Y);
                coreViewFeature.nominal.centerPoint.z = Convert.ToDouble(nomCenterPoint.Z);
                coreViewFeature.nominal.actualNormal.i = Convert.ToDouble(nomActualNormal.I);
                coreViewFeature.nominal.actualNormal.j = Convert.ToDouble(nomActualNormal.J);
                coreViewFeature.nominal.actualNormal.k = Convert.ToDouble(nomActualNormal.K);
                coreViewFeature.nominal.majorDirection.i = Convert.ToDouble(nomMajorDirection.I);
                coreViewFeature.nominal.majorDirection.j = Convert.ToDouble(nomMajorDirection.J);
                coreViewFeature.nominal.majorDirection.k = Convert.ToDouble(nomMajorDirection.K);
                coreViewFeature.nominal.minorLength = Convert.ToDouble(nomMinorLength);
                coreViewFeature.nominal.majorLength = Convert.ToDouble(nomMajorLength);
                // Then setup measured data
                MeasuredPartsDomain.POINT3_VALUES measCenterPoint = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "CenterPoint");
                if (measCenterPoint != null)
                {
                    MeasuredPartsDomain.VECTOR3_VALUES measActualNormal = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "ActualNormal");
                    MeasuredPartsDomain.VECTOR3_VALUES measMajorDirection = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "MajorDir");
                    System.Nullable<double> measMinorLength = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "MinorLength");
                    System.Nullable<double> measMajorLength = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "MajorLength");
                    coreViewFeature.actual = new CoreView.ResultFile.Feature.SlotFeature.SlotData();
                    coreViewFeature.actual.centerPoint.x = Convert.ToDouble(measCenterPoint.X);
                    coreViewFeature.actual.centerPoint.y = Convert.ToDouble(measCenterPoint.Y);
                    coreViewFeature.actual.centerPoint.z = Convert.ToDouble(measCenterPoint.Z);
                    coreViewFeature.actual.actualNormal.i = Convert.ToDouble(measActualNormal.I);
                    coreViewFeature.actual.actualNormal.j = Convert.ToDouble(measActualNormal.J);
                    coreViewFeature.actual.actualNormal.k = Convert.ToDouble(measActualNormal.K);
                    coreViewFeature.actual.majorDirection.i = Convert.ToDouble(measMajorDirection.I);
                    coreViewFeature.actual.majorDirection.j = Convert.ToDouble(measMajorDirection.J);
                    coreViewFeature.actual.majorDirection.k = Convert.ToDouble(measMajorDirection.K);
                    coreViewFeature.actual.minorLength = Convert.ToDouble(measMinorLength);
                    coreViewFeature.actual.majorLength = Convert.ToDouble(measMajorLength);
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Fills sphere center and diameter, nominal from the theoretical feature and actual when
        /// the measured feature has a "CenterPoint"; a missing diameter becomes 0.
        /// </summary>
        private void addSphereGeometry(MEASURED_FEATURES measuredFeature, THEORETICAL_FEATURES theoreticalFeature, SphereFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nomCenterPoint = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "CenterPoint");
                System.Nullable<double> nomDiameter = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "Diameter");
                coreViewFeature.sphereData.nominal.centerPoint.x = Convert.ToDouble(nomCenterPoint.X);
                coreViewFeature.sphereData.nominal.centerPoint.y = Convert.ToDouble(nomCenterPoint.Y);
                coreViewFeature.sphereData.nominal.centerPoint.z = Convert.ToDouble(nomCenterPoint.Z);
                coreViewFeature.sphereData.nominal.diameter = Convert.ToDouble(nomDiameter);
                // Then setup measured data
                MeasuredPartsDomain.POINT3_VALUES measCenterPoint = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "CenterPoint");
                if (measCenterPoint != null)
                {
                    System.Nullable<double> measDiameter = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "Diameter");
                    coreViewFeature.sphereData.actual = new CoreViewData.ResultFile.Geometry.Sphere();
                    coreViewFeature.sphereData.actual.centerPoint.x = Convert.ToDouble(measCenterPoint.X);
                    coreViewFeature.sphereData.actual.centerPoint.y = Convert.ToDouble(measCenterPoint.Y);
                    coreViewFeature.sphereData.actual.centerPoint.z = Convert.ToDouble(measCenterPoint.Z);
                    coreViewFeature.sphereData.actual.diameter = Convert.ToDouble(measDiameter);
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Fills plane point, normal, flatness and an optional list of corner points. Corners are
        /// every characteristic named "Point", so a plane with four such characteristics gets four
        /// corners in source order.
        /// </summary>
        private void addPlaneGeometry(MEASURED_FEATURES measuredFeature, THEORETICAL_FEATURES theoreticalFeature, PlaneFeature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set Theoretical data first
                TheoreticalPartsDomain.POINT3_VALUES nomPlanePoint = getTheoreticalPoint3Characteristic(theoreticalFeature.CHARACTERISTICS, "PlanePoint");
                TheoreticalPartsDomain.VECTOR3_VALUES nomPlaneNormal = getTheoreticalVector3Characteristic(theoreticalFeature.CHARACTERISTICS, "PlaneNormal");
                System.Nullable<double> nomFlatness = getTheoreticalDoubleCharacteristic(theoreticalFeature.CHARACTERISTICS, "Flatness");
                // This helper returns null rather than an empty list when no "Point"
                // characteristics exist, which the check below relies on.
                List<TheoreticalPartsDomain.POINT3_VALUES> nomCornerPoints = getTheoreticalCornerPoints(theoreticalFeature.CHARACTERISTICS, "Point");
                coreViewFeature.nominal.planePoint.x = Convert.ToDouble(nomPlanePoint.X);
                coreViewFeature.nominal.planePoint.y = Convert.ToDouble(nomPlanePoint.Y);
                coreViewFeature.nominal.planePoint.z = Convert.ToDouble(nomPlanePoint.Z);
                coreViewFeature.nominal.planeNormal.i = Convert.ToDouble(nomPlaneNormal.I);
                coreViewFeature.nominal.planeNormal.j = Convert.ToDouble(nomPlaneNormal.J);
                coreViewFeature.nominal.planeNormal.k = Convert.ToDouble(nomPlaneNormal.K);
                coreViewFeature.nominal.flatness = Convert.ToDouble(nomFlatness);
                // Without theoretical corner points the nominal corners list is not assigned here
                // at all; with them a new list replaces any existing one.
                if (nomCornerPoints != null)
                {
                    coreViewFeature.nominal.corners = new List<CoreViewData.ResultFile.Geometry.Point>();
                    foreach (TheoreticalPartsDomain.POINT3_VALUES point in nomCornerPoints)
                    {
                        CoreViewData.ResultFile.Geometry.Point p = new CoreViewData.ResultFile.Geometry.Point();
                        p.x = Convert.ToDouble(point.X);
                        p.y = Convert.ToDouble(point.Y);
                        p.z = Convert.ToDouble(point.Z);
                        coreViewFeature.nominal.corners.Add(p);
                    }
                }
                // Then setup measured data
                MeasuredPartsDomain.POINT3_VALUES measPlanePoint = getMeasuredPoint3Characteristic(measuredFeature.CHARACTERISTICS, "PlanePoint");
                // Measured plane point gates normal, flatness and corners; a missing measured
                // flatness becomes 0.
                if (measPlanePoint != null)
                {
                    MeasuredPartsDomain.VECTOR3_VALUES measPlaneNormal = getMeasuredVector3Characteristic(measuredFeature.CHARACTERISTICS, "PlaneNormal");
                    System.Nullable<double> measFlatness = getMeasuredDoubleCharacteristic(measuredFeature.CHARACTERISTICS, "Flatness");
                    List<MeasuredPartsDomain.POINT3_VALUES> measCornerPoints = getMeasuredCornerPoints(measuredFeature.CHARACTERISTICS, "Point");
                    coreViewFeature.actual = new CoreView.ResultFile.Feature.PlaneFeature.PlaneData();
                    coreViewFeature.actual.planePoint.x = Convert.ToDouble(measPlanePoint.X);
                    coreViewFeature.actual.planePoint.y = Convert.ToDouble(measPlanePoint.Y);
                    coreViewFeature.actual.planePoint.z = Convert.ToDouble(measPlanePoint.Z);
                    coreViewFeature.actual.planeNormal.i = Convert.ToDouble(measPlaneNormal.I);
                    coreViewFeature.actual.planeNormal.j = Convert.ToDouble(measPlaneNormal.J);
                    coreViewFeature.actual.planeNormal.k = Convert.ToDouble(measPlaneNormal.K);
                    coreViewFeature.actual.flatness = Convert.ToDouble(measFlatness);
                    // Measured corners follow the same rule as nominal ones: no "Point"
                    // characteristics means the actual corners list is left unassigned.
                    if (measCornerPoints != null)
                    {
                        coreViewFeature.actual.corners = new List<CoreViewData.ResultFile.Geometry.Point>();
                        foreach (MeasuredPartsDomain.POINT3_VALUES point in measCornerPoints)
                        {
                            CoreViewData.ResultFile.Geometry.Point p = new CoreViewData.ResultFile.Geometry.Point();
                            p.x = Convert.ToDouble(point.X);
                            p.y = Convert.ToDouble(point.Y);
                            p.z = Convert.ToDouble(point.Z);
                            coreViewFeature.actual.corners.Add(p);
                        }
                    }
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Sets the properties shared by all feature kinds from the measured feature. getFeature
        /// calls it right after creating each typed feature and before its geometry is filled.
        /// </summary>
        private void setBaseFeatureProperties(MEASURED_FEATURES measuredFeature, Legacy.CoreView.ResultFile.Feature.Feature coreViewFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // set and determine properties
                coreViewFeature.type = measuredFeature.SUBTYPE;
                // getStatus throws on any status outside its seven names, which aborts processing
                // of every remaining feature.
                coreViewFeature.status = getStatus(measuredFeature.STATUS);
                coreViewFeature.name = measuredFeature.NAME;
                // Same "ID" rule as for dimensions: the integer characteristic as text, or an
                // empty string when it is missing.
                coreViewFeature.id = Convert.ToString(getMeasuredIntegerCharacteristic(measuredFeature.CHARACTERISTICS,"ID"));
                coreViewFeature.location = getMeasuredStringCharacteristic(measuredFeature.CHARACTERISTICS,"Location");
                coreViewFeature.critical = measuredFeature.CRITICAL;
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch(Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Returns the first theoretical feature whose ID equals id, or null when none matches; the
        /// geometry methods then dereference that result.
        /// </summary>
        private THEORETICAL_FEATURES getTheoreticalFeature(System.Nullable<long> id)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach(THEORETICAL_FEATURES feature in this.theoreticalPart.THEORETICAL_FEATURES)
                {
                    // The stored ID is compared with the nullable id through lifted equality, so
                    // the comparison is on values, not references.
                    if (feature.ID == id)
                    {
                        logger.LogExit(MethodIdentifierStringLogStrings);
                        return feature;
                    }
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Returns the first theoretical dimension whose ID equals id, or null when none matches;
        /// used by convertToLegacyDimensions for limits and nominal.
        /// </summary>
        private THEORETICAL_DIMENSIONS getTheoreticalDimension(System.Nullable<long> id)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                foreach (THEORETICAL_DIMENSIONS dim in this.theoreticalPart.THEORETICAL_DIMENSIONS)
                {
                    if (dim.ID == id)
                    {
                        logger.LogExit(MethodIdentifierStringLogStrings);
                        return dim;
                    }
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Creates the typed result feature for one measured feature: chooses the class from
        /// FEATURE_TYPE, sets the shared properties, then fills the geometry using the theoretical
        /// feature linked by THEORETICAL_FEATURES_ID.
        /// </summary>
        private Legacy.CoreView.ResultFile.Feature.Feature getFeature(MEASURED_FEATURES measuredFeature)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // Looked up once and passed to whichever geometry method the switch selects.
                THEORETICAL_FEATURES theoFeature = getTheoreticalFeature(measuredFeature.THEORETICAL_FEATURES_ID);
                // determine type
                Legacy.CoreView.ResultFile.Feature.Feature feature = null;
                // Type names are matched exactly and case-sensitively, so "circle" in lowercase
                // reaches the default branch and throws.
                switch (measuredFeature.FEATURE_TYPE)
                {
                    case "Circle":
                        feature = new CircleFeature();
                        setBaseFeatureProperties(measuredFeature, feature);
                        addCircleGeometry(measuredFeature,theoFeature,(CircleFeature)feature);
                        break;
                    case "Cylinder":
                        feature = new CylinderFeature();
                        setBaseFeatureProperties(measuredFeature, feature);
                        addCylinderGeometry(measuredFeature,theoFeature,(CylinderFeature)feature);
                        break;
                    case "KeyHole":
                        feature = new KeyHoleFeature();
                        setBaseFeatureProperties(measuredFeature, feature);
                        addKeyHoleGeometry(measuredFeature, theoFeature, (KeyHoleFeature)feature);
                        break;
                    // Features of type "Line" are produced as symmetry point features and filled
                    // by addSymmetryPointGeometry.
                    case "Line":
                        feature = new SymmetryPointFeature();
                        setBaseFeatureProperties(measuredFeature, feature);
                        addSymmetryPointGeometry(measuredFeature,theoFeature,(SymmetryPointFeature)feature);
                        break;
                    case "Plane":
                        feature = new PlaneFeature();
                        setBaseFeatureProperties(measuredFeature, feature);
                        addPlaneGeometry(measuredFeature,theoFeature,(PlaneFeature)feature);
                        break;
                    case "Point":
                        // Points with subtype "ComboPoint" or "TornadoPoint" become double point
                        // features with two points and normals; every other point subtype,
                        // including a null one, becomes a single point feature.
                        if (measuredFeature.SUBTYPE == "ComboPoint" || measuredFeature.SUBTYPE == "TornadoPoint")
                        {
                            feature = new DoublePointFeature();
                            setBaseFeatureProperties(measuredFeature,feature);
                            addDoublePointGeometry(measuredFeature,theoFeature,(DoublePointFeature)feature);
                        }
                        else
                        {
                            feature = new PointFeature();
                            setBaseFeatureProperties(measuredFeature, feature);
                            addPointGeometry(measuredFeature, theoFeature, (PointFeature)feature);
                        }
                        break;
                    case "Rectangular":
                        feature = new RectangularFeature();
                        setBaseFeatureProperties(measuredFeature, feature);
                        addRectangularGeometry(measuredFeature, theoFeature, (RectangularFeature)feature);
                        break;
                    case "Slot":
                        feature = new SlotFeature();
                        setBaseFeatureProperties(measuredFeature, feature);
                        addSlotGeometry(measuredFeature, theoFeature, (SlotFeature)feature);
                        break;
                    case "Sphere":
                        feature = new SphereFeature();
                        setBaseFeatureProperties(measuredFeature, feature);
                        addSphereGeometry(measuredFeature, theoFeature, (SphereFeature)feature);
                        break;
                    // Any other feature type aborts the conversion; adding a new type means a new
                    // case here plus a matching geometry method.
                    default:
                        throw new Exception("Unknown CoreView Feature type found.");
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
                return feature;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Builds the feature list of the result. featureName null means every measured feature;
        /// otherwise only features whose name equals it exactly are converted, and several features
        /// with that name are all included.
        /// </summary>
        private void processFeatures(Legacy.CoreView.ResultFile.ResultFile result, string featureName)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // Get base features
                IList<MeasuredPartsDomain.MEASURED_FEATURES> features = this.measuredPart.MEASURED_FEATURES;
                // setup available FeatureInformation on given result ResultFile
                result.featureInformation = new CoreViewData.ResultFile.Header.FeatureInformation();
                // featureInformation and its list are replaced on each call, so features from any
                // earlier call on the same result are discarded.
                result.featureInformation.features = new List<CoreView.ResultFile.Feature.Feature>();
                foreach(MEASURED_FEATURES measuredFeature in features)
                {
                    // The comparison is exact and case-sensitive; a name that matches nothing
                    // leaves an empty feature list rather than causing an error.
                    if(featureName == null || measuredFeature.NAME == featureName)
                    {
                        CoreView.ResultFile.Feature.Feature coreViewFeature = getFeature(measuredFeature);
                        // The dimensions are selected by the measured feature's own ID through the
                        // part-wide relationship and dimension lists.
                        IEnumerable<MeasuredPartsDomain.MEASURED_DIMENSIONS> dis = getDimensionsForFeature(measuredFeature.ID, this.measuredPart.MEASURED_FEATURE_DIMENSIONS, this.measuredPart.MEASURED_DIMENSIONS);
                        // Null when the feature has no linked dimensions, because
                        // convertToLegacyDimensions returns null for an empty list.
                        coreViewFeature.Dimensions = convertToLegacyDimensions(dis);
                        result.featureInformation.features.Add(coreViewFeature);
                    }
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch(Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        private void processUserAttributes(Legacy.CoreView.ResultFile.ResultFile result)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                // Each group is selected by its enum name and copied in source order. Attributes
                // of MeasurementInformation type appear only in the header, not here.
                IEnumerable<MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES> userAttributes = this.getMeasuredPartAttributesByType(PartAttributeType.UserAttributesGeneral);
                // Part and output attributes are fetched the same way as the general group; each
                // helper call returns an empty list when its group is absent.
                IEnumerable<MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES> partAttributes = this.getMeasuredPartAttributesByType(PartAttributeType.UserAttributesPart);
                IEnumerable<MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES> outputAttributes = this.getMeasuredPartAttributesByType(PartAttributeType.UserAttributesOutput);
                // Entries are appended, not replaced, so running this twice on one result would
                // duplicate every attribute; convert runs it once on a new result.
                foreach (MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES attribute in userAttributes)
                {
                    result.userAttributesInformation.userAttributesGeneral.Add(new Legacy.CoreView.ResultFile.UserAttribute() { key = attribute.PART_ATTRIBUTE_NAME, value = attribute.VALUE });
                }
                foreach (MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES attribute in partAttributes)
                {
                    result.userAttributesInformation.userAttributesPart.Add(new Legacy.CoreView.ResultFile.UserAttribute() { key = attribute.PART_ATTRIBUTE_NAME, value = attribute.VALUE });
                }
                foreach (MeasuredPartsDomain.MEASURED_PART_ATTRIBUTES attribute in outputAttributes)
                {
                    result.userAttributesInformation.userAttributesOutput.Add(new Legacy.CoreView.ResultFile.UserAttribute() { key = attribute.PART_ATTRIBUTE_NAME, value = attribute.VALUE });
                }
                logger.LogExit(MethodIdentifierStringLogStrings);
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
        /// <summary>
        /// Entry point of the class: returns a new result with header, features and user
        /// attributes. featureName restricts the features to those with exactly that name; null,
        /// the default, converts all features.
        /// </summary>
        public Legacy.CoreView.ResultFile.ResultFile convert(string featureName = null)
        {
            MethodBase GetCurrentMethodLogStrings = MethodInfo.GetCurrentMethod();
            string MethodIdentifierStringLogStrings = String.Format(LogStrings.DataServerAPIBaseFormat,
                GetCurrentMethodLogStrings != null && GetCurrentMethodLogStrings.ReflectedType != null ? GetCurrentMethodLogStrings.ReflectedType.FullName : string.Empty,
                GetCurrentMethodLogStrings.Name);

            try
            {
                logger.LogEnter(MethodIdentifierStringLogStrings);
                Legacy.CoreView.ResultFile.ResultFile result = new Legacy.CoreView.ResultFile.ResultFile();
                // Header first, then features, then user attributes; any exception in an earlier
                // step, such as a non-numeric header counter, stops the later steps and no result
                // is returned.
                processHeader(result);
                processFeatures(result, featureName);
                processUserAttributes(result);
                logger.LogExit(MethodIdentifierStringLogStrings);
                // The caller receives the fully populated result only after all three steps have
                // succeeded.
                return result;
            }
            catch (Exception)
            {
                logger.LogExit(MethodIdentifierStringLogStrings);
                throw;
            }
        }
    }
}
