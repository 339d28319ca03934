/*
 * Carries one set of report statistics to and from XML through XmlSerializer, with every value
 * optional. Each public value property stores into a private field and raises a private flag in
 * the same setter. A matching get-only property, named with the Specified suffix and marked
 * XmlIgnore, exposes that flag. XmlSerializer checks those Specified members and writes an element
 * only when its flag is true, so an object emits only the values that were assigned. When reading
 * XML the serializer assigns through the same setters, so afterwards the flags are true for
 * exactly the elements that were present.
 */
using System;
using System.Xml.Serialization;

namespace Statistics
{
    /// <summary>
    /// No constructor is declared, so every flag starts false and every value starts at 0 or false.
    /// Serializing a new instance gives a ReportEngineStatistics root element with no children,
    /// since no XmlRoot renames it.
    /// </summary>
    public class ReportEngineStatistics
    {
        #region public properties

        /// <summary>
        /// The element name comes from this attribute, not from the property name. Renaming nominal
        /// leaves the XML unchanged, but editing the string Nominal changes the format every reader
        /// must accept.
        /// </summary>
        [XmlElement("Nominal")]
        public double nominal
        {
            // Returns 0 when nothing was ever assigned. A caller that must tell an unset nominal
            // from a real 0 has to read nominalSpecified.
            get 
            { 
                return nominalVal; 
            }
            set 
            { 
                // The flag is raised on every assignment, including 0. For example, nominal = 0.0
                // causes Nominal with text 0 to be written, whereas never assigning it writes
                // nothing.
                nominalVal = value;
                isNominalSet = true;
            }
        }

        /// <summary>
        /// XmlIgnore stops this flag from becoming its own element, while XmlSerializer still finds
        /// it by the member name plus Specified. If a rename breaks that name match, the double is
        /// written on every serialization.
        /// </summary>
        [XmlIgnore] 
        public bool nominalSpecified
        {
            // Read-only, and nothing in the class clears the flag. Once a value is set, it stays
            // in the output for the life of the object.
            get { return isNominalSet; }
        }

        /// <summary>
        /// lsl and usl are stored independently, and nothing checks that lsl is below usl or
        /// relates either one to nominal.
        /// </summary>
        [XmlElement("LSL")]
        public double lsl
        {
            get
            {
                return lslVal;
            }
            set
            {
                lslVal = value;
                isLSLSet = true;
            }
        }

        [XmlIgnore]
        public bool lslSpecified
        {
            get { return isLSLSet; }
        }

        [XmlElement("USL")]
        public double usl
        {
            get
            {
                return uslVal;
            }
            set
            {
                uslVal = value;
                isUSLSet = true;
            }
        }

        [XmlIgnore]
        public bool uslSpecified
        {
            get { return isUSLSet; }
        }

        /// <summary>
        /// Stored as given, with no link to usl or nominal. Setting upperTolerance neither derives
        /// nor updates usl, and setting usl does not update it either.
        /// </summary>
        [XmlElement("UpperTolerance")]
        public double upperTolerance
        {
            get
            {
                return upperToleranceVal;
            }
            set
            {
                upperToleranceVal = value;
                isUpperToleranceSet = true;
            }
        }

        [XmlIgnore]
        public bool upperToleranceSpecified
        {
            get { return isUpperToleranceSet; }
        }

        [XmlElement("LowerTolerance")]
        public double lowerTolerance
        {
            get
            {
                return lowerToleranceVal;
            }
            set
            {
                lowerToleranceVal = value;
                isLowerToleranceSet = true;
            }
        }

        [XmlIgnore]
        public bool lowerToleranceSpecified
        {
            get { return isLowerToleranceSet; }
        }

        /// <summary>
        /// samples is an int, so the Samples text must parse as an integer when read. Text such as
        /// 12.5 makes the XmlSerializer read fail.
        /// </summary>
        [XmlElement("Samples")]
        public int samples
        {
            get
            {
                return samplesVal;
            }
            set
            {
                samplesVal = value;
                isSamplesSet = true;
            }
        }

        [XmlIgnore]
        public bool samplesSpecified
        {
            get { return isSamplesSet; }
        }

        /// <summary>
        /// Set separately from samples, so keeping samplesInSpecification plus
        /// samplesOutOfSpecification equal to samples is up to the caller. For example, 10, 7 and 2
        /// are all accepted and written as given.
        /// </summary>
        [XmlElement("SamplesInSpecification")]
        public int samplesInSpecification
        {
            get
            {
                return samplesInSpecificationVal;
            }
            set
            {
                samplesInSpecificationVal = value;
                isSamplesInSpecificationSet = true;
            }
        }

        [XmlIgnore]
        public bool samplesInSpecificationSpecified
        {
            get { return isSamplesInSpecificationSet; }
        }

        [XmlElement("SamplesOutOfSpecification")]
        public int samplesOutOfSpecification
        {
            get
            {
                return samplesOutOfSpecificationVal;
            }
            set
            {
                samplesOutOfSpecificationVal = value;
                isSamplesOutOfSpecificationSet = true;
            }
        }

        [XmlIgnore]
        public bool samplesOutOfSpecificationSpecified
        {
            get { return isSamplesOutOfSpecificationSet; }
        }

        /// <summary>
        /// actualLow and actualHigh are not ordered or compared with lsl and usl; each holds
        /// whatever was last assigned.
        /// </summary>
        [XmlElement("ActualLow")]
        public double actualLow
        {
            get
            {
                return actualLowVal;
            }
            set
            {
                actualLowVal = value;
                isActualLowSet = true;
            }
        }

        [XmlIgnore]
        public bool actualLowSpecified
        {
            get { return isActualLowSet; }
        }

        [XmlElement("ActualHigh")]
        public double actualHigh
        {
            get
            {
                return actualHighVal;
            }
            set
            {
                actualHighVal = value;
                isActualHighSet = true;
            }
        }

        [XmlIgnore]
        public bool actualHighSpecified
        {
            get { return isActualHighSet; }
        }

        /// <summary>
        /// lowDeviation and highDeviation are stored values. Nothing computes them from the actuals
        /// and nominal, so they stay unset until assigned.
        /// </summary>
        [XmlElement("LowDeviation")]
        public double lowDeviation
        {
            get
            {
                return lowDeviationVal;
            }
            set
            {
                lowDeviationVal = value;
                isLowDeviationSet = true;
            }
        }

        [XmlIgnore]
        public bool lowDeviationSpecified
        {
            get { return isLowDeviationSet; }
        }

        [XmlElement("HighDeviation")]
        public double highDeviation
        {
            get
            {
                return highDeviationVal;
            }
            set
            {
                highDeviationVal = value;
                isHighDeviationSet = true;
            }
        }

        [XmlIgnore]
        public bool highDeviationSpecified
        {
            get { return isHighDeviationSet; }
        }

        /// <summary>
        /// range is stored, not computed. With actualLow 1.2 and actualHigh 1.5, range stays unset
        /// and no Range element is written until a value is assigned.
        /// </summary>
        [XmlElement("Range")]
        public double range
        {
            get
            {
                return rangeVal;
            }
            set
            {
                rangeVal = value;
                isRangeSet = true;
            }
        }

        [XmlIgnore]
        public bool rangeSpecified
        {
            get { return isRangeSet; }
        }

        /// <summary>
        /// Assigning double.NaN still marks mean as specified, and XmlSerializer then writes NaN as
        /// the element text.
        /// </summary>
        [XmlElement("Mean")]
        public double mean
        {
            get
            {
                return meanVal;
            }
            set
            {
                meanVal = value;
                isMeanSet = true;
            }
        }

        [XmlIgnore]
        public bool meanSpecified
        {
            get { return isMeanSet; }
        }

        /// <summary>
        /// Not derived from the sample counts. With 2 of 10 out, the caller chooses whether to
        /// assign 20 or 0.2, because this class fixes no scale.
        /// </summary>
        [XmlElement("PercentOutOfSpecification")]
        public double percentOutOfSpecification
        {
            get
            {
                return percentOutOfSpecificationVal;
            }
            set
            {
                percentOutOfSpecificationVal = value;
                isPercentOutOfSpecificationSet = true;
            }
        }

        [XmlIgnore]
        public bool percentOutOfSpecificationSpecified
        {
            get { return isPercentOutOfSpecificationSet; }
        }

        [XmlElement("MeanDeviation")]
        public double meanDeviation
        {
            get
            {
                return meanDeviationVal;
            }
            set
            {
                meanDeviationVal = value;
                isMeanDeviationSet = true;
            }
        }

        [XmlIgnore]
        public bool meanDeviationSpecified
        {
            get { return isMeanDeviationSet; }
        }

        /// <summary>
        /// median, twentyFifthQuartile and seventyFifthQuartile are independent fields. Nothing
        /// keeps them in ascending order.
        /// </summary>
        [XmlElement("Median")]
        public double median
        {
            get
            {
                return medianVal;
            }
            set
            {
                medianVal = value;
                isMedianSet = true;
            }
        }

        [XmlIgnore]
        public bool medianSpecified
        {
            get { return isMedianSet; }
        }

        [XmlElement("TwentyFifthQuartile")]
        public double twentyFifthQuartile
        {
            get
            {
                return twentyFifthQuartileVal;
            }
            set
            {
                twentyFifthQuartileVal = value;
                isTwentyFifthQuartileSet = true;
            }
        }

        [XmlIgnore]
        public bool twentyFifthQuartileSpecified
        {
            get { return isTwentyFifthQuartileSet; }
        }

        [XmlElement("SeventyFifthQuartile")]
        public double seventyFifthQuartile
        {
            get
            {
                return seventyFifthQuartileVal;
            }
            set
            {
                seventyFifthQuartileVal = value;
                isSeventyFifthQuartileSet = true;
            }
        }

        [XmlIgnore]
        public bool seventyFifthQuartileSpecified
        {
            get { return isSeventyFifthQuartileSet; }
        }

        [XmlElement("HighNonOutlier")]
        public double highNonOutlier
        {
            get
            {
                return highNonOutlierVal;
            }
            set
            {
                highNonOutlierVal = value;
                isHighNonOutlierSet = true;
            }
        }

        [XmlIgnore]
        public bool highNonOutlierSpecified
        {
            get { return isHighNonOutlierSet; }
        }

        /// <summary>
        /// milds is an int count. Like samples, its element text must parse as an integer when XML
        /// is read.
        /// </summary>
        [XmlElement("Milds")]
        public int milds
        {
            get
            {
                return mildsVal;
            }
            set
            {
                mildsVal = value;
                isMildsSet = true;
            }
        }

        [XmlIgnore]
        public bool mildsSpecified
        {
            get { return isMildsSet; }
        }

        /// <summary>
        /// The element name is Severs exactly as the attribute spells it. Any reader or writer of
        /// this format must use that exact name.
        /// </summary>
        [XmlElement("Severs")]
        public int severs
        {
            get
            {
                return seversVal;
            }
            set
            {
                seversVal = value;
                isSeversSet = true;
            }
        }

        [XmlIgnore]
        public bool seversSpecified
        {
            get { return isSeversSet; }
        }

        /// <summary>
        /// sigma, threeSigma and sixSigma are three separate stored values. Setting sigma to 0.5
        /// leaves threeSigma at 0 and unspecified.
        /// </summary>
        [XmlElement("Sigma")]
        public double sigma
        {
            get
            {
                return sigmaVal;
            }
            set
            {
                sigmaVal = value;
                isSigmaSet = true;
            }
        }

        [XmlIgnore]
        public bool sigmaSpecified
        {
            get { return isSigmaSet; }
        }

        [XmlElement("ThreeSigma")]
        public double threeSigma
        {
            get
            {
                return threeSigmaVal;
            }
            set
            {
                threeSigmaVal = value;
                isThreeSigmaSet = true;
            }
        }

        [XmlIgnore]
        public bool threeSigmaSpecified
        {
            get { return isThreeSigmaSet; }
        }

        [XmlElement("SixSigma")]
        public double sixSigma
        {
            get
            {
                return sixSigmaVal;
            }
            set
            {
                sixSigmaVal = value;
                isSixSigmaSet = true;
            }
        }

        [XmlIgnore]
        public bool sixSigmaSpecified
        {
            get { return isSixSigmaSet; }
        }

        /// <summary>
        /// estimateHigh and estimateLow are each stored on their own, with no ordering check.
        /// </summary>
        [XmlElement("EstimateHigh")]
        public double estimateHigh
        {
            get
            {
                return estimateHighVal;
            }
            set
            {
                estimateHighVal = value;
                isEstimateHighSet = true;
            }
        }

        [XmlIgnore]
        public bool estimateHighSpecified
        {
            get { return isEstimateHighSet; }
        }

        [XmlElement("EstimateLow")]
        public double estimateLow
        {
            get
            {
                return estimateLowVal;
            }
            set
            {
                estimateLowVal = value;
                isEstimateLowSet = true;
            }
        }

        [XmlIgnore]
        public bool estimateLowSpecified
        {
            get { return isEstimateLowSet; }
        }

        /// <summary>
        /// Every property here starts lower-case while its element name starts upper-case, as pp
        /// and PP do. Code that reads the XML must use the attribute text, not the property name.
        /// </summary>
        [XmlElement("PP")]
        public double pp
        {
            get
            {
                return ppVal;
            }
            set
            {
                ppVal = value;
                isPPSet = true;
            }
        }

        [XmlIgnore]
        public bool ppSpecified
        {
            get { return isPPSet; }
        }

        [XmlElement("PPK")]
        public double ppk
        {
            get
            {
                return ppkVal;
            }
            set
            {
                ppkVal = value;
                isPPKSet = true;
            }
        }

        [XmlIgnore]
        public bool ppkSpecified
        {
            get { return isPPKSet; }
        }

        [XmlElement("PR")]
        public double pr
        {
            get
            {
                return prVal;
            }
            set
            {
                prVal = value;
                isPRSet = true;
            }
        }

        [XmlIgnore]
        public bool prSpecified
        {
            get { return isPRSet; }
        }

        [XmlElement("PPPercent")]
        public double ppPercent
        {
            get
            {
                return ppPercentVal;
            }
            set
            {
                ppPercentVal = value;
                isPPPercentSet = true;
            }
        }

        [XmlIgnore]
        public bool ppPercentSpecified
        {
            get { return isPPPercentSet; }
        }

        /// <summary>
        /// For this bool, false and unset look the same through the getter. Only inControlSpecified
        /// tells whether false was assigned, in which case InControl with text false is written.
        /// </summary>
        [XmlElement("InControl")]
        public bool inControl
        {
            get
            {
                return inControlVal;
            }
            set
            {
                inControlVal = value;
                isInControlSet = true;
            }
        }

        [XmlIgnore]
        public bool inControlSpecified
        {
            get { return isInControlSet; }
        }

        [XmlElement("CP")]
        public double cp
        {
            get
            {
                return cpVal;
            }
            set
            {
                cpVal = value;
                isCPSet = true;
            }
        }

        [XmlIgnore]
        public bool cpSpecified
        {
            get { return isCPSet; }
        }

        /// <summary>
        /// cpk is not derived from cp, mean or the limits. Any value, including a negative one, is
        /// stored and written as given.
        /// </summary>
        [XmlElement("CPK")]
        public double cpk
        {
            get
            {
                return cpkVal;
            }
            set
            {
                cpkVal = value;
                isCPKSet = true;
            }
        }

        [XmlIgnore]
        public bool cpkSpecified
        {
            get { return isCPKSet; }
        }

        [XmlElement("PIST")]
        public double pist
        {
            get
            {
                return pistVal;
            }
            set
            {
                pistVal = value;
                isPISTSet = true;
            }
        }

        [XmlIgnore]
        public bool pistSpecified
        {
            get { return isPISTSet; }
        }

        [XmlElement("CR")]
        public double cr
        {
            get
            {
                return crVal;
            }
            set
            {
                crVal = value;
                isCRSet = true;
            }
        }

        [XmlIgnore]
        public bool crSpecified
        {
            get { return isCRSet; }
        }

        [XmlElement("PCPercent")]
        public double pcPercent
        {
            get
            {
                return pcPercentVal;
            }
            set
            {
                pcPercentVal = value;
                isPCPercentSet = true;
            }
        }

        [XmlIgnore]
        public bool pcPercentSpecified
        {
            get { return isPCPercentSet; }
        }

        /// <summary>
        /// xlcl, xucl and xcl are stored independently, and nothing places xcl between the other
        /// two.
        /// </summary>
        [XmlElement("XLCL")]
        public double xlcl
        {
            get
            {
                return xlclVal;
            }
            set
            {
                xlclVal = value;
                isXLCLSet = true;
            }
        }

        [XmlIgnore]
        public bool xlclSpecified
        {
            get { return isXLCLSet; }
        }

        [XmlElement("XUCL")]
        public double xucl
        {
            get
            {
                return xuclVal;
            }
            set
            {
                xuclVal = value;
                isXUCLSet = true;
            }
        }

        [XmlIgnore]
        public bool xuclSpecified
        {
            get { return isXUCLSet; }
        }

        [XmlElement("XCL")]
        public double xcl
        {
            get
            {
                return xclVal;
            }
            set
            {
                xclVal = value;
                isXCLSet = true;
            }
        }

        [XmlIgnore]
        public bool xclSpecified
        {
            get { return isXCLSet; }
        }

        [XmlElement("RLCL")]
        public double rlcl
        {
            get
            {
                return rlclVal;
            }
            set
            {
                rlclVal = value;
                isRLCLSet = true;
            }
        }

        [XmlIgnore]
        public bool rlclSpecified
        {
            get { return isRLCLSet; }
        }

        /// <summary>
        /// rlcl, rcl and rucl follow the same pattern as the x limits: three unrelated stored
        /// doubles, each with its own flag.
        /// </summary>
        [XmlElement("RCL")]
        public double rcl
        {
            get
            {
                return rclVal;
            }
            set
            {
                rclVal = value;
                isRCLSet = true;
            }
        }

        [XmlIgnore]
        public bool rclSpecified
        {
            get { return isRCLSet; }
        }

        [XmlElement("RUCL")]
        public double rucl
        {
            get
            {
                return ruclVal;
            }
            set
            {
                ruclVal = value;
                isRUCLSet = true;
            }
        }

        [XmlIgnore]
        public bool ruclSpecified
        {
            get { return isRUCLSet; }
        }

        /// <summary>
        /// Separate from sigma. Assigning one leaves the other, and its flag, untouched.
        /// </summary>
        [XmlElement("SigmaEstimate")]
        public double sigmaEstimate
        {
            get
            {
                return sigmaEstimateVal;
            }
            set
            {
                sigmaEstimateVal = value;
                isSigmaEstimateSet = true;
            }
        }

        [XmlIgnore]
        public bool sigmaEstimateSpecified
        {
            get { return isSigmaEstimateSet; }
        }

        /// <summary>
        /// A stored bool, not computed from cpk. If cpk is 1.5 and cpkCapable was never set, the
        /// output has a CPK element but no CPKCapable element.
        /// </summary>
        [XmlElement("CPKCapable")]
        public bool cpkCapable
        {
            get
            {
                return cpkCapableVal;
            }
            set
            {
                cpkCapableVal = value;
                isCPKCapableSet = true;
            }
        }

        [XmlIgnore]
        public bool cpkCapableSpecified
        {
            get { return isCPKCapableSet; }
        }

        [XmlElement("PPKCapable")]
        public bool ppkCapable
        {
            get
            {
                return ppkCapableVal;
            }
            set
            {
                ppkCapableVal = value;
                isPPKCapableSet = true;
            }
        }

        [XmlIgnore]
        public bool ppkCapableSpecified
        {
            get { return isPPKCapableSet; }
        }

        /// <summary>
        /// Independent of percentOutOfSpecification. Either one can be written without the other.
        /// </summary>
        [XmlElement("PercentEstimateOutOfSpecification")]
        public double percentEstimateOutOfSpecification
        {
            get
            {
                return percentEstimateOutOfSpecificationVal;
            }
            set
            {
                percentEstimateOutOfSpecificationVal = value;
                isPercentEstimateOutOfSpecificationSet = true;
            }
        }

        [XmlIgnore]
        public bool percentEstimateOutOfSpecificationSpecified
        {
            get { return isPercentEstimateOutOfSpecificationSet; }
        }

        /// <summary>
        /// skewness and kurtosis are stored as given, with no sample-count requirement checked
        /// here.
        /// </summary>
        [XmlElement("Skewness")]
        public double skewness
        {
            get
            {
                return skewnessVal;
            }
            set
            {
                skewnessVal = value;
                isSkewnessSet = true;
            }
        }

        [XmlIgnore]
        public bool skewnessSpecified
        {
            get { return isSkewnessSet; }
        }

        [XmlElement("Kurtosis")]
        public double kurtosis
        {
            get
            {
                return kurtosisVal;
            }
            set
            {
                kurtosisVal = value;
                isKurtosisSet = true;
            }
        }

        [XmlIgnore]
        public bool kurtosisSpecified
        {
            get { return isKurtosisSet; }
        }

        [XmlElement("CG")]
        public double cg
        {
            get
            {
                return cgVal;
            }
            set
            {
                cgVal = value;
                isCGSet = true;
            }
        }

        [XmlIgnore]
        public bool cgSpecified
        {
            get { return isCGSet; }
        }

        /// <summary>
        /// The last value property. Like the rest, its element appears only after its setter has
        /// run at least once.
        /// </summary>
        [XmlElement("CGK")]
        public double cgk
        {
            get
            {
                return cgkVal;
            }
            set
            {
                cgkVal = value;
                isCGKSet = true;
            }
        }

        [XmlIgnore]
        public bool cgkSpecified
        {
            get { return isCGKSet; }
        }

        #endregion

        #region private declarations

        /// <summary>
        /// Each value field sits beside its flag, both starting at their defaults. Only the
        /// matching public setter changes them, so the flag records whether that setter has ever
        /// run.
        /// </summary>
        private bool isNominalSet;
        private double nominalVal;

        private bool isLSLSet;
        private double lslVal;

        private bool isUSLSet;
        private double uslVal;

        private bool isUpperToleranceSet;
        private double upperToleranceVal;

        private bool isLowerToleranceSet;
        private double lowerToleranceVal;

        /// <summary>
        /// Counts are kept as int, while most statistics are double. Changing a field's type also
        /// changes how its XML text is parsed and written.
        /// </summary>
        private bool isSamplesSet;
        private int samplesVal;
        
        private bool isSamplesInSpecificationSet;
        private int samplesInSpecificationVal;
        
        private bool isSamplesOutOfSpecificationSet;
        private int samplesOutOfSpecificationVal;

        private bool isActualLowSet;
        private double actualLowVal;

        private bool isActualHighSet;
        private double actualHighVal;

        private bool isLowDeviationSet;
        private double lowDeviationVal;

        private bool isHighDeviationSet;
        private double highDeviationVal;

        private bool isRangeSet;
        private double rangeVal;

        private bool isMeanSet;
        private double meanVal;

        private bool isPercentOutOfSpecificationSet;
        private double percentOutOfSpecificationVal;

        private bool isMeanDeviationSet;
        private double meanDeviationVal;

        private bool isMedianSet;
        private double medianVal;

        private bool isTwentyFifthQuartileSet;
        private double twentyFifthQuartileVal;

        private bool isSeventyFifthQuartileSet;
        private double seventyFifthQuartileVal;

        private bool isHighNonOutlierSet;
        private double highNonOutlierVal;

        private bool isMildsSet;
        private int mildsVal;

        private bool isSeversSet;
        private int seversVal;

        private bool isSigmaSet;
        private double sigmaVal;

        private bool isThreeSigmaSet;
        private double threeSigmaVal;

        private bool isSixSigmaSet;
        private double sixSigmaVal;

        private bool isEstimateHighSet;
        private double estimateHighVal;
        
        private bool isEstimateLowSet;
        private double estimateLowVal;
         
        private bool isPPSet;
        private double ppVal;

        private bool isPPKSet;
        private double ppkVal;

        private bool isPRSet;
        private double prVal;

        private bool isPPPercentSet;
        private double ppPercentVal;

        /// <summary>
        /// Both fields of this pair are bool: the first records assignment and the second holds the
        /// value itself.
        /// </summary>
        private bool isInControlSet;
        private bool inControlVal;

        private bool isCPSet;
        private double cpVal;

        private bool isCPKSet;
        private double cpkVal;

        private bool isPISTSet;
        private double pistVal;

        private bool isCRSet;
        private double crVal;

        private bool isPCPercentSet;
        private double pcPercentVal;

        private bool isXLCLSet;
        private double xlclVal;

        private bool isXUCLSet;
        private double xuclVal;

        private bool isXCLSet;
        private double xclVal;

        private bool isRLCLSet;
        private double rlclVal;

        private bool isRCLSet;
        private double rclVal;

        private bool isRUCLSet;
        private double ruclVal;

        private bool isSigmaEstimateSet;
        private double sigmaEstimateVal;

        private bool isCPKCapableSet;
        private bool cpkCapableVal;

        private bool isPPKCapableSet;
        private bool ppkCapableVal;

        private bool isPercentEstimateOutOfSpecificationSet;
        private double percentEstimateOutOfSpecificationVal;

        private bool isSkewnessSet;
        private double skewnessVal;

        private bool isKurtosisSet;
        private double kurtosisVal;

        private bool isCGSet;
        private double cgVal;

        /// <summary>
        /// A new statistic needs a flag and value pair like this, a setter that raises the flag,
        /// and a matching XmlIgnore'd Specified getter. Without the getter, the element is written
        /// on every serialization.
        /// </summary>
        private bool isCGKSet;
        private double cgkVal;

        #endregion
    }
}
