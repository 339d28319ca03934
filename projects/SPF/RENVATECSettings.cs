/*
 * Reads client settings from an XML file. It prefers a per-user copy in the application data
 * folder, which is copied on first run from the file next to the executing assembly.
 * RENVATECSettingsDOM loads the document on first use and falls back to built-in default XML when
 * the chosen file does not exist. Each typed property reads its key once, substitutes a fixed
 * default when the value is empty, and caches the result. SetRENVATECSettingsKey edits only the
 * in-memory document, SaveRENVATECSettings writes it back to the chosen file, and
 * GetSettingsForKey supplies CAD loader values with per-key defaults.
 */
using System;
using SPF.Client.Administration;
using SPF.Client.Schema.Model;
using System.Xml;
using System.IO;

/* This class serializes RENVATEC settings from/to xml.
 * */

public class RENVATECSettings
{
    private const string CONSTSettingsFolder = "RENVATECConnect";
    private const string CONSTSettingsFile = "SPFMMSSettings.xml";
    /// <summary>
    /// Path of the file that is read and saved, chosen by the constructor.
    /// </summary>
    private string mstrSettingsFileLocal = string.Empty;
    private XmlDocument mdomRENVATECSettings = null;
    /// <summary>
    /// Cached property values. Empty means not read yet, so an empty result from the file is
    /// retried on the next read.
    /// </summary>
    private string _Theme = string.Empty;
    private string _RespondTimeout = string.Empty;
    private string _HttpSubmitTimeout = string.Empty;
    private string _FileServiceTimeout = string.Empty;
    private string _DebugFlag = string.Empty;
    private string _DebugOutputFolder = string.Empty;
    private string _FileSiteName = string.Empty;
    private string _PartFolder = string.Empty;

    public RENVATECSettings()
	{
        //new logic of setting folders
        string strSettingsFile = Path.Combine(Path.GetDirectoryName(
            System.Reflection.Assembly.GetExecutingAssembly().Location), CONSTSettingsFile);

        // The per-user folder sits under the roaming application data folder of the current user.
        string strLocalSPFMMSFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                CONSTSettingsFolder);
        // If neither the local file nor the assembly-side file exists, this path stays at the
        // local location and RENVATECSettingsDOM uses the built-in default XML.
        mstrSettingsFileLocal = Path.Combine(strLocalSPFMMSFolder, CONSTSettingsFile);
        // The copy runs only when no local file exists, so an existing per-user file is never
        // replaced by the one shipped with the assembly.
        if (!File.Exists(mstrSettingsFileLocal) && File.Exists(strSettingsFile))
        {
            if (!Directory.Exists(strLocalSPFMMSFolder))
                Directory.CreateDirectory(strLocalSPFMMSFolder);
            //first time logic
            File.Copy(strSettingsFile, mstrSettingsFileLocal);
        }

        //init settings from file
        if (!File.Exists(mstrSettingsFileLocal) && File.Exists(strSettingsFile))
            mstrSettingsFileLocal = strSettingsFile;

    }

    /*
     * properties.
     * */
    public string Theme
    {
        get
        {
            // Once cached, the value no longer follows later edits made with
            // SetRENVATECSettingsKey. The setter changes only this cached value, not the document.
            if (string.IsNullOrEmpty(_Theme))
            {
                if (RENVATECSettingsDOM != null)
                    _Theme = GetRENVATECSettingsKey(".//Settings/Theme");
            }
            if (string.IsNullOrEmpty(_Theme))
                _Theme = "Dark";
            return _Theme;
        }
        set { _Theme = value; }
    }
    public string RespondTimeout
    {
        get
        {
            if (string.IsNullOrEmpty(_RespondTimeout))
            {
                if (RENVATECSettingsDOM != null)
                    _RespondTimeout = GetRENVATECSettingsKey(".//Settings/RespondTimeout");                
            }
            if (string.IsNullOrEmpty(_RespondTimeout))
                _RespondTimeout = "6000";
            return _RespondTimeout;
        }
        set { _RespondTimeout = value; }
    }
    public string HttpSubmitTimeout
    {
        get
        {
            if (string.IsNullOrEmpty(_HttpSubmitTimeout))
            {
                if (RENVATECSettingsDOM != null)
                    _HttpSubmitTimeout = GetRENVATECSettingsKey(".//Settings/HttpSubmitTimeout");
            }
            if (string.IsNullOrEmpty(_HttpSubmitTimeout))
                _HttpSubmitTimeout = "6000";
            return _HttpSubmitTimeout;
        }
        set { _HttpSubmitTimeout = value; }
    }
    public string FileServiceTimeout
    {
        get
        {
            if (string.IsNullOrEmpty(_FileServiceTimeout))
            {
                if (RENVATECSettingsDOM != null)
                    _FileServiceTimeout = GetRENVATECSettingsKey(".//Settings/FileServiceTimeout");
            }
            if (string.IsNullOrEmpty(_FileServiceTimeout))
                _FileServiceTimeout = "1800";
            return _FileServiceTimeout;
        }
        set { _FileServiceTimeout = value; }
    }
    public string DebugFlag
    {
        get
        {
            if (string.IsNullOrEmpty(_DebugFlag))
            {
                if (RENVATECSettingsDOM != null)
                    _DebugFlag = GetRENVATECSettingsKey(".//Settings/DebugFlag");
            }
            if (string.IsNullOrEmpty(_DebugFlag))
                _DebugFlag = "False";
            return _DebugFlag;
        }
        set { _DebugFlag = value; }
    }
    public string DebugOutputFolder
    {
        get
        {
            if (string.IsNullOrEmpty(_DebugOutputFolder))
            {
                if (RENVATECSettingsDOM != null)
                    _DebugOutputFolder = GetRENVATECSettingsKey(".//Settings/DebugOutputFolder");
            }
            if (string.IsNullOrEmpty(_DebugOutputFolder))
                _DebugOutputFolder = "c:\\temp";
            return _DebugOutputFolder;
        }
        set { _DebugOutputFolder = value; }
    }
    public string FileSiteName
    {
        get
        {
            if (string.IsNullOrEmpty(_FileSiteName))
            {
                if (RENVATECSettingsDOM != null)
                    _FileSiteName = GetRENVATECSettingsKey(".//Settings/FileSiteName");
            }
            // There is no fixed default here, so a missing key yields an empty string, which is
            // looked up again on each read.
            return _FileSiteName;
        }
        set
        {
            _FileSiteName = value;
        }
    }
    public string PartFolder
    {
        get
        {
            if (string.IsNullOrEmpty(_PartFolder))
            {
                if (RENVATECSettingsDOM != null)
                    _PartFolder = GetRENVATECSettingsKey(".//Settings/PartFolder");
            }
            if (string.IsNullOrEmpty(_PartFolder))
                _PartFolder = "c:\\temp";
            return _PartFolder;
        }
        set { _PartFolder = value; }
    }
    /// <summary>
    /// Builds the fallback document from the current property values, so values assigned through
    /// the setters before the document is first loaded are written into it. ServerHost, SiteName,
    /// UserName, UserPassword and CurrentFactory start empty.
    /// </summary>
    private string getDefaultSettingsXml()
    {
        string strSettings = "<Settings>"
            + "<Theme>" + Theme + "</Theme>"
            + "<RespondTimeout>" + RespondTimeout + "</RespondTimeout>"
            + "<HttpSubmitTimeout>" + HttpSubmitTimeout + "</HttpSubmitTimeout>"
            + "<FileServiceTimeout>" + FileServiceTimeout + "</FileServiceTimeout>"
            + "<DebugFlag>" + DebugFlag + "</DebugFlag>"
            + "<DebugOutputFolder>" + DebugOutputFolder + "</DebugOutputFolder>"
            + "<ServerHost></ServerHost>"
            + "<SiteName></SiteName>"
            + "<UserName></UserName>"
            + "<UserPassword></UserPassword>"
            + "<FileSiteName>" + FileSiteName + "</FileSiteName>"
            + "<PartFolder>" + PartFolder + "</PartFolder>"
            + "<CurrentFactory></CurrentFactory>"
            + "<CADLoaderSettings>"
            + "<SPFDocState>e1DocStateISSUED</SPFDocState>"
            + "<RevisionScheme>RS_RevA01</RevisionScheme>"
            + "<SPFRevState>e1CURRENT</SPFRevState>"
            + "<SPFPrimaryClassification>DC_Metrology_Assembly_Documents_1</SPFPrimaryClassification>"
            + "</CADLoaderSettings>"
            + "</Settings>";
        return strSettings;
    }

    public XmlDocument RENVATECSettingsDOM
    {
        get
        {
            // The document is loaded once; later reads return the same instance, including any
            // unsaved edits.
            if (mdomRENVATECSettings == null && File.Exists(mstrSettingsFileLocal))
            {
                try
                {
                    mdomRENVATECSettings = new XmlDocument();
                    // With no resolver, loading does not fetch external resources such as DTDs
                    // referenced by the file.
                    mdomRENVATECSettings.XmlResolver = null;
                    mdomRENVATECSettings.Load(mstrSettingsFileLocal);
                }
                catch (Exception ex)
                {
                    //don't play god.
                    throw ex;
                }
            }
            else if (mdomRENVATECSettings == null)
            {
                //use default settings string
                mdomRENVATECSettings = new XmlDocument();
                // The field already holds an empty document when this runs. The getters inside
                // getDefaultSettingsXml read RENVATECSettingsDOM, find that empty document instead
                // of coming back here, find no keys and use their defaults; Theme, for example,
                // becomes "Dark".
                mdomRENVATECSettings.LoadXml(getDefaultSettingsXml());
            }
            return mdomRENVATECSettings;
        }
    }
    /// <summary>
    /// The caller passes a full XPath expression, such as ".//ServerHost". A missing node gives an
    /// empty string, while an existing but empty node also gives empty.
    /// </summary>
    public string GetRENVATECSettingsKey(string pstrSettingKey)
    {
		string strValue = string.Empty;
		if (RENVATECSettingsDOM != null)
		{
            //Select settings key
            XmlNode objSKeyNode = null;
            objSKeyNode = RENVATECSettingsDOM.SelectSingleNode(pstrSettingKey);
            if (objSKeyNode != null)
			{
                strValue = objSKeyNode.InnerText;
			}
		}
        return strValue;
    }
    // The key's text, or pstrDefault when there is no settings document or no such key.
    private string GetRENVATECSettingsKey(string pstrSettingKey, string pstrDefault)
    {
        XmlNode objSKeyNode = RENVATECSettingsDOM == null ? null : RENVATECSettingsDOM.SelectSingleNode(pstrSettingKey);
        return objSKeyNode == null ? pstrDefault : objSKeyNode.InnerText;
    }
    /// <summary>
    /// A missing key is created as a child of the first Settings element, which must exist in the
    /// document.
    /// </summary>
    public void SetRENVATECSettingsKey(string pstrSettingKey, string pstrKeyValue)
    {
        //Get Key Node
        XmlNode objKeyNode = null;
        if (RENVATECSettingsDOM != null)
        {
            // Unlike GetRENVATECSettingsKey, this takes a bare element name and adds ".//" itself.
            objKeyNode = RENVATECSettingsDOM.SelectSingleNode(".//" + pstrSettingKey);
            //Create Key Node
            if (objKeyNode == null)
            {
                XmlNode objParentNode = RENVATECSettingsDOM.SelectSingleNode(".//Settings");
                objKeyNode = RENVATECSettingsDOM.CreateElement(pstrSettingKey);
                objParentNode.AppendChild(objKeyNode);
            }
            //Set Key Value
            objKeyNode.InnerText = pstrKeyValue;
        }
    }
    /// <summary>
    /// Changes made by SetRENVATECSettingsKey stay in memory until this is called.
    /// </summary>
    public void SaveRENVATECSettings()
    {
        // Nothing is written when no file exists at the chosen path, so edits to the built-in
        // default document stay in memory only.
        if(RENVATECSettingsDOM != null && File.Exists(mstrSettingsFileLocal))
            RENVATECSettingsDOM.Save(mstrSettingsFileLocal);
    }
    
    /* CAD part loader settings */
    public string GetSettingsForKey(string key)
    {
        // The known CAD loader keys map to paths under CADLoaderSettings, each with its own
        // fallback. Any other key is used directly as an XPath expression and returns empty when
        // nothing matches.
        string strValue = string.Empty;
        switch (key)
        {
            case "SPFDocState":
                // A key present in the file but left empty returns empty, not the default; the
                // default survives when the key is missing.
                strValue = GetRENVATECSettingsKey(".//CADLoaderSettings/SPFDocState", "e1DocStateISSUED");
                break;
            case "RevisionScheme":
                strValue = GetRENVATECSettingsKey(".//CADLoaderSettings/RevisionScheme", "RS_RevA01");
                break;
            case "OwningGroup":
                strValue = GetRENVATECSettingsKey(".//CADLoaderSettings/OwningGroup", "DAG_ENGINEER");
                break;
            case "SPFRevState":
                strValue = GetRENVATECSettingsKey(".//CADLoaderSettings/SPFRevState", "e1CURRENT");
                break;
            case "SPFClassifiedLevel1":
                strValue = GetRENVATECSettingsKey(".//CADLoaderSettings/SPFClassifiedLevel1", "DC_Document_category_1");
                break;
            case "SPFClassifiedLevel2":
                strValue = GetRENVATECSettingsKey(".//CADLoaderSettings/SPFClassifiedLevel2", "DC_Metrology_Assembly_Documents_1");
                break;
            case "SPFPrimaryClassification":
                strValue = GetRENVATECSettingsKey(".//CADLoaderSettings/SPFPrimaryClassification", "DC_Metrology_Assembly_Documents_1");
                break;
            default:
                strValue = GetRENVATECSettingsKey(key);
                break;
        }
        return strValue;
    }
}
