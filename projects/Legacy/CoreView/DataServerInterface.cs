using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Legacy.CoreView
{
    /// <summary>
    /// A binary object that consists of information about a response plus a binary file
    /// </summary>
    public class ExternalData
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor and runs it before reading, so
        /// status starts filled and binary empty.
        /// </summary>
        public ExternalData()
        {
            // Status always exists, so writers can set its fields without a null check.
            status = new StatusInformation();
            // A null array is left out of the XML, so a response with no file or thumbnail carries
            // no Binary element.
            binary = null;
        }

        /// <summary>
        /// Status of request
        /// </summary>
        [XmlElement("Status")]
        public StatusInformation status;

        /// <summary>
        /// Type of the returned result
        /// </summary>
        [XmlElement("DataType")]
        public DataType dataType;

        /// <summary>
        /// Binary data (either Core View results file blob or image thumbnail blob
        /// </summary>
        [XmlElement("Binary")]
        public byte[] binary;
    }

    /// <summary>
    /// Used to store the list of top statistics, number of outofspecification/trending/all features returned and total number of cycles
    /// </summary>
    public class TopStatisticsHelper
    {
        /// <summary>
        /// The statistics list is created here. XmlSerializer adds the elements it reads to this
        /// existing list, so each instance starts empty.
        /// </summary>
        public TopStatisticsHelper()
        {
            // Each TopStatistic is written as a repeated Statistics element with no wrapper
            // element around them.
            statistics = new List<TopStatistic>();
            // topNum is set by hand and is not tied to statistics.Count; whoever fills the list
            // must keep the two in step.
            topNum = 0;
            numCycle = 0;
        }
        /// <summary>
        /// A list of top statistics informations
        /// </summary>
        [XmlElement("Statistics")]
        public List<TopStatistic> statistics;

        /// <summary>
        /// Number of statistics returned by this request
        /// </summary>
        [XmlElement("topNum")]
        public int topNum;

        /// <summary>
        /// Total number of cycles that this particular trace code has
        /// </summary>
        [XmlElement("numCycle")]
        public int numCycle;
    }
    
    /// <summary>
    /// Used to store returned trend data, total number of trend data avaliable and status information of the returned request
    /// </summary>
    public class MeasurementTrendHelper
    {
        /// <summary>
        /// Unlike ExternalData, status starts null here, so a caller must create it before setting
        /// fields or nothing about status is written.
        /// </summary>
        public  MeasurementTrendHelper()
        {
            // Each item becomes a repeated TrendData element; an empty list writes no TrendData
            // elements at all.
            trendData = new List<TrendData>();
            status = null;
            // numCycle counts every cycle for the trace code, not just the trendData returned, so
            // it can exceed trendData.Count.
            numCycle = 0;
        }

        /// <summary>
        /// A list of trend data informations
        /// </summary>
        [XmlElement("TrendData")]
        public List<TrendData> trendData;

        /// <summary>
        /// Status information
        /// </summary>
        [XmlElement("Status")]
        public StatusInformation status;

        /// <summary>
        /// Total number of cycles that this particular trace code has
        /// </summary>
        [XmlElement("numCycle")]
        public int numCycle;
    }

    /// <summary>
    /// Used to store a command's cycle information and to specify if it is a prior/post command 
    /// </summary>
    public class PriorPostHelper
    {
        /// <summary>
        /// With no cycleInfo the element is left out of the XML and only isPrior is written.
        /// </summary>
        public PriorPostHelper()
        {
            cycleInfo = null;
            // A new helper counts as prior until isPrior is set to false, so a post command must
            // set it explicitly.
            isPrior = true;
        }

        /// <summary>
        /// Cycle informations
        /// </summary>
        [XmlElement("cycleInfo")]
        public CycleInfo cycleInfo;

        /// <summary>
        /// Prior or post
        /// </summary>
        [XmlElement("isPrior")]
        public bool isPrior;
    }

    /// <summary>
    /// Used to store returned cycle statistics, total number of cycles avaliable and status information of the returned request
    /// </summary>
    public class HistoricalStatisticsHelper
    {
        /// <summary>
        /// cycleStatistics starts with every count at 0 through the CycleStatistics constructor;
        /// status starts null and is left out until set.
        /// </summary>
        public HistoricalStatisticsHelper()
        {
            cycleStatistics = new CycleStatistics();
            status = null;
            numCycle = 0;
        }

        /// <summary>
        /// Cycle statistics
        /// </summary>
        [XmlElement("CycleStatistics")]
        public CycleStatistics cycleStatistics;

        /// <summary>
        /// Status information
        /// </summary>
        [XmlElement("Status")]
        public StatusInformation status;

        /// <summary>
        /// Total number of cycles that this particular trace code has
        /// </summary>
        [XmlElement("numCycle")]
        public int numCycle;
    }

    /// <summary>
    /// Used to store returned ranked statistics and status information of the returned request
    /// </summary>
    public class RankedStatisticsHelper
    {
        public RankedStatisticsHelper()
        {
            // Ranked entries go out as repeated RankedStatistics elements with no wrapper; the
            // order of the list is the order written.
            rankedStatistics = new List<RankedStatistic>();
            // status stays null, and so absent from the XML, until the caller sets it.
            status = null;
        }

        /// <summary>
        /// Ranked statistics
        /// </summary>
        [XmlElement("RankedStatistics")]
        public List<RankedStatistic> rankedStatistics;

        /// <summary>
        /// Status information
        /// </summary>
        [XmlElement("Status")]
        public StatusInformation status;
    }
}
