using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Legacy.DataFilter
{
    /// <summary>
    /// Class that encapsulates Dimension stats.
    /// </summary>
    [DataContract, KnownType(typeof(DimensionStatistics))]
    public class DimensionStatistics
    {
        /// <summary>
        /// These defaults apply only to objects created with new. DataContractSerializer does not
        /// run constructors, so members missing from a received message keep their type defaults
        /// instead.
        /// </summary>
        public DimensionStatistics()
        {
            this.serialNumber = string.Empty;
            this.bundleSetupName = string.Empty;
            // Local time at the moment of construction, not a time from any measurement.
            this.processStartDate = DateTime.Now;
            // Fixed default mode text. Anyone comparing against it must match this exact string.
            this.cycleMode = "Automatic";
            this.model = string.Empty;
            // The lists start empty, not null. userAttributes and comments are not set here and
            // stay null.
            this.dimensionData = new List<DimensionStatisticsData>();
            this.featureData = new List<FeatureData>();
            // 0 marks a record not yet linked to a result file.
            this.resultFileID = 0;
        }
        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        [DataMember]
        public String serialNumber { get; set; }
        /// <summary>
        /// Gets or sets the name of the bundle setup.
        /// </summary>
        /// <value>
        /// The name of the bundle setup.
        /// </value>
        [DataMember]
        public String bundleSetupName { get; set; }
        /// <summary>
        /// Gets or sets the process start date.
        /// </summary>
        /// <value>
        /// The process start date.
        /// </value>
        [DataMember]
        public DateTime processStartDate { get; set; }
        /// <summary>
        /// Gets or sets the cycle mode.
        /// </summary>
        /// <value>
        /// The cycle mode.
        /// </value>
        [DataMember]
        public String cycleMode { get; set; }
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        [DataMember]
        public String model { get; set; }
        /// <summary>
        /// Gets or sets the dimension data.
        /// </summary>
        /// <value>
        /// The dimension data.
        /// </value>
        [DataMember]
        public List<DimensionStatisticsData> dimensionData { get; set; }
        /// <summary>
        /// Gets or sets the feature data.
        /// </summary>
        /// <value>
        /// The feature data.
        /// </value>
        [DataMember]
        public List<FeatureData> featureData { get; set; }
        /// <summary>
        /// Gets or sets the result file ID.
        /// </summary>
        /// <value>
        /// The result file ID.
        /// </value>
        [DataMember]
        public int resultFileID { get; set; }
        /// <summary>
        /// Gets or sets the user attributes.
        /// </summary>
        /// <value>
        /// The user attributes.
        /// </value>
        [DataMember]
        public Dictionary<string, string> userAttributes { get; set; }
        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>
        /// The comments.
        /// </value>
        [DataMember]
        public List<string> comments { get; set; }
    }

    /// <summary>
    /// Class that encapsulates the dimension statistics data.
    /// </summary>
    [DataContract, KnownType(typeof(DimensionStatisticsData))]
    public class DimensionStatisticsData
    {
        /// <summary>
        /// Every limit starts as null, so a limit that is not set is never mistaken for a limit of
        /// zero.
        /// </summary>
        public DimensionStatisticsData()
        {
            this.resultFileID = 0;
            this.featureName = string.Empty;
            // dimensionID is nullable but starts as 0, not null.
            this.dimensionID = 0;
            this.dimensionName = string.Empty;
            this.nominal = null;
            this.deviation = null;
            this.usl = null;
            this.lsl = null;
            this.utl = null;
            this.ltl = null;
            this.url = null;
            this.lrl = null;
            this.uol = null;
            this.lol = null;
            // The list starts empty. Entries may still be null, one per missing deviation.
            this.deviations = new List<decimal?>();
            // featureType, dimensionType, inOutTolerance and the direction values are not set and
            // start as null.
            this.dimensionStatus = string.Empty;
        }

        /// <summary>
        /// Gets or sets the result file ID.
        /// </summary>
        /// <value>
        /// The result file ID.
        /// </value>
        [DataMember]
        public int resultFileID { get; set; }
        /// <summary>
        /// Gets or sets the name of the feature.
        /// </summary>
        /// <value>
        /// The name of the feature.
        /// </value>
        [DataMember]
        public String featureName { get; set; }
        /// <summary>
        /// Gets or sets the type of the feature.
        /// </summary>
        /// <value>
        /// The type of the feature.
        /// </value>
        [DataMember]
        public String featureType { get; set; }
        /// <summary>
        /// Gets or sets the dimension ID.
        /// </summary>
        /// <value>
        /// The dimension ID.
        /// </value>
        [DataMember]
        public int? dimensionID { get; set; }
        /// <summary>
        /// Gets or sets the name of the dimension.
        /// </summary>
        /// <value>
        /// The name of the dimension.
        /// </value>
        [DataMember]
        public String dimensionName { get; set; }
        /// <summary>
        /// Gets or sets the type of the dimension.
        /// </summary>
        /// <value>
        /// The type of the dimension.
        /// </value>
        [DataMember]
        public String dimensionType { get; set; }
        /// <summary>
        /// Gets or sets the in out tolerance.
        /// </summary>
        /// <value>
        /// The in out tolerance.
        /// </value>
        [DataMember]
        public String inOutTolerance { get; set; }
        /// <summary>
        /// Gets or sets the nominal.
        /// </summary>
        /// <value>
        /// The nominal.
        /// </value>
        [DataMember]
        public decimal? nominal { get; set; }
        /// <summary>
        /// Gets or sets the nominal direction.
        /// </summary>
        /// <value>
        /// The nominal direction.
        /// </value>
        [DataMember]
        public decimal? nominalDirection { get; set; }
        /// <summary>
        /// Gets or sets the actual.
        /// </summary>
        /// <value>
        /// The actual.
        /// </value>
        [DataMember]
        public decimal? actual { get; set; }
        /// <summary>
        /// Gets or sets the actual direction.
        /// </summary>
        /// <value>
        /// The actual direction.
        /// </value>
        [DataMember]
        public decimal? actualDirection { get; set; }
        /// <summary>
        /// Gets or sets the deviation.
        /// </summary>
        /// <value>
        /// The deviation.
        /// </value>
        [DataMember]
        public decimal? deviation { get; set; }
        /// <summary>
        /// Gets or sets the USL.
        /// </summary>
        /// <value>
        /// The USL.
        /// </value>
        [DataMember]
        public decimal? usl { get; set; }
        /// <summary>
        /// Gets or sets the LSL.
        /// </summary>
        /// <value>
        /// The LSL.
        /// </value>
        [DataMember]
        public decimal? lsl { get; set; }
        /// <summary>
        /// Gets or sets the UTL.
        /// </summary>
        /// <value>
        /// The UTL.
        /// </value>
        [DataMember]
        public decimal? utl { get; set; }
        /// <summary>
        /// Gets or sets the LTL.
        /// </summary>
        /// <value>
        /// The LTL.
        /// </value>
        [DataMember]
        public decimal? ltl { get; set; }
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>
        /// The URL.
        /// </value>
        [DataMember]
        public decimal? url { get; set; }
        /// <summary>
        /// Gets or sets the LRL.
        /// </summary>
        /// <value>
        /// The LRL.
        /// </value>
        [DataMember]
        public decimal? lrl { get; set; }
        /// <summary>
        /// Gets or sets the UOL.
        /// </summary>
        /// <value>
        /// The UOL.
        /// </value>
        [DataMember]
        public decimal? uol { get; set; }
        /// <summary>
        /// Gets or sets the LOL.
        /// </summary>
        /// <value>
        /// The LOL.
        /// </value>
        [DataMember]
        public decimal? lol { get; set; }

        /// <summary>
        /// Gets or sets the deviations.
        /// </summary>
        /// <value>
        /// The deviations.
        /// </value>
        [DataMember]
        public List<decimal?> deviations { get; set; }
        /// <summary>
        /// Gets or sets the dimension status.
        /// </summary>
        /// <value>
        /// The dimension status.
        /// </value>
        [DataMember]
        public String dimensionStatus { get; set; }

    }

    /// <summary>
    /// The class that encapsulates External files
    /// </summary>
    [DataContract, KnownType(typeof(ExternalFile))]
    public class ExternalFile
    {
        /// <summary>
        /// processTime is local time at construction. The model and cell strings start empty, not
        /// null.
        /// </summary>
        public ExternalFile()
        {
            this.resultFileId = 0;
            this.model = string.Empty;
            this.cell = string.Empty;
            this.processTime = DateTime.Now;
        }

        /// <summary>
        /// Filler information get and set
        /// </summary>
        [DataMember]
        public Int32 resultFileId { get; set; }

        /// <summary>
        /// The model of the external file collection
        /// </summary>
        [DataMember]
        public String model { get; set; }

        /// <summary>
        /// The cell of the external file collection
        /// </summary>
        [DataMember]
        public String cell { get; set; }
        /// <summary>
        /// Gets or sets the process time.
        /// </summary>
        /// <value>
        /// The process time.
        /// </value>
        [DataMember]
        public DateTime processTime { get; set; }
    }

    /// <summary>
    /// Class that encapsulates External file collection.
    /// </summary>
    [DataContract, KnownType(typeof(ExternalFileCollection))]
    public class ExternalFileCollection
    {
        /// <summary>
        /// externalFiles is not set and stays null until it is assigned.
        /// </summary>
        public ExternalFileCollection()
        {
            this.externalFileType = string.Empty;
        }

        /// <summary>
        /// Strings externalFileType
        /// </summary>
        [DataMember]
        public String externalFileType { get; set; }


        /// <summary>
        /// A transport-safe representation of System.Collections.Generic.IList(T)
        /// </summary>
        [DataMember]
        public List<ExternalFile> externalFiles { get; set; }
    }
    /// <summary>
    /// Class that encapsulates feature data
    /// </summary>
    [DataContract]
    public class FeatureData
    {
        /// <summary>
        /// Only the ID and name fields are set. featureType, featureCPARLNType and every nominal
        /// and actual coordinate start as null.
        /// </summary>
        public FeatureData()
        {
            this.resultFileID = 0;
            this.featureID = 0;
            this.featureName = string.Empty;
        }

        /// <summary>
        /// Gets or sets the result file ID.
        /// </summary>
        /// <value>
        /// The result file ID.
        /// </value>
        [DataMember]
        public int resultFileID { get; set; }
        /// <summary>
        /// Gets or sets the feature ID.
        /// </summary>
        /// <value>
        /// The feature ID.
        /// </value>
        [DataMember]
        public int featureID { get; set; }
        /// <summary>
        /// Gets or sets the name of the feature.
        /// </summary>
        /// <value>
        /// The name of the feature.
        /// </value>
        [DataMember]
        public String featureName { get; set; }
        /// <summary>
        /// Gets or sets the type of the feature.
        /// </summary>
        /// <value>
        /// The type of the feature.
        /// </value>
        [DataMember]
        public String featureType { get; set; }
        /// <summary>
        /// Gets or sets the type of the feature C P A r l n.
        /// </summary>
        /// <value>
        /// The type of the feature C P A r l n.
        /// </value>
        [DataMember]
        public String featureCPARLNType { get; set; }
        /// <summary>
        /// Gets or sets the nominal x.
        /// </summary>
        /// <value>
        /// The nominal x.
        /// </value>
        [DataMember]
        public decimal? nominalX { get; set; }
        /// <summary>
        /// Gets or sets the nominal y.
        /// </summary>
        /// <value>
        /// The nominal y.
        /// </value>
        [DataMember]
        public decimal? nominalY { get; set; }
        /// <summary>
        /// Gets or sets the nominal z.
        /// </summary>
        /// <value>
        /// The nominal z.
        /// </value>
        [DataMember]
        public decimal? nominalZ { get; set; }
        /// <summary>
        /// Gets or sets the nominal I.
        /// </summary>
        /// <value>
        /// The nominal I.
        /// </value>
        [DataMember]
        public decimal? nominalI { get; set; }
        /// <summary>
        /// Gets or sets the nominal J.
        /// </summary>
        /// <value>
        /// The nominal J.
        /// </value>
        [DataMember]
        public decimal? nominalJ { get; set; }
        /// <summary>
        /// Gets or sets the nominal K.
        /// </summary>
        /// <value>
        /// The nominal K.
        /// </value>
        [DataMember]
        public decimal? nominalK { get; set; }
        /// <summary>
        /// Gets or sets the nominal I2.
        /// </summary>
        /// <value>
        /// The nominal I2.
        /// </value>
        [DataMember]
        public decimal? nominalI2 { get; set; }
        /// <summary>
        /// Gets or sets the nominal J2.
        /// </summary>
        /// <value>
        /// The nominal J2.
        /// </value>
        [DataMember]
        public decimal? nominalJ2 { get; set; }
        /// <summary>
        /// Gets or sets the nominal K2.
        /// </summary>
        /// <value>
        /// The nominal K2.
        /// </value>
        [DataMember]
        public decimal? nominalK2 { get; set; }
        /// <summary>
        /// Gets or sets the length of the nominal.
        /// </summary>
        /// <value>
        /// The length of the nominal.
        /// </value>
        [DataMember]
        public decimal? nominalLength { get; set; }
        /// <summary>
        /// Gets or sets the width of the nominal.
        /// </summary>
        /// <value>
        /// The width of the nominal.
        /// </value>
        [DataMember]
        public decimal? nominalWidth { get; set; }
        /// <summary>
        /// Gets or sets the diameter of the nominal.
        /// </summary>
        /// <value>
        /// The diameter of the nominal.
        /// </value>
        [DataMember]
        public decimal? nominalDiameter { get; set; }
        /// <summary>
        /// Gets or sets the actual x.
        /// </summary>
        /// <value>
        /// The actual x.
        /// </value>
        [DataMember]
        public decimal? actualX { get; set; }
        /// <summary>
        /// Gets or sets the actual y.
        /// </summary>
        /// <value>
        /// The actual y.
        /// </value>
        [DataMember]
        public decimal? actualY { get; set; }
        /// <summary>
        /// Gets or sets the actual z.
        /// </summary>
        /// <value>
        /// The actual z.
        /// </value>
        [DataMember]
        public decimal? actualZ { get; set; }
        /// <summary>
        /// Gets or sets the actual I.
        /// </summary>
        /// <value>
        /// The actual I.
        /// </value>
        [DataMember]
        public decimal? actualI { get; set; }
        /// <summary>
        /// Gets or sets the actual J.
        /// </summary>
        /// <value>
        /// The actual J.
        /// </value>
        [DataMember]
        public decimal? actualJ { get; set; }
        /// <summary>
        /// Gets or sets the actual K.
        /// </summary>
        /// <value>
        /// The actual K.
        /// </value>
        [DataMember]
        public decimal? actualK { get; set; }
        /// <summary>
        /// Gets or sets the actual I2.
        /// </summary>
        /// <value>
        /// The actual I2.
        /// </value>
        [DataMember]
        public decimal? actualI2 { get; set; }
        /// <summary>
        /// Gets or sets the actual J2.
        /// </summary>
        /// <value>
        /// The actual J2.
        /// </value>
        [DataMember]
        public decimal? actualJ2 { get; set; }
        /// <summary>
        /// Gets or sets the actual K2.
        /// </summary>
        /// <value>
        /// The actual K2.
        /// </value>
        [DataMember]
        public decimal? actualK2 { get; set; }
        /// <summary>
        /// Gets or sets the length of the actual.
        /// </summary>
        /// <value>
        /// The length of the actual.
        /// </value>
        [DataMember]
        public decimal? actualLength { get; set; }
        /// <summary>
        /// Gets or sets the width of the actual.
        /// </summary>
        /// <value>
        /// The width of the actual.
        /// </value>
        [DataMember]
        public decimal? actualWidth { get; set; }
        /// <summary>
        /// Gets or sets the diameter of the actual.
        /// </summary>
        /// <value>
        /// The diameter of the actual.
        /// </value>
        [DataMember]
        public decimal? actualDiameter { get; set; }
    }

    /// <summary>
    /// Class that encapsulates Filter criteria
    /// </summary>
    [DataContract, KnownType(typeof(FilterCollection))]
    public class FilterCollection
    {
        /// <summary>
        /// Every criterion starts as null, which leaves that criterion unset. An empty list is a
        /// separate value from null.
        /// </summary>
        public FilterCollection()
        {
            this.cycleStatus = null;
            this.partVariations = null;
            this.measurementRoutine = null;
            this.featureType = null;
            this.featureStatus = null;
            this.featureCriticality = null;
            this.percentageInTolerance = null;
            this.percentageInToleranceValue = null;
            this.searchComments = null;
            this.commentsKeyWord = null;
        }


        /// <summary>
        /// Gets or sets the cycle status: Accepted - Rework data, Accepted - Non Rework Data and Rejected.
        /// </summary>
        /// <value>
        /// The cycle status.
        /// </value>
        [DataMember]
        public List<string> cycleStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the part variations.
        /// </summary>
        /// <value>
        /// The part variations.
        /// </value>
        [DataMember]
        public List<string> partVariations
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the measurement routine.
        /// </summary>
        /// <value>
        /// The measurement routine.
        /// </value>
        [DataMember]
        public List<string> measurementRoutine
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the feature.
        /// </summary>
        /// <value>
        /// The type of the feature.
        /// </value>
        [DataMember]
        public List<string> featureType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the check results status.
        /// </summary>
        /// <value>
        /// The feature status.
        /// </value>
        [DataMember]
        public List<string> featureStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the feature criticality. Is a dimension marked as a critical dimension and has previously marked as Critical<EC text-ID="39025"/> in the CAD model.
        /// </summary>
        /// <value>
        /// The feature criticality.
        /// </value>
        [DataMember]
        public List<string> featureCriticality
        {
            // This holds strings, while PartCriteria.featureCriticality holds ints. Values must be
            // converted when copying between the two.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the percentage in tolerance.
        /// </summary>
        /// <value>
        /// The percentage in tolerance.
        /// </value>
        [DataMember]
        public String percentageInTolerance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the percentage in tolerance value must be used together with percentageInTolerance
        /// </summary>
        /// <value>
        /// The percentage in tolerance value.
        /// </value>
        [DataMember]
        public String percentageInToleranceValue
        {
            // This value is read together with percentageInTolerance. Setting only one of the two
            // leaves the pair incomplete.
            get;
            set;
        }

        ///<summary>
        ///Gets or sets the search comments.
        ///</summary>
        ///<value>
        ///The search comments.
        ///</value>
        [DataMember]
        public List<String> searchComments
        {
            get;
            set;
        }

        ///<summary
        ///Gets or sets the comments keyword.
        ///</summary
        ///<value
        ///the comments keyword.
        ///</value
        [DataMember]
        public String commentsKeyWord
        {
            // A single keyword, separate from the list in searchComments.
            get;
            set;
        }
    }

   

    /// <summary>
    /// Class that encapsulates the plant list.
    /// </summary>
    [DataContract(Name = "PlantList"), KnownType(typeof(PlantList))]
    public class PlantList
    {
        /// <summary>
        /// Selection flags start false and text fields start empty, so a new entry selects nothing.
        /// </summary>
        public PlantList()
        {
            this.plant = string.Empty;
            this.cell = string.Empty;
            this.model = string.Empty;
            this.partName = string.Empty;
            this.plantIsSelected = false;
            this.cellIsSelected = false;
            this.modelIsSelected = false;
        }
        /// <summary>
        /// Gets or sets the plant.
        /// </summary>
        /// <value>
        /// The plant.
        /// </value>
        [DataMember(Name = "Plant", Order = 1)]
        public String plant { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [plant is selected].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [plant is selected]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "PlantIsSelected", Order = 2)]
        public Boolean plantIsSelected { get; set; }
        /// <summary>
        /// Gets or sets the cell.
        /// </summary>
        /// <value>
        /// The cell.
        /// </value>
        [DataMember(Name = "Cell", Order = 3)]
        public String cell { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [cell is selected].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cell is selected]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "CellIsSelected", Order = 4)]
        public Boolean cellIsSelected { get; set; }
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        [DataMember(Name = "Model", Order = 5)]
        public String model { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [model is selected].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [model is selected]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "ModelIsSelected", Order = 6)]
        public Boolean modelIsSelected { get; set; }
        /// <summary>
        /// Gets or sets the name of the part.
        /// </summary>
        /// <value>
        /// The name of the part.
        /// </value>
        [DataMember(Name = "PartName", Order = 7)]
        public String partName { get; set; }
    }


    /// <summary>
    /// Class that encapsulates the Part search criteria.
    /// </summary>
    [DataContract, KnownType(typeof(PartCriteria))]
    public class PartCriteria : PlantList
    {
        /// <summary>
        /// PartCriteria inherits one plant, cell, model and part from PlantList and also carries a
        /// plantList of further entries.
        /// </summary>
        public PartCriteria()
        {
            this.numberOfCycles = null;
            this.isDateTime = false;
            // All four dates default to the same local instant, so a range left unset is empty.
            this.startDate = DateTime.Now;
            this.endDate = DateTime.Now;
            this.startDateHourMin = DateTime.Now;
            this.endDateHourMin = DateTime.Now;
            this.partIdType = string.Empty;
            this.partIdFrom = string.Empty;
            this.partIdTo = string.Empty;
            this.cycleStatus = null;
            this.partVariations = null;
            this.measurementRoutine = null;
            this.featureType = null;
            this.featureStatus = null;
            // The filter lists start as null, not empty, so an unset criterion can be told apart
            // from one set to an empty list.
            this.featureCriticality = null;
            this.percentageInTolerance = null;
            this.percentageInToleranceValue = null;
            this.searchComments = null;
            this.commentsKeyWord = null;
            // plantList starts as an empty list rather than null, unlike the filter lists above.
            this.plantList = new List<Legacy.DataFilter.PlantList>();
        }

        /// <summary>
        /// Gets or sets the number of cycles.
        /// </summary>
        /// <value>
        /// The number of cycles.
        /// </value>
        [DataMember]
        public int? numberOfCycles
        {
            // Null means no cycle count was given. It is not a count of zero.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Date/Time must be econsidered in the Filter.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is date time]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public Boolean isDateTime
        {
            // When false, the four date fields below are still sent with their values.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        [DataMember]
        public DateTime startDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the start date hour min.
        /// </summary>
        /// <value>
        /// The start date hour min.
        /// </value>
        [DataMember]
        public DateTime startDateHourMin
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        [DataMember]
        public DateTime endDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the end date hour min.
        /// </summary>
        /// <value>
        /// The end date hour min.
        /// </value>
        [DataMember]
        public DateTime endDateHourMin
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the part id.
        /// </summary>
        /// <value>
        /// The type of the part id.
        /// </value>
        [DataMember]
        public String partIdType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the part id from.
        /// </summary>
        /// <value>
        /// The part id from.
        /// </value>
        [DataMember]
        public String partIdFrom
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the part id to.
        /// </summary>
        /// <value>
        /// The part id to.
        /// </value>
        [DataMember]
        public String partIdTo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the cycle status: Accepted - Rework data, Accepted - Non Rework Data and Rejected.
        /// </summary>
        /// <value>
        /// The cycle status.
        /// </value>
        [DataMember]
        public List<string> cycleStatus
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the part variations.
        /// </summary>
        /// <value>
        /// The part variations.
        /// </value>
        [DataMember]
        public List<string> partVariations
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the measurement routine.
        /// </summary>
        /// <value>
        /// The measurement routine.
        /// </value>
        [DataMember]
        public List<string> measurementRoutine
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the type of the feature.
        /// </summary>
        /// <value>
        /// The type of the feature.
        /// </value>
        [DataMember]
        public List<string> featureType
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the FEATURE STATUS.
        /// </summary>
        /// <value>
        /// The FEATURE STATUS.
        /// </value>
        [DataMember]
        public List<string> featureStatus
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the feature criticality. Is a dimension marked as a critical dimension and has previously marked as Critical<EC text-ID="39025"/> in the CAD model.
        /// </summary>
        /// <value>
        /// The feature criticality.
        /// </value>
        [DataMember]
        public List<int> featureCriticality
        {
            // This holds ints, while FilterCollection.featureCriticality holds strings.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the percentage in tolerance.
        /// </summary>
        /// <value>
        /// The percentage in tolerance.
        /// </value>
        [DataMember]
        public String percentageInTolerance
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the percentage in tolerance value.
        /// </summary>
        /// <value>
        /// The percentage in tolerance value.
        /// </value>
        [DataMember]
        public String percentageInToleranceValue
        {
            get;
            set;
        }

        ///<summary>
        ///Gets or sets the search comments.
        ///</summary>
        ///<value>
        ///The search comments.
        ///</value>
        [DataMember]
        public List<String> searchComments
        {
            get;
            set;
        }

        ///<summary
        ///Gets or sets the comments keyword.
        ///</summary
        ///<value
        ///the comments keyword.
        ///</value>
        [DataMember]
        public String commentsKeyWord
        {
            get;
            set;
        }

        /// <summary>
        /// A transport-safe representation of System.Collections.Generic.IList(T)
        /// </summary>
        [DataMember]
        public List<DataFilter.PlantList> plantList { get; set; }
    }

    /// <summary>
    /// Class that encapsulates Part statistics.
    /// </summary>
    [DataContract, KnownType(typeof(PartStatistics))]
    public class PartStatistics
    {
        /// <summary>
        /// partsFound starts at 0. resultFileIds is not set and stays null.
        /// </summary>
        public PartStatistics()
        {
            this.cell = string.Empty;
            this.partName = string.Empty;
            this.partsFound = 0;
            // Both dates default to the same local instant of construction.
            this.startDate = DateTime.Now;
            this.endDate = DateTime.Now;
            this.firstSN = string.Empty;
            this.lastSN = string.Empty;
            this.isChecked = false;
        }
        /// <summary>
        /// Gets or sets the cell.
        /// </summary>
        /// <value>
        /// The cell.
        /// </value>
        [DataMember]
        public String cell { get; set; }
        /// <summary>
        /// Gets or sets the name of the part.
        /// </summary>
        /// <value>
        /// The name of the part.
        /// </value>
        [DataMember]
        public String partName { get; set; }
        /// <summary>
        /// Gets or sets the parts found.
        /// </summary>
        /// <value>
        /// The parts found.
        /// </value>
        [DataMember]
        public Int32 partsFound { get; set; }
        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        [DataMember]
        public DateTime startDate { get; set; }
        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        [DataMember]
        public DateTime endDate { get; set; }
        /// <summary>
        /// Gets or sets the first SN.
        /// </summary>
        /// <value>
        /// The first SN.
        /// </value>
        [DataMember]
        public String firstSN { get; set; }
        /// <summary>
        /// Gets or sets the last SN.
        /// </summary>
        /// <value>
        /// The last SN.
        /// </value>
        [DataMember]
        public String lastSN { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this part is checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is checked; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public Boolean isChecked { get; set; }
        /// <summary>
        /// Gets or sets the result file ids.
        /// </summary>
        /// <value>
        /// The result file ids.
        /// </value>
        [DataMember]
        public List<int> resultFileIds { get; set; }
    }

    /// <summary>
    /// Class that encapsulates the Plant tree node.
    /// </summary>
    [DataContract, KnownType(typeof(Plant))]
    public class Plant
    {
        /// <summary>
        /// The backing list is itself marked as a data member, so it travels alongside the
        /// read-only Children property.
        /// </summary>
        [DataMember]
        private List<Plant> children = new List<Plant>();

        /// <summary>
        /// Children is not assigned here. It comes from the field initializer when built with new,
        /// and from the message when deserialized.
        /// </summary>
        public Plant()
        {
            this.Cell = string.Empty;
            this.Model = string.Empty;
            this.Name = string.Empty;
            this.Node = string.Empty;
        }
        /// <summary>
        /// Gets the children.
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        [DataMember]
        public IList<Plant> Children
        {
            // There is no setter. Callers add to and remove from the returned list, which is the
            // same list the node holds.
            get
            {
                return children;
            }
        }

        /// <summary>
        /// Gets or sets the cell.
        /// </summary>
        /// <value>
        /// The cell.
        /// </value>
        [DataMember]
        public String Cell { get; set; }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        [DataMember]
        public String Model { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        public String Name { get; set; }
        /// <summary>
        /// Gets or sets the node.
        /// </summary>
        /// <value>
        /// The node.
        /// </value>
        [DataMember]
        public String Node { get; set; }

    }


}
