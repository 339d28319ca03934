/*
 * Defines an object graph that is read from and written to XML for FTR work, plus two plain count
 * holders. XFTRData is the root. It carries an XFTRConfiguration of string settings, an
 * XFTRAction, an error number and a list of XFTRResponse entries. The XFTRAction holds index items
 * and a search object, and nothing stops both being set. Index items and search criteria share
 * XFTRCoreObject, and XFTRHostDetails appears both in file info and in the search host list. No
 * type checks or links its members: every reference starts null and callers build the graph by
 * setting properties. FTRDataByClassDefByConfig and FTRDataByConfig carry no XML attributes and
 * only hold counts.
 */
namespace SPF.Common.FTR
{

	/// <summary>
	/// Root of the serialized graph. Each public property is marked XmlElement() with no name, so
	/// its element takes the property's own name. Renaming a property therefore changes the XML it
	/// reads and writes.
	/// </summary>
	public class XFTRData
	{
		[System.Xml.Serialization.XmlIgnore]
		private XFTRConfiguration mobjFTRConfig;
		[System.Xml.Serialization.XmlIgnore]
		private XFTRAction mobjFTRAction;
		[System.Xml.Serialization.XmlIgnore]
		private long mlngErrorNumber;
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<XFTRResponse> mobjXFTRResponse;

		/// <summary>
		/// Every part starts empty. An XmlSerializer skips null references when writing, so a fresh
		/// instance writes only the XFTRErrorNumber element, with value 0.
		/// </summary>
		public XFTRData()
		{
			mobjFTRConfig = null;
			mobjFTRAction = null;
			mlngErrorNumber = 0;
			mobjXFTRResponse = null;
		}

		[System.Xml.Serialization.XmlElement()]
		public XFTRConfiguration XFTRConfig
		{
			get
			{
				return mobjFTRConfig;
			}
			set
			{
				mobjFTRConfig = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public XFTRAction XFTRItemsAndAction
		{
			get
			{
				return mobjFTRAction;
			}
			set
			{
				mobjFTRAction = value;
			}
		}

		/// <summary>
		/// A long is a value type, so this element is always written, even when no error was set.
		/// Its zero default gives no sign of whether a value was ever assigned.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public long XFTRErrorNumber
		{
			get
			{
				return mlngErrorNumber;
			}
			set
			{
				mlngErrorNumber = value;
			}
		}

		/// <summary>
		/// Because XmlElement is on a list, items are written as repeated sibling elements with no
		/// wrapper. For example, two responses become two XFTRResponse elements directly under the
		/// root. When reading, those repeated elements are gathered back into this list.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public System.Collections.Generic.List<XFTRResponse> XFTRResponse
		{
			get
			{
				return mobjXFTRResponse;
			}
			set
			{
				mobjXFTRResponse = value;
			}
		}
	}

	/// <summary>
	/// Holds seventeen settings, all kept as plain strings. Nothing is parsed or checked here, so a
	/// flag or a list of servers is stored in whatever text form the caller supplies. Each setting
	/// starts null and is left out of the XML until it is set.
	/// </summary>
	public class XFTRConfiguration
	{
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRLocaleList;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRCharCode;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRANDToken;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRCollectionName;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRIndexingType;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRORToken;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRNOTToken;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRAttrLocale;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRSSDriverName;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRRewindIndexLogFlag;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRDocLocale;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRTermGen;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRRelevanceMethod;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRServiceVirtualDirectory;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRMainServer;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRServers;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFTRStopProperties;
		public XFTRConfiguration()
		{
			mstrFTRLocaleList = null;
			mstrFTRCharCode = null;
			mstrFTRANDToken = null;
			mstrFTRCollectionName = null;
			mstrFTRIndexingType = null;
			mstrFTRORToken = null;
			mstrFTRNOTToken = null;
			mstrFTRAttrLocale = null;
			mstrFTRSSDriverName = null;
			mstrFTRRewindIndexLogFlag = null;
			mstrFTRDocLocale = null;
			mstrFTRTermGen = null;
			mstrFTRRelevanceMethod = null;
			mstrFTRServiceVirtualDirectory = null;
			mstrFTRMainServer = null;
			mstrFTRServers = null;
			mstrFTRStopProperties = null;
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRLocaleList
		{
			get
			{
				return this.mstrFTRLocaleList;
			}
			set
			{
				this.mstrFTRLocaleList = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRCharCode
		{
			get
			{
				return this.mstrFTRCharCode;
			}
			set
			{
				this.mstrFTRCharCode = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRANDToken
		{
			get
			{
				return this.mstrFTRANDToken;
			}
			set
			{
				this.mstrFTRANDToken = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRCollectionName
		{
			get
			{
				return this.mstrFTRCollectionName;
			}
			set
			{
				this.mstrFTRCollectionName = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRIndexingType
		{
			get
			{
				return this.mstrFTRIndexingType;
			}
			set
			{
				this.mstrFTRIndexingType = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRORToken
		{
			get
			{
				return this.mstrFTRORToken;
			}
			set
			{
				this.mstrFTRORToken = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRNOTToken
		{
			get
			{
				return this.mstrFTRNOTToken;
			}
			set
			{
				this.mstrFTRNOTToken = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRAttrLocale
		{
			get
			{
				return this.mstrFTRAttrLocale;
			}
			set
			{
				this.mstrFTRAttrLocale = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRSSDriverName
		{
			get
			{
				return this.mstrFTRSSDriverName;
			}
			set
			{
				this.mstrFTRSSDriverName = value;
			}
		}

		/// <summary>
		/// Kept as a string rather than a bool, so any text round-trips as written. Code that reads
		/// it must do its own interpretation.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public string XFTRRewindIndexLogFlag
		{
			get
			{
				return this.mstrFTRRewindIndexLogFlag;
			}
			set
			{
				this.mstrFTRRewindIndexLogFlag = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRDocLocale
		{
			get
			{
				return this.mstrFTRDocLocale;
			}
			set
			{
				this.mstrFTRDocLocale = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRTermGen
		{
			get
			{
				return this.mstrFTRTermGen;
			}
			set
			{
				this.mstrFTRTermGen = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRRelevanceMethod
		{
			get
			{
				return this.mstrFTRRelevanceMethod;
			}
			set
			{
				this.mstrFTRRelevanceMethod = value;
			}
		}

		/// <summary>
		/// The element is named after this property, XFTRMainServerVirtualDirectory, not after its
		/// backing field. The XML name stays stable even though the field name differs.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public string XFTRMainServerVirtualDirectory
		{
			get
			{
				return this.mstrFTRServiceVirtualDirectory;
			}
			set
			{
				this.mstrFTRServiceVirtualDirectory = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRMainServer
		{
			get
			{
				return this.mstrFTRMainServer;
			}
			set
			{
				this.mstrFTRMainServer = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRServers
		{
			get
			{
				return this.mstrFTRServers;
			}
			set
			{
				this.mstrFTRServers = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRStopProperties
		{
			get
			{
				return this.mstrFTRStopProperties;
			}
			set
			{
				this.mstrFTRStopProperties = value;
			}
		}
	}

	/// <summary>
	/// Groups the action text with the data it works on: a list of index items and a single search
	/// object. The Action string is not compared with anything here, so which part gets used is up
	/// to the caller.
	/// </summary>
	public class XFTRAction
	{
		[System.Xml.Serialization.XmlIgnore]
		private string mstrAction;
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<XFTRIndexObject> mobjFTRIndexItems;
		[System.Xml.Serialization.XmlIgnore]
		private XFTRSearchObject mobjFTRSearch;
		public XFTRAction()
		{
			mstrAction = null;
			mobjFTRIndexItems = null;
			mobjFTRSearch = null;
		}

		[System.Xml.Serialization.XmlElement()]
		public string Action
		{
			get
			{
				return mstrAction;
			}
			set
			{
				mstrAction = value;
			}
		}

		/// <summary>
		/// This list is written flat because of XmlElement. For example, three index objects become
		/// three sibling XFTRIndex elements inside XFTRItemsAndAction, each holding its own key,
		/// core object and file.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public System.Collections.Generic.List<XFTRIndexObject> XFTRIndex
		{
			get
			{
				return mobjFTRIndexItems;
			}
			set
			{
				mobjFTRIndexItems = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public XFTRSearchObject XFTRSearch
		{
			get
			{
				return mobjFTRSearch;
			}
			set
			{
				mobjFTRSearch = value;
			}
		}
	}

	/// <summary>
	/// Describes one search: the criteria, the hosts to search and an integer setting. Only the
	/// criteria and hosts start null.
	/// </summary>
	public class XFTRSearchObject
	{
		[System.Xml.Serialization.XmlIgnore]
		private XFTRCoreObject mobjSearchCriteria;
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<XFTRHostDetails> mobjSearchHosts;
		[System.Xml.Serialization.XmlIgnore]
		private int mintSearchPropertiesAndContent;

		public XFTRSearchObject()
		{
			mobjSearchCriteria = null;
			mobjSearchHosts = null;
			mintSearchPropertiesAndContent = 0;
		}

		[System.Xml.Serialization.XmlElement()]
		public XFTRCoreObject XFTRSearchCriteria
		{
			get
			{
				return mobjSearchCriteria;
			}
			set
			{
				mobjSearchCriteria = value;
			}
		}

		/// <summary>
		/// Each host is written as its own XFTRSearchHostDetails element with no wrapper, the same
		/// flat form as the other XmlElement lists in this graph.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public System.Collections.Generic.List<XFTRHostDetails> XFTRSearchHostDetails
		{
			get
			{
				return mobjSearchHosts;
			}
			set
			{
				mobjSearchHosts = value;
			}
		}

		/// <summary>
		/// An int is always written, so a search built without setting this still sends 0. The code
		/// gives that value no meaning of its own.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public int XFTRSearchPropertiesAndContent
		{
			get
			{
				return mintSearchPropertiesAndContent;
			}
			set
			{
				mintSearchPropertiesAndContent = value;
			}
		}
	}


	/// <summary>
	/// One item to index. It pairs a string key with the shared core object and the file details.
	/// The key is written as XFTRKey, the same element name XFTRResponse uses for its key.
	/// </summary>
	public class XFTRIndexObject
	{
		[System.Xml.Serialization.XmlIgnore]
		private XFTRCoreObject mobjCoreObject;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrKey;
		[System.Xml.Serialization.XmlIgnore]
		private XFTRFileInfo mobjFTRFileInfo;

		public XFTRIndexObject()
		{
			mobjCoreObject = null;
			mstrKey = null;
			mobjFTRFileInfo = null;
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRKey
		{
			get
			{
				return mstrKey;
			}
			set
			{
				mstrKey = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public XFTRCoreObject XFTRIndexCoreObject
		{
			get
			{
				return mobjCoreObject;
			}
			set
			{
				mobjCoreObject = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public XFTRFileInfo XFTRFile
		{
			get
			{
				return mobjFTRFileInfo;
			}
			set
			{
				mobjFTRFileInfo = value;
			}
		}
	}

	/// <summary>
	/// Shared by index items and search criteria. It carries a class definition, a classification,
	/// a file type, a config string and a list of name/value properties. Its XFTRConfig is a single
	/// string, unlike the XFTRConfig element of XFTRData, which holds a whole XFTRConfiguration.
	/// </summary>
	public class XFTRCoreObject
	{
		[System.Xml.Serialization.XmlIgnore]
		private string mstrClassdef;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrClassification;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrConfig;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrSearchFileType;
		[System.Xml.Serialization.XmlIgnore]
		private System.Collections.Generic.List<XFTRProperty> mobjFTRProperties;

		public XFTRCoreObject()
		{
			mstrClassdef = null;
			mstrClassification = null;
			mstrConfig = null;
			mstrSearchFileType = null;
			mobjFTRProperties = null;
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRClassdef
		{
			get
			{
				return mstrClassdef;
			}
			set
			{
				mstrClassdef = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRClassification
		{
			get
			{
				return mstrClassification;
			}
			set
			{
				mstrClassification = value;
			}
		}


		[System.Xml.Serialization.XmlElement()]
		public string XFTRSearchFileType
		{
			get
			{
				return mstrSearchFileType;
			}
			set
			{
				mstrSearchFileType = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRConfig
		{
			get
			{
				return mstrConfig;
			}
			set
			{
				mstrConfig = value;
			}
		}

		/// <summary>
		/// This property has no XmlElement attribute, unlike the other lists. An XmlSerializer
		/// writes it as one wrapper element named XFTRProperties, with one child per item named
		/// after the item type. For example, two properties become XFTRProperties containing two
		/// XFTRProperty elements. Adding XmlElement here would flatten them and change the XML
		/// format.
		/// </summary>
		public System.Collections.Generic.List<XFTRProperty> XFTRProperties
		{
			get
			{
				return mobjFTRProperties;
			}
			set
			{
				mobjFTRProperties = value;
			}
		}
	}

	/// <summary>
	/// A simple name/value pair. Duplicate names are not prevented, because the owning list keeps
	/// every entry in the order it was added.
	/// </summary>
	public class XFTRProperty
	{
		[System.Xml.Serialization.XmlIgnore]
		private string mstrPropertyName;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrPropertyValue;
		public XFTRProperty()
		{
			mstrPropertyName = null;
			mstrPropertyValue = null;
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRPropertyName
		{
			get
			{
				return mstrPropertyName;
			}
			set
			{
				mstrPropertyName = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRPropertyValue
		{
			get
			{
				return mstrPropertyValue;
			}
			set
			{
				mstrPropertyValue = value;
			}
		}
	}

	/// <summary>
	/// Says where a file to be indexed lives and how it is handled: a filter name, a path, a type
	/// and the host it is on. The type is written as XFTRIndexFileType, not by its backing field's
	/// name.
	/// </summary>
	public class XFTRFileInfo
	{
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFilterName;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFilePath;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrFileType;
		[System.Xml.Serialization.XmlIgnore]
		private XFTRHostDetails mobjHostDetails;

		public XFTRFileInfo()
		{
			mstrFilterName = null;
			mstrFilePath = null;
			mstrFileType = null;
			mobjHostDetails = null;
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRFilterName
		{
			get
			{
				return mstrFilterName;
			}
			set
			{
				mstrFilterName = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRFilePath
		{
			get
			{
				return mstrFilePath;
			}
			set
			{
				mstrFilePath = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRIndexFileType
		{
			get
			{
				return mstrFileType;
			}
			set
			{
				mstrFileType = value;
			}
		}

		/// <summary>
		/// This is the same host type used in the search host list, so the same host element shape
		/// appears in both places.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public XFTRHostDetails XFTRHostInfo
		{
			get
			{
				return mobjHostDetails;
			}
			set
			{
				mobjHostDetails = value;
			}
		}
	}

	/// <summary>
	/// A host name plus a bool. The bool is a value type and is always written, so a host whose
	/// flag was never set is written as false.
	/// </summary>
	public class XFTRHostDetails
	{
		[System.Xml.Serialization.XmlIgnore]
		private string mstrHostName;
		[System.Xml.Serialization.XmlIgnore]
		bool mblnIsHostSecured;
		public XFTRHostDetails()
		{
			mstrHostName = null;
			mblnIsHostSecured = false;
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRHostName
		{
			get
			{
				return mstrHostName;
			}
			set
			{
				mstrHostName = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public bool XFTRIsHostSecured
		{
			get
			{
				return mblnIsHostSecured;
			}
			set
			{
				mblnIsHostSecured = value;
			}
		}
	}

	/// <summary>
	/// One response entry. It holds a key, an index response and a search response. Either response
	/// may be null, and a null one is left out of the XML, so a reader must check each before use.
	/// </summary>
	public class XFTRResponse
	{
		[System.Xml.Serialization.XmlIgnore]
		private string mstrKey;
		[System.Xml.Serialization.XmlIgnore]
		private XFTRIndexResponse mobjIndexResponse;
		[System.Xml.Serialization.XmlIgnore]
		private XFTRSearchResponse mobjSearchResponse;
		public XFTRResponse()
		{
			mstrKey = null;
			mobjIndexResponse = null;
			mobjSearchResponse = null;
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRKey
		{
			get
			{
				return mstrKey;
			}
			set
			{
				mstrKey = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public XFTRIndexResponse XFTRIndexedResponse
		{
			get
			{
				return mobjIndexResponse;
			}
			set
			{
				mobjIndexResponse = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public XFTRSearchResponse XFTRSearchedResponse
		{
			get
			{
				return mobjSearchResponse;
			}
			set
			{
				mobjSearchResponse = value;
			}
		}
	}

	/// <summary>
	/// Both the status and the error message are free-form strings that start null. A reply can
	/// carry a status with no message, and nothing here ties the two together.
	/// </summary>
	public class XFTRIndexResponse
	{
		[System.Xml.Serialization.XmlIgnore]
		private string mstrIndexingStatus;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrErrorMessage;
		public XFTRIndexResponse()
		{
			mstrIndexingStatus = null;
			mstrErrorMessage = null;
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRIndexingStatus
		{
			get
			{
				return mstrIndexingStatus;
			}
			set
			{
				mstrIndexingStatus = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRErrorMessage
		{
			get
			{
				return mstrErrorMessage;
			}
			set
			{
				mstrErrorMessage = value;
			}
		}
	}

	/// <summary>
	/// Unlike the other string members in this graph, the configuration starts as an empty string
	/// rather than null.
	/// </summary>
	public class XFTRSearchResponse
	{
		[System.Xml.Serialization.XmlIgnore]
		private bool mblnIsOldCollection;
		[System.Xml.Serialization.XmlIgnore]
		private string mstrConfiguration;


		/// <summary>
		/// Because of the empty-string default, a fresh search response writes an empty
		/// XFTRObjectConfig element instead of leaving it out. Readers of a fresh instance get ""
		/// and not null. The bool is also always written.
		/// </summary>
		public XFTRSearchResponse()
		{
			mblnIsOldCollection = false;
			mstrConfiguration = string.Empty;
		}

		[System.Xml.Serialization.XmlElement()]
		public bool XFTRIsOldCollection
		{
			get
			{
				return mblnIsOldCollection;
			}
			set
			{
				mblnIsOldCollection = value;
			}
		}

		[System.Xml.Serialization.XmlElement()]
		public string XFTRObjectConfig
		{
			get
			{
				return mstrConfiguration;
			}
			set
			{
				mstrConfiguration = value;
			}
		}
	}

	/// <summary>
	/// Holds counts for one class definition together with a dictionary of per-configuration counts
	/// keyed by string. It has no XML attributes and no parameterless constructor. The identity
	/// fields and the dictionary can only be set through the constructor.
	/// </summary>
	public class FTRDataByClassDefByConfig
	{
		private string mstrClassDefUID;
		private string mstrClassDefDesc;
		private System.Collections.Generic.Dictionary<string, FTRDataByConfig> mcolFTRDataByConfig;

		/// <summary>
		/// These totals default to 0 and are never computed from the dictionary here. A caller must
		/// set them, and they can disagree with the sum of the per-configuration entries.
		/// </summary>
		private int mintAllCount;
		private int mintYetToIndexCount;
		private int mintFailedCount;
		private int mintIndexedCount;

		/// <summary>
		/// The dictionary is stored by reference, not copied. Later changes the caller makes to it
		/// show through FTRDataByConfigCol, and a null argument stays null.
		/// </summary>
		public FTRDataByClassDefByConfig(string pstrClassDefUID, string pstrClassDefDesc, System.Collections.Generic.Dictionary<string, FTRDataByConfig> pcolFTRDataByConfig)
		{
			mstrClassDefUID = pstrClassDefUID;
			mstrClassDefDesc = pstrClassDefDesc;
			mcolFTRDataByConfig = pcolFTRDataByConfig;
		}

		public string ClassDefUID
		{
			get
			{
				return mstrClassDefUID;
			}
		}

		public string ClassDefDesc
		{
			get
			{
				return mstrClassDefDesc;
			}
		}

		public System.Collections.Generic.Dictionary<string, FTRDataByConfig> FTRDataByConfigCol
		{
			get
			{
				return mcolFTRDataByConfig;
			}
		}

		public int YetToIndexCount
		{
			get
			{
				return mintYetToIndexCount;
			}
			set
			{
				mintYetToIndexCount = value;
			}
		}
		public int AllCount
		{
			get
			{
				return mintAllCount;
			}
			set
			{
				mintAllCount = value;
			}
		}
		public int FailedCount
		{
			get
			{
				return mintFailedCount;
			}
			set
			{
				mintFailedCount = value;
			}
		}
		public int IndexedCount
		{
			get
			{
				return mintIndexedCount;
			}
			set
			{
				mintIndexedCount = value;
			}
		}
	}

	/// <summary>
	/// Per-configuration counts that mirror the four totals on FTRDataByClassDefByConfig. All four
	/// start at 0, and nothing checks that they add up, for example that AllCount equals the sum of
	/// the other three.
	/// </summary>
	public class FTRDataByConfig
	{
		private int mintYetToIndexCount;
		private int mintAllCount;
		private int mintFailedCount;
		private int mintIndexedCount;

		public int YetToIndexCount
		{
			get
			{
				return mintYetToIndexCount;
			}
			set
			{
				mintYetToIndexCount = value;
			}
		}
		public int AllCount
		{
			get
			{
				return mintAllCount;
			}
			set
			{
				mintAllCount = value;
			}
		}
		public int FailedCount
		{
			get
			{
				return mintFailedCount;
			}
			set
			{
				mintFailedCount = value;
			}
		}
		public int IndexedCount
		{
			get
			{
				return mintIndexedCount;
			}
			set
			{
				mintIndexedCount = value;
			}
		}
	}
}
