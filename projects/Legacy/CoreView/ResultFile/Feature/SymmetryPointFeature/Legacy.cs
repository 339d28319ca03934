/*
 * Models a measurement result file as data-contract classes, converts it to and from XML, and
 * derives capability statistics from measured deviations. ResultFile is the root. Its constructor
 * builds every section. Serialize and SerializeToDisk pass the graph to DataContractSerializer
 * with a known-type list for the feature subclasses. The two read methods fill a temporary
 * instance and copy its serialized sections onto this one. Geometry keeps coordinates as nullable
 * doubles so an unset value differs from zero. Statistics.API turns a Data record's deviations and
 * statuses into CP, CPK and PIST, and the remaining Legacy.CoreView classes only hold values.
 */
namespace Legacy.CoreView.ResultFile.Feature.SymmetryPointFeature
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Runtime.Serialization;

    /// <summary>
    /// The structure that holds the constructed point
    /// </summary>
    [DataContract(Name = "ConstructedPoint", Namespace = "http://schemas.inline.example/inline/")]
    public class ConstructedPoint
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ConstructedPoint()
        {
            // nominalsCalculated, method and actual start null, but nominal and baseFeets are
            // created. A new instance therefore serializes a Nominal element holding three nil
            // coordinates and a single nil Actual element, rather than omitting either.
            this.nominalsCalculated = null;
            this.method = null;
            this.baseFeets = new List<BaseFeet>();
            this.nominal = new CoreViewData.ResultFile.Geometry.Point();
            this.actual = null;
        }

        /// <summary>
        /// true if nominals are calculated.
        /// </summary>
        [DataMember(Name = "NominalsCalculated", Order = 1)]
        public string nominalsCalculated { get; set; }

        /// <summary>
        /// Method used to construct the symmetry point.
        /// </summary>
        [DataMember(Name = "Method", Order = 2)]
        public string method { get; set; }

        /// <summary>
        /// The list of the 2 points used to construct the symmetry point.
        /// </summary>
        [DataMember(Name = "BaseFeetList", Order = 3)]
        public List<BaseFeet> baseFeets { get; set; }

        /// <summary>
        /// Constructed nominal point
        /// </summary>		
        [DataMember(Name = "Nominal", Order = 4)]
        public CoreViewData.ResultFile.Geometry.Point nominal { get; set; }

        /// <summary>
        /// Constructed actual point
        /// </summary>
        [DataMember(Name = "Actual", Order = 5)]
        public CoreViewData.ResultFile.Geometry.Point actual { get; set; }
    }
}
namespace CoreViewData.ResultFile.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;	
    using System.Text;

    /// <summary>
    /// A circle is a center, a normal and a diameter. Center and normal are created empty, so they
    /// serialize as elements with nil components, while the diameter is one nil element until set.
    /// </summary>
    [DataContract(Name = "Circle", Namespace = "http://schemas.inline.example/inline/")]
    public class Circle
    {
        /** 
            * The Constructor
            */
        public Circle() 
        {
            this.centerPoint = new Point();
            this.normal = new Vector();
            this.diameter = null;
        }

        /// <summary>
        /// The center point
        /// </summary>
        [DataMember(Name = "CenterPoint", Order = 1)]	
        public Point centerPoint { get; set; }

        /// <summary>
        /// The Normal to the circle
        /// </summary>
        [DataMember(Name = "Normal", Order = 2)]	
        public Vector normal { get; set; }

        /// <summary>
        /// The diameter
        /// </summary>
        [DataMember(Name = "Diameter", Order = 3)]	
        public Double? diameter { get; set; }
    }

    /// <summary>
    /// The contract name is CylinderGeometry rather than the class name, so serialized XML and any
    /// xsi:type reference use that name. Diameter and height are nullable, so an unset value is
    /// written as nil, not as 0.
    /// </summary>
    [DataContract(Name = "CylinderGeometry", Namespace = "http://schemas.inline.example/inline/")]
    public class Cylinder
    {
        /** 
            * The Constructor
            */
        public Cylinder()
        {
            // Center and normal are created eagerly so callers can set components directly, e.g.
            // cylinder.centerPoint.x = 1.5, without a null check first.
            this.centerPoint = new Point();
            this.normal = new Vector();
            this.diameter = null;
            this.height = null;
        }

        /// <summary>
        /// The center point
        /// </summary>
        [DataMember(Name = "CenterPoint", Order = 1)]	
        public Point centerPoint { get; set; }

        /// <summary>
        /// The Normal to the cylinder.
        /// </summary>
        [DataMember(Name = "Normal", Order = 2)]	
        public Vector normal { get; set; }

        /// <summary>
        /// The diameter of the cylinder
        /// </summary>
        [DataMember(Name = "Diameter", Order = 3)]	
        public Double? diameter { get; set; }

        /// <summary>
        /// The height of the cylinder
        /// </summary>
        [DataMember(Name = "Height", Order = 4)]	
        public Double? height { get; set; }
    }

    /// <summary>
    /// Each coordinate is Double? so a point can be partly known. The default constructor leaves
    /// all three null, which DataContractSerializer writes as nil elements X, Y and Z in that
    /// order.
    /// </summary>
    [DataContract(Name = "Point", Namespace = "http://schemas.inline.example/inline/")]
    public class Point
    {   

        /** 
            * The Constructor
            */
        public Point()	  
        {
            this.x = null;
            this.y = null;
            this.z = null;
        }

        /// <summary>
        /// The X coordinate
        /// </summary>
        [DataMember(Name = "X", Order = 1)]	
        public Double? x { get; set; }

        /// <summary>
        /// The Y coordinate
        /// </summary>
        [DataMember(Name = "Y", Order = 2)]
        public Double? y { get; set; }

        /// <summary>
        ///  The Z coordinate
        /// </summary>
        [DataMember(Name = "Z", Order = 3)]
        public Double? z { get; set; }
    }

    /// <summary>
    /// Like CylinderGeometry, the contract name SphereGeometry separates this record's XML name
    /// from its CLR name.
    /// </summary>
    [DataContract(Name = "SphereGeometry", Namespace = "http://schemas.inline.example/inline/")]
    public class Sphere
    {
        /** 
            * The Constructor
            */
        public Sphere()
        {
            this.centerPoint = new Point();
            // diameter starts null so an unmeasured sphere carries no size; 0 would read back as a
            // real diameter.
            diameter = null;
        }

        /// <summary>
        /// The centerpoint for the sphere
        /// </summary>
        [DataMember(Name = "CenterPoint", Order = 1)]
        public Point centerPoint { get; set; }

        /// <summary>
        /// The diameter for the sphere
        /// </summary>
        [DataMember(Name = "Diameter", Order = 2)]
        public Double? diameter { get; set; }	
    }

    /// <summary>
    /// Direction components i, j and k are nullable like Point's coordinates. Nothing here
    /// normalizes the vector or rejects a zero vector, so unit length is not guaranteed by this
    /// type.
    /// </summary>
    [DataContract(Name = "Vector", Namespace = "http://schemas.inline.example/inline/")]
    public class Vector
    {
        /** 
            * The Constructor
            */
        public Vector()
        {
            this.i = null;
            this.j = null;
            this.k = null;
        }
        
        /// <summary>
        /// The vector's i value
        /// </summary>
        [DataMember(Name = "I", Order = 1)]	
        public Double? i { get; set; }
        
        /// <summary>
        /// The vector's j value
        /// </summary>			
        [DataMember(Name = "J", Order = 2)]	
        public Double? j { get; set; }
        
        /// <summary>
        /// The vector's k value.
        /// </summary>		
        [DataMember(Name = "K", Order = 3)]	
        public Double? k { get; set; }
    }
}
namespace CoreViewData.ResultFile.Header
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;	
    using System.Text;

    /// <summary>
    /// CycleInformation class
    /// </summary>
    [DataContract(Name="CycleInformation", Namespace = "http://schemas.inline.example/inline/")]
    public class CycleInformation
    {
        /// <summary>
        /// splitNumber is an int and defaults to 0, so unlike the string members it is always
        /// written as a number and can never be nil.
        /// </summary>
        public CycleInformation()
        {
            this.serialNumber = null;
            this.programType = null;
            this.splitNumber = 0;
            this.visualSetupName = null;
            this.bundleSetupName = null;
        }
        
        /// <summary>
        /// IsRequired = true makes deserialization throw a SerializationException when the
        /// SerialNumber element is absent. A null value still serializes as a present nil element,
        /// which satisfies the check on read.
        /// </summary>
        [DataMember(Name = "SerialNumber", Order = 1, IsRequired = true)]	
        public String serialNumber { get; set; }

        /// <summary>
        /// IsRequired = false is also the default, so ProgramType, VisualSetupName and
        /// BundleSetupName behave alike on read whether or not the flag is written.
        /// </summary>
        [DataMember(Name = "ProgramType", Order = 2, IsRequired = false)]	
        public String programType { get; set; }
        
        [DataMember(Name = "SplitNumber", Order = 3)]	
        public int splitNumber { get; set; }
        
        [DataMember(Name = "VisualSetupName", Order = 4, IsRequired = false)]
        public String visualSetupName { get; set; }

        [DataMember(Name = "BundleSetupName", Order = 5)]
        public String bundleSetupName { get; set; }
    }


    /// <summary>
    /// This class holds the features measured during 
    /// the measuring cycle in addition to the part name.
    /// </summary>
    [DataContract(Name = "FeatureInformation", Namespace = "http://schemas.inline.example/inline/")]
    public class FeatureInformation
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public FeatureInformation() 
        {
            // features is declared as a list of the base Feature type. Derived features stored
            // here serialize only because ResultFile passes their types as known types.
            this.features = new List<Legacy.CoreView.ResultFile.Feature.Feature>();
            // partName has no DataMember attribute, so it is never written to or read from the
            // XML. After deserialization it is null, because the serializer does not run this
            // constructor.
            this.partName = null;
        }

        /// <summary>
        /// A set of the features measured.
        /// </summary>
        [DataMember(Name = "FeaturesList", Order = 1)]
        public List<Legacy.CoreView.ResultFile.Feature.Feature> features { get; set; }

        /// <summary>
        /// Holds the name of the part measured
        /// </summary>
        public String partName { get; set; }
    }

    [DataContract(Name = "GlobalInformation", Namespace = "http://schemas.inline.example/inline/")]
    public class GlobalInformation
    {
        public GlobalInformation()
        {
            // The three counters are ints defaulting to 0 and always serialize, while the strings
            // start null and serialize as nil until set.
            this.measurementCycleStatus = null;
            this.numberPointMeasured = 0;
            // The property spelled numberPointFaildToMeasured is written as
            // NumberPointFailedToMeasure because the DataMember Name, not the property name, fixes
            // the XML element. Renaming the property keeps files readable as long as Name stays.
            this.numberPointFaildToMeasured = 0;
            this.numberPointRejected = 0;
            this.ctoFullPath = null;
            this.cellInformation = null;
            this.measurementType = null;
        }
        /// <summary>
        /// Status of the measuring cycle
        /// </summary>
        [DataMember(Name = "MeasurementCycleStatus", Order = 1)]	
        public String measurementCycleStatus { get; set; }

        /// <summary>
        /// The total number of points measured
        /// </summary>
        [DataMember(Name = "NumberPointMeasured", Order = 2)]	
        public int numberPointMeasured { get; set; }
        
        /// <summary>
        /// The total number of points faild to measure.
        /// </summary>
        [DataMember(Name = "NumberPointFailedToMeasure", Order = 3)]	
        public int numberPointFaildToMeasured { get; set; }
        
        /// <summary>
        /// The total number of points rejected
        /// </summary>
        [DataMember(Name = "NumberPointRejected", Order = 4)]	
        public int numberPointRejected { get; set; }

        /// <summary>
        /// Path to the CTO file for this cycle.
        /// </summary>
        [DataMember(Name = "CtoFullPath", Order = 5)]	
        public String ctoFullPath { get; set; }

        /// <summary>
        /// Holds name of the cell the measurementcycle was run on.
        /// </summary>		
        [DataMember(Name = "CellInformation", Order = 6)]	
        public String cellInformation { get; set; }

        /// <summary>
        /// MeasurementType is last in order and optional, so a file without that element still
        /// loads and leaves the value null.
        /// </summary>
        [DataMember(Name = "MeasurementType", Order = 7, IsRequired = false)]	
        public String measurementType { get; set; }
    }
    
    [DataContract(Name = "MeasurementInformation", Namespace = "http://schemas.inline.example/inline/")]
    public class MeasurementInformation
    {
        public MeasurementInformation() 
        {
            // All three child sections are created here so a new header serializes each of them. A
            // deserialized instance gets whatever the XML held, possibly null, since
            // DataContractSerializer does not call this constructor.
            projectInformation = new ProjectInformation();
            cycleInformation = new CycleInformation();
            globalInformation = new GlobalInformation();
        }

        /// <summary>
        /// Order fixes the element sequence on write, and on read the serializer expects the same
        /// sequence; an element found out of order is not matched to its member.
        /// </summary>
        [DataMember(Name = "ProjectInformation", Order = 1)]	
        public ProjectInformation projectInformation { get; set; }

        [DataMember(Name = "CycleInformation", Order = 2)]	
        public CycleInformation cycleInformation { get; set; }

        [DataMember(Name = "GlobalInformation", Order = 3)]	
        public GlobalInformation globalInformation { get; set; }
    }
    
    [DataContract(Name = "ProcessingApplication", Namespace = "http://schemas.inline.example/inline/")]
    public class ProcessingApplication
    {
        public ProcessingApplication() 
        {
            // time is a plain string, so no date format is checked or converted on write or read.
            this.appName = null;
            this.time = null;
            
        }

        /// <summary>
        /// The name of the application
        /// </summary>
        [DataMember(Name = "ApplicationName", Order = 1)]	
        public String appName { get; set; }

        /// <summary>
        ///  The time stamp of application time.
        /// </summary>
        [DataMember(Name = "Time", Order = 2)]	
        public String time { get; set; }
    }
    
    [DataContract(Name = "ProjectInformation", Namespace = "http://schemas.inline.example/inline/")]
    public class ProjectInformation
    {
        public ProjectInformation() 
        {
            this.projectName = null;
            this.partName = null;
            this.cadName = null;
            this.cadVersion = null;
        }
        
        [DataMember(Name = "ProjectName", Order = 1)]	
        public String projectName { get; set; }

        /// <summary>
        /// Unlike FeatureInformation.partName, this partName is a data member and is the one that
        /// reaches the XML.
        /// </summary>
        [DataMember(Name = "PartName", Order = 2)]	
        public String partName { get; set; }

        [DataMember(Name = "CadName", Order = 3, IsRequired = false)]	
        public String cadName { get; set; }

        [DataMember(Name = "CadVersion", Order = 4, IsRequired = false)]	
        public String cadVersion { get; set; }
    }

    [DataContract(Name = "ResultHeader", Namespace = "http://schemas.inline.example/inline/")]
    public class ResultHeader
    {
        public ResultHeader() 
        {
            // The list starts empty, which serializes as an empty ProcessingApplications element
            // rather than nil.
            this.processingApplication = new List<ProcessingApplication>();
            measurementInformation = new MeasurementInformation();
        }

        [DataMember(Name = "ProcessingApplications", Order = 1)]	
        public List<ProcessingApplication> processingApplication { get; set; }
        
        [DataMember(Name = "MeasurementInformation", Order = 2)]	
        public MeasurementInformation measurementInformation { get; set; }
    }
}

namespace Legacy.CoreView.ResultFile	
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Serialization;
	using System.Xml;
	using System.Text;
	
	using System.Runtime.Serialization;
    using System.IO;

    /// <summary>
    /// Root contract: the element name ResultFile in the shared namespace must match on read,
    /// because both read methods call ReadObject with verifyObjectName set to true.
    /// </summary>
    [DataContract(Name="ResultFile", Namespace = "http://schemas.inline.example/inline/")]
	public class ResultFile
	{
        [DataMember(Name = "ResultHeader", Order = 1)]
        public CoreViewData.ResultFile.Header.ResultHeader resultHeader { get; set; }
        [DataMember(Name = "FeatureInformation", Order = 2)]
        public CoreViewData.ResultFile.Header.FeatureInformation featureInformation { get; set; }
        [DataMember(Name = "UserAttributes", Order = 3)]
        public UserAttributes userAttributesInformation { get; set; }

		public ResultFile()
		{
			// Every section is created here so callers can fill nested values directly, e.g.
			// resultHeader.measurementInformation.cycleInformation.serialNumber, without null
			// checks.
			this.resultHeader = new CoreViewData.ResultFile.Header.ResultHeader();
			this.featureInformation = new CoreViewData.ResultFile.Header.FeatureInformation();
            this.userAttributesInformation = new UserAttributes();
            this.rules = new List<object>();
		}

        /// <summary>
        /// rules has no DataMember attribute, so it is never serialized. The read methods neither
        /// fill nor clear it, so it keeps whatever this instance already held.
        /// </summary>
        public List<Object> rules { get; set; }

		public override string ToString()
		{
			// ToString returns the full XML from Serialize, so logging or inspecting an instance
			// runs the whole serializer.
			return this.Serialize();
		}

		
		public string Serialize()
		{
			// The XML is built in a StringBuilder. Because a .NET string is UTF-16, XmlWriter
			// declares encoding="utf-16" in the header, and that declaration is rewritten below.
			StringBuilder sb = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(sb))
			{
                // The known-type list names every feature subclass, UserAttributes, Dimension and
                // a list of Dimension. Without an entry, writing a subclass instance held in
                // features fails with a SerializationException. SerializeToDisk repeats the same
                // list, so a new feature type must be added to both.
                DataContractSerializer serializer = new DataContractSerializer(typeof(ResultFile), new List<Type>(new Type[] 
                {
                    typeof(Feature.CircleFeature.CircleFeature), typeof(Feature.CylinderFeature.CylinderFeature), 
                    typeof(Feature.DoublePointFeature.DoublePointFeature), typeof(Feature.KeyHoleFeature.KeyHoleFeature),
                    typeof(Feature.PlaneFeature.PlaneFeature), typeof(Feature.PointFeature.PointFeature),
                    typeof(Feature.RectangularFeature.RectangularFeature), typeof(Feature.SlotFeature.SlotFeature),
                    typeof(Feature.SphereFeature.SphereFeature), typeof(Feature.SymmetryPointFeature.SymmetryPointFeature), typeof(Feature.CircleFeature.RoundHole),
                    typeof(Feature.CircleFeature.FlangedRndHole), typeof(Feature.CircleFeature.HexHole),
                    typeof(Feature.PointFeature.EdgePoint), typeof(Feature.PointFeature.HemLinePoint), typeof(Feature.PointFeature.HemPoint),
                    typeof(Feature.PointFeature.RoundEdgePoint), typeof(Feature.PointFeature.SurfacePoint), typeof(Feature.PointFeature.TrimLinePoint),
                    typeof(Feature.PointFeature.TrimPoint), typeof(Feature.CylinderFeature.Stud), typeof(Feature.CylinderFeature.Cylinder),
                    typeof(Feature.DoublePointFeature.TornadoPoint), typeof(Feature.DoublePointFeature.ComboPoint),
                    typeof(Feature.SlotFeature.Slot), typeof(Feature.SlotFeature.FlangedSlot),typeof(Feature.SymmetryPointFeature.SymmetryPoint),
                    typeof(Feature.SphereFeature.Sphere), typeof(Feature.RectangularFeature.Rectangular),
                    typeof(Feature.PlaneFeature.Plane), typeof(Feature.KeyHoleFeature.KeyHole),
                    typeof(UserAttributes), typeof(Feature.Dimension), typeof(List<Feature.Dimension>)
                }));
				// Flush pushes all pending output into sb before the writer is closed and then
				// disposed by the using block.
				serializer.WriteObject(writer, this);
				writer.Flush();
                writer.Close();
			}
            {
                string str = sb.ToString();
                // Only the declaration text changes and the characters stay a .NET string. The
                // caller must encode the result as UTF-8 when storing it for the declaration to
                // match, as DeSerialize does with Encoding.UTF8.GetBytes.
                str = str.Replace("encoding=\"utf-16\"", "encoding=\"utf-8\"");
                return str;
            }		
		}

		public void DeSerialize(String xmlString)
		{		
			// Encoding the input as UTF-8 bytes matches the utf-8 declaration Serialize writes, so
			// its output can be read back here.
			MemoryStream stream1 = new MemoryStream(System.Text.UTF8Encoding.UTF8.GetBytes(xmlString));
			// Default XmlDictionaryReaderQuotas apply, and input exceeding those limits makes
			// ReadObject throw.
			XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(stream1, new XmlDictionaryReaderQuotas());
			DataContractSerializer serializer = new DataContractSerializer(typeof(ResultFile));		
			ResultFile tmp = ((ResultFile)serializer.ReadObject(reader, true));
			reader.Close();
			// Copying starts only after ReadObject succeeds, so a failed read leaves this instance
			// untouched. A section absent from the XML is copied as null, because the serializer
			// does not run the constructor that would create it.
			this.resultHeader = tmp.resultHeader;
			this.featureInformation = tmp.featureInformation;
            this.userAttributesInformation = tmp.userAttributesInformation;
		}

        public void SerializeToDisk(String filePath)
        {
            // FileMode.Create overwrites an existing file or creates a new one. The serializer
            // writes UTF-8 text straight to the stream, so no encoding rewrite like the one in
            // Serialize is applied.
            FileStream stream = new FileStream(filePath, FileMode.Create);
            // This list must match the one in Serialize so that string and file output accept the
            // same feature types.
            DataContractSerializer serializer = new DataContractSerializer(typeof(ResultFile), new List<Type>(new Type[] 
                {
                    typeof(Feature.CircleFeature.CircleFeature), typeof(Feature.CylinderFeature.CylinderFeature), 
                    typeof(Feature.DoublePointFeature.DoublePointFeature), typeof(Feature.KeyHoleFeature.KeyHoleFeature),
                    typeof(Feature.PlaneFeature.PlaneFeature), typeof(Feature.PointFeature.PointFeature),
                    typeof(Feature.RectangularFeature.RectangularFeature), typeof(Feature.SlotFeature.SlotFeature),
                    typeof(Feature.SphereFeature.SphereFeature), typeof(Feature.SymmetryPointFeature.SymmetryPointFeature), typeof(Feature.CircleFeature.RoundHole),
                    typeof(Feature.CircleFeature.FlangedRndHole), typeof(Feature.CircleFeature.HexHole),
                    typeof(Feature.PointFeature.EdgePoint), typeof(Feature.PointFeature.HemLinePoint), typeof(Feature.PointFeature.HemPoint),
                    typeof(Feature.PointFeature.RoundEdgePoint), typeof(Feature.PointFeature.SurfacePoint), typeof(Feature.PointFeature.TrimLinePoint),
                    typeof(Feature.PointFeature.TrimPoint), typeof(Feature.CylinderFeature.Stud), typeof(Feature.CylinderFeature.Cylinder),
                    typeof(Feature.DoublePointFeature.TornadoPoint), typeof(Feature.DoublePointFeature.ComboPoint),
                    typeof(Feature.SlotFeature.Slot), typeof(Feature.SlotFeature.FlangedSlot),typeof(Feature.SymmetryPointFeature.SymmetryPoint),
                    typeof(Feature.SphereFeature.Sphere), typeof(Feature.RectangularFeature.Rectangular),
                    typeof(Feature.PlaneFeature.Plane), typeof(Feature.KeyHoleFeature.KeyHole),
                    typeof(UserAttributes), typeof(Feature.Dimension), typeof(List<Feature.Dimension>)
                }));
            serializer.WriteObject(stream, this);
            stream.Close();
        }

        public void DeSerializeFromDisk(String filePath)
        {
            
            // FileMode.Open requires the file to exist; otherwise FileNotFoundException is thrown
            // before any reading.
            FileStream stream = new FileStream(filePath, FileMode.Open);
            XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(stream, new XmlDictionaryReaderQuotas());
            DataContractSerializer serializer = new DataContractSerializer(typeof(ResultFile));
            ResultFile tmp = ((ResultFile)serializer.ReadObject(reader, true));
            stream.Close();
            // As in DeSerialize, the three sections are copied only after a successful read, and
            // rules keeps its previous contents.
            this.resultHeader = tmp.resultHeader;
            this.featureInformation = tmp.featureInformation;
            this.userAttributesInformation = tmp.userAttributesInformation;
        }
	}

    [DataContract(Name = "UserAttribute", Namespace = "http://schemas.inline.example/inline/")]

    public class UserAttribute
    {
        public UserAttribute() 
        {
            // key and value start null and serialize as nil elements until set.
            this.key = null;
            this.value = null;
        }

        [DataMember(Name = "Key", Order = 1)]	
        public String key { get; set; }
        
        [DataMember(Name = "Value", Order = 2)]	
        public String value { get; set; }
        
        /// <summary>
        /// attributeType has no DataMember, so only Key and Value reach the XML, and attributeType
        /// is null on every deserialized attribute.
        /// </summary>
        public string attributeType { get; set; }
   }

    [DataContract(Name = "UserAttributes", Namespace = "http://schemas.inline.example/inline/")]
    public class UserAttributes
    {
        public UserAttributes()
        {
            // All three lists start empty. Being optional, any of them may be missing from a file,
            // in which case the deserialized property is null rather than an empty list.
            this.userAttributesGeneral = new List<UserAttribute>();
            this.userAttributesPart = new List<UserAttribute>();
            this.userAttributesOutput = new List<UserAttribute>();
        }

        [DataMember(Name = "UserAttributesGeneral", Order = 1, IsRequired = false)]
        public List<UserAttribute> userAttributesGeneral { get; set; }
        [DataMember(Name = "UserAttributesPart", Order = 2, IsRequired = false)]
        public List<UserAttribute> userAttributesPart { get; set; }
        [DataMember(Name = "UserAttributesOutput", Order = 3, IsRequired = false)]
        public List<UserAttribute> userAttributesOutput { get; set; }

    }
}
namespace Statistics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// MeasuredData is a value type, so data[i] returns a copy. To change a point's deviation or
    /// status, build a new value and assign it back to the list slot.
    /// </summary>
    public struct MeasuredData
    {
        public double deviation
        {
            get;
            set;
        }

        /// <summary>
        /// processDataStatisticsAPI compares status against the exact strings "Ok" and "Trending",
        /// ordinal and case-sensitive.
        /// </summary>
        public string status
        {
            get;
            set;
        }
    }

    public class Data
    {
        public Data()
        {
            // With these defaults the data list is empty, and getStatistics then returns NaN for
            // cp, cpk and pist because fewer than three triples exist.
            this.partName = string.Empty;
            this.featureName = string.Empty;
            this.dimensionName = string.Empty;
            this.variableName = string.Empty;
            this.nominal = 0;
            this.upperTolerance = 0;
            this.lowerTolerance = 0;
            this.data = new List<MeasuredData>();
            this.upperToleranceFound = false;
            this.lowerToleranceFound = false;
        }

        public string partName
        {
            get;
            set;
        }

        public string featureName
        {
            get;
            set;
        }

        public string dimensionName
        {
            get;
            set;
        }

        public string variableName
        {
            get;
            set;
        }

        public double nominal
        {
            get;
            set;
        }

        public double upperTolerance
        {
            get;
            set;
        }

        public double lowerTolerance
        {
            get;
            set;
        }

        /// <summary>
        /// The subgroup pass groups consecutive triples by index, so the grouping follows list
        /// order.
        /// </summary>
        public List<MeasuredData> data
        {
            get;
            set;
        }

        public bool upperToleranceFound
        {
            get;
            set;
        }

        public bool lowerToleranceFound
        {
            get;
            set;
        }
    }

    /// <summary>
    /// getStatistics forwards to processDataStatisticsAPI, which keeps no state, so calls on
    /// different Data objects are independent.
    /// </summary>
    public class API
    {
        private static ReportEngineStatistics processDataStatisticsAPI(Data val)
        {
            ReportEngineStatistics ret = new ReportEngineStatistics();

            double avg = 0;
            double sigma = 0;

            List<double> subgroups = new List<double>();

            // Points are split into whole triples, and leftovers are dropped from the subgroup
            // pass. Fewer than 3 triples (under 9 points) returns NaN for all three results; e.g.
            // 8 points gives 8 / 3 = 2 and stops here.
            int nbrOfSubgroup = val.data.Count() / 3;
            
            if ( nbrOfSubgroup < 3)
            {
                ret.cp = double.NaN;
                ret.cpk = double.NaN;
                ret.pist = double.NaN;
                return ret;
            }

            // Each triple at i, i+1 and i+2 adds its range to subgroups and its three deviations
            // to avg; e.g. 10 points run i = 0, 3, 6 and skip the tenth.
            for (int i = 0; i < (nbrOfSubgroup * 3); i += 3)
            {
                List<double> subgroupData = new List<double>{
                                        val.data[i  ].deviation,
                                        val.data[i+1].deviation,
                                        val.data[i+2].deviation, };

                subgroups.Add(
                    subgroupData.Max() - subgroupData.Min());

                avg += val.data[i  ].deviation;
                avg += val.data[i+1].deviation;
                avg += val.data[i+2].deviation;
            }
            // avg is the mean of the first nbrOfSubgroup * 3 points only, and it is the mean
            // passed to ComputeCPK.
            avg /= nbrOfSubgroup * 3;
            
            int nCount = val.data.Count();

            List<double> devs = new List<double>();
            for (int i = 0; i < nCount; i++)
            {
                devs.Add(val.data[i].deviation);
            }

            // Unlike avg, avgInd averages every point, including one left out of the triples; with
            // 10 points all ten count here but only nine count in avg.
            double avgInd = devs.Sum() / nCount;

            List<double> vals = new List<double>();
            foreach (MeasuredData r in val.data)
            {
                double diff = r.deviation - avgInd;
                vals.Add(diff * diff);
            }

            if (nCount == 1)
            {
                nCount = 2;
            }

            // Dividing by nCount - 1 gives the sample variance. Example: deviations 1 to 9 give
            // avgInd = 5 and squared differences 16, 9, 4, 1, 0, 1, 4, 9, 16 summing to 60, so
            // variance is 60 / 8 = 7.5 and sigma ≈ 2.739.
            double avgVals = vals.Sum() / (nCount - 1);
                        
            sigma = Math.Sqrt(avgVals);

            // ComputeCP receives the tolerances and sigma. ComputeCPK additionally receives the
            // nominal and avg, the triple-window mean, not avgInd.
            ret.cp = Net.DalbeTor.SOLLETIX.Datapage.HelperLib.DPApplication.ComputeCP(val.upperTolerance, val.lowerTolerance, sigma);
            ret.cpk = Net.DalbeTor.SOLLETIX.Datapage.HelperLib.DPApplication.ComputeCPK(val.upperTolerance, val.lowerTolerance, sigma, val.nominal, avg);

            // nOkPoints counts points whose status is neither "Ok" nor "Trending", and a null
            // status counts as neither.
            int nOkPoints = 0;
            for (int i = 0; i < val.data.Count(); i++)
            {
                MeasuredData dt = val.data[i];
                if (dt.status != "Ok")
                {
                    if (val.data[i].status != "Trending")
                    {
                        nOkPoints++;
                    }
                }
            }

            // pist is the share of points with status "Ok" or "Trending". Example: 10 points with
            // 7 Ok, 1 Trending and 2 of any other status give nOkPoints = 2 and pist = (10 - 2) /
            // 10 = 0.8. Multiplying by 1.0 forces floating-point division.
            ret.pist = (1.0 * (val.data.Count() - nOkPoints)) / val.data.Count();

            return ret;
        }

        /// <summary>
        /// cp, cpk and pist are all NaN in the returned object when data holds fewer than 9 points.
        /// </summary>
        public static ReportEngineStatistics getStatistics(Data val)
        {
            return processDataStatisticsAPI(val);
        }
    }
}
namespace Legacy.CoreView
{
    using System;

    public class StatisticsInfo
    {
        public StatisticsInfo() 
        {
            this.numberOfRuns = 0;
            this.partId = null;
            this.featureName = null;
            this.dimensionId = null;
        }

        public int numberOfRuns { get; set; }
        public String partId { get; set; }
        public String featureName { get; set; }
        public String dimensionId { get; set; }
    }

    public class TopStatistic
    {
        public TopStatistic() 
        {
            this.name = null;
            // cycleStats starts null, so readers must check it before use.
            this.cycleStats = null;
        }

        public String name { get; set; }
        public CycleStatistics cycleStats { get; set; }
    }


    public class StatisticsResults
    {
        public StatisticsResults()
        {
            // Decimal holds the deviation totals and average. Nothing here keeps averageDeviation
            // equal to totalDeviations / totalNumberDeviations, so the three values are set
            // independently.
            this.averageDeviation = new Decimal(0);
            this.totalNumberDeviations = 0;
            this.totalDeviations = new Decimal(0);
        }

        /// <summary>
        /// XmlElement names apply to XmlSerializer output and have no effect on
        /// DataContractSerializer.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TotalNbrDeviations")]
        public int totalNumberDeviations { get; set; }

        [System.Xml.Serialization.XmlElement("TotalDeviations")]
        public Decimal totalDeviations { get; set; }

        [System.Xml.Serialization.XmlElement("AverageDeviation")]
        public Decimal averageDeviation { get; set; }
    }

    public class  CycleMetrics
    {
        public CycleMetrics() 
        {
            // These three counts parallel GlobalInformation's counters but are separate int
            // properties with no link to that class.
            this.numberPointsMeasured = 0;
            this.numberPointsFailedToMeasure = 0;
            this.numberPointsRejected = 0;
        }

        public int numberPointsMeasured { get; set; }
        public int numberPointsFailedToMeasure { get; set; }
        public int numberPointsRejected { get; set; }
    }

    public class StatusInformation
    {
        public StatusInformation() 
        {
            this.errorStatus = 0;
            this.errorCode = null;
            this.detailedErrorInformation = null;
        }

        /// <summary>
        /// XmlSerializer writes public fields as well as properties, so these XmlElement names
        /// shape the serialized output. errorStatus starts at 0 while both strings start null.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DetailedErrorInformation")]
        public String detailedErrorInformation;
        [System.Xml.Serialization.XmlElement("ErrorCode")]
        public String errorCode;
        [System.Xml.Serialization.XmlElement("ErrorStatus")]
        public int errorStatus;
    }

    /// <summary>
    /// No constructor is declared, so ints default to 0, strings to null, and the enum members to
    /// their value 0.
    /// </summary>
    public class StatisticsSearchObject
    {
        public String cellName { get; set; }
        public String partName { get; set; }
        public StatisticsMode mode { get; set; }
        public StatisticFocus statisticFocus { get; set; }
        public int numberOfCycles{ get; set; }
        public int numberOfStatistics { get; set; }
        public string featureName { get; set; }
        public string bundleSetup { get; set; }
    }

    /// <summary>
    /// Without a constructor, CP, CPK and PIST start at 0, not NaN like an undersized getStatistics
    /// result.
    /// </summary>
    public class RankedStatistic
    {
        public StatisticFocus Focus { get; set; }
        public string DimensionName { get; set; }
        public string FeatureName { get; set; }
        public int CyclesFound { get; set; }
        public double CP { get; set; }
        public double CPK { get; set; }
        public double PIST { get; set; }
    }

    /// <summary>
    /// With no Name or Namespace given, the contract uses the class and property names and a
    /// namespace derived from the CLR namespace, not the shared namespace of the result-file types.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TrendRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string featureName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dimensionName { get; set; }
    }

    /// <summary>
    /// Same default naming as TrendRequest, and because no Order is set, members are written
    /// alphabetically: bundleSetupName, partName, projectName.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SetupBundle
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string projectName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string partName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bundleSetupName { get; set; }
    }
}
