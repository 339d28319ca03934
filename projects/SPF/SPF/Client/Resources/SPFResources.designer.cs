using System;

namespace SPF.Client.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public class SPFResources {
        
        private const string DEFAULT_RESOURCE = "SPFResources";
        
        private const string HELP_RESOURCE = "SPFHelpMapping";
        
        private const string WEBCLIENT_RESOURCE = "SPFWebResources";
        
        private static System.Collections.Hashtable mobjResourceManagers = new System.Collections.Hashtable();
        
        private static System.Globalization.CultureInfo mobjCultureInfo = System.Globalization.CultureInfo.CurrentCulture;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SPFResources() {
        }
        
        /// <summary>
        ///   The message numbers; a number is looked up as its decimal text.
        /// </summary>
        public enum eResourceKeys {
        }
        
        public static string GetString(int pintKey) {
            return get_GetString(pintKey);
        }
        
        public static string GetString(eResourceKeys peKey) {
            return get_GetString((int)peKey);
        }
        
        public static string get_GetString(int pintKey) {
            string returnValue = default(string);
            try {
                returnValue = SearchForString(pintKey.ToString());
            }
            catch (global::System.Resources.MissingManifestResourceException) {
                returnValue = GetMissingResourceError();
            }
            return returnValue;
        }
        
        public static object get_GetObject(int pintKey) {
            object returnValue = default(object);
            try {
                returnValue = SearchForObject(pintKey.ToString());
            }
            catch (global::System.Resources.MissingManifestResourceException) {
                returnValue = GetMissingResourceError();
            }
            return returnValue;
        }
        
        public static string CurrentCutureCode {
            get {
                return mobjCultureInfo.TwoLetterISOLanguageName;
            }
        }
        
        public static string CurrentCutureName {
            get {
                return mobjCultureInfo.EnglishName;
            }
        }
        
        public static void Create() {
            Create(DEFAULT_RESOURCE, "SPF.Client", 500);
            Create(HELP_RESOURCE, "SPF.Client", 900001);
        }
        
        public static void Create(System.Globalization.CultureInfo pobjCultureInfo) {
            mobjCultureInfo = pobjCultureInfo;
            Create(WEBCLIENT_RESOURCE, "SPFWebPortalSupport", 10000);
        }
        
        public static void Create(string pstrResourceName, string pstrAssemblyName, int pintTestKey) {
            System.Reflection.Assembly objAssembly = null;
            
            string uniqueID = "";
            
            // Rather than clearing the resource manager, it stores each unique resource manager and
            // checks through all of them.
            if ((mobjResourceManagers != null)) {
                string strKey = "";
                strKey = (pstrAssemblyName + ("|" + pstrResourceName));
                if ((mobjResourceManagers[strKey] == null)) {
                    System.Reflection.Assembly[] objAssemblies = AppDomain.CurrentDomain.GetAssemblies();
                    foreach (System.Reflection.Assembly objAsm in objAssemblies) {
                        if (objAsm.FullName.Contains(pstrAssemblyName)) {
                            int intEndLocation = objAsm.FullName.IndexOf(",");
                            string strFullName = objAsm.FullName.Substring(0, intEndLocation);
                            if ((string.Compare(strFullName, pstrAssemblyName, false) == 0)) {
                                objAssembly = objAsm;
                                break;
                            }
                        }
                    }
                    System.Resources.ResourceManager objResourceManager = new System.Resources.ResourceManager(pstrResourceName, objAssembly);
                    // Lock to avoid synchronisation problems with multi-user/multi-threaded apps.
                    lock (mobjResourceManagers) {
                        if (!(mobjResourceManagers.ContainsKey(strKey))) {
                            mobjResourceManagers.Add(strKey, objResourceManager);
                            try {
                                object anObject = objResourceManager.GetString(pintTestKey.ToString(), mobjCultureInfo);
                            }
                            catch (global::System.Resources.MissingManifestResourceException pobjError) {
                                mobjResourceManagers.Remove(strKey);
                                mobjCultureInfo = new System.Globalization.CultureInfo("en");
                                string[] strManifestResourceNames = objAssembly.GetManifestResourceNames();
                                foreach (string strName in strManifestResourceNames) {
                                    uniqueID = Convert.ToString(strName);
                                    if (uniqueID.EndsWith((pstrResourceName + ".resources"))) {
                                        int intFileName = uniqueID.LastIndexOf(".resources");
                                        uniqueID = uniqueID.Substring(0, intFileName);
                                        break;
                                    }
                                    uniqueID = "";
                                }
                                if ((uniqueID.Length != 0)) {
                                    objResourceManager = new System.Resources.ResourceManager(uniqueID, objAssembly);
                                    mobjResourceManagers.Add(strKey, objResourceManager);
                                    object anObject = get_GetString(pintTestKey);
                                }
                                else {
                                    throw new SPFException(6000);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        private static string SearchForString(string pstrKey) {
            string anObject = default(string);
            System.Collections.IEnumerator objHashTableKeys = mobjResourceManagers.GetEnumerator();
            
            anObject = null;
            while (objHashTableKeys.MoveNext()) {
                System.Collections.DictionaryEntry aDictionaryEntry = ((System.Collections.DictionaryEntry)(objHashTableKeys.Current));
                System.Resources.ResourceManager objResourceManager = ((System.Resources.ResourceManager)(aDictionaryEntry.Value));
                
                // First of all, try to get the resource in language requested 
                // as string without going into IL
                // if there's None found, it will return nothing. Then, try again
                // go get it in normal mode
                string tmpString = "";
                try {
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(mobjCultureInfo.TwoLetterISOLanguageName);
                    tmpString = objResourceManager.GetString(pstrKey, ci);
                    anObject = objResourceManager.GetString(pstrKey, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception ex) {
                }
                if (((anObject != null) 
                            && (string.Compare(tmpString, anObject, false) != 0))) {
                    anObject = tmpString;
                }
                else {
                    anObject = objResourceManager.GetString(pstrKey, mobjCultureInfo);
                }
                if (!string.IsNullOrEmpty(anObject)) {
                    break;
                }
            }
            return anObject;
        }
        
        private static object SearchForObject(string pstrKey) {
            object anObject = default(object);
            System.Collections.IEnumerator objHashTableKeys = mobjResourceManagers.GetEnumerator();
            
            anObject = null;
            while (objHashTableKeys.MoveNext()) {
                System.Collections.DictionaryEntry aDictionaryEntry = ((System.Collections.DictionaryEntry)(objHashTableKeys.Current));
                System.Resources.ResourceManager objResourceManager = ((System.Resources.ResourceManager)(aDictionaryEntry.Value));
                anObject = objResourceManager.GetObject(pstrKey, mobjCultureInfo);
                if ((anObject != null)) {
                    break;
                }
            }
            return anObject;
        }
        
        public void Clear() {
            System.Collections.IEnumerator objHashTableKeys = mobjResourceManagers.GetEnumerator();
            
            while (objHashTableKeys.MoveNext()) {
                System.Collections.DictionaryEntry aDictionaryEntry = ((System.Collections.DictionaryEntry)(objHashTableKeys.Current));
                System.Resources.ResourceManager objResourceManager = ((System.Resources.ResourceManager)(aDictionaryEntry.Value));
                objResourceManager.ReleaseAllResources();
            }
        }
        
        private static string GetMissingResourceError() {
            string returnValue = default(string);
            try {
                System.Resources.ResourceManager objResourceManager = new System.Resources.ResourceManager(DEFAULT_RESOURCE, typeof(SPFResources).Assembly);
                returnValue = objResourceManager.GetString(500.ToString(), mobjCultureInfo);
            }
            catch (global::System.Resources.MissingManifestResourceException pobjError) {
                returnValue = "No internal or external resource file can be found";
            }
            return returnValue;
        }

        /// <summary>
        /// Sub to get a string that contains parameters in the cache and replace them
        /// </summary>
        /// <param name="pintKey">The key referencing the string</param>
        /// <param name="pstrParamArray">An array of parameters to be inserted into the string</param>
        /// <returns>A localised string with inserted parameters</returns>
        /// <remarks></remarks>
        public static string GetStringWithParameters(int pintKey, string[] pstrParamArray) {
            string strReturn = get_GetString(pintKey);
            int intCounter = 1;
            int intParamCounter = 0;
            
            if (string.Compare(strReturn, "", false) != 0) {
                if ((pstrParamArray != null)) {
                    while (((strReturn.IndexOf("$") > -1) 
                                && (intCounter <= pstrParamArray.Length))) {
                        string searchForKey = ("$" + intCounter.ToString());
                        if ((strReturn.IndexOf(searchForKey) != -1)) {
                            strReturn = strReturn.Replace(searchForKey, pstrParamArray[intParamCounter]);
                            pstrParamArray[intParamCounter] = "";
                        }
                        intParamCounter = (intParamCounter + 1);
                        intCounter = (intCounter + 1);
                    }
                }
                for (intCounter = 1; ((strReturn.IndexOf("$") > -1) 
                            && (intCounter < 10)); intCounter++) {
                    string searchForKey = ("$" + intCounter.ToString());
                    if ((strReturn.IndexOf(searchForKey) != -1)) {
                        strReturn = strReturn.Replace(searchForKey, "");
                    }
                }
            }
            return strReturn;
        }
        
        public static string RemoveElipses(string pstrString) {
            if ((string.Compare(pstrString, "", false) != 0)) {
                if ((pstrString.EndsWith(get_GetString(7003).Trim()) == true)) {
                    return pstrString.Replace(get_GetString(7003).Trim(), "");
                }
                else {
                    return pstrString;
                }
            }
            else {
                return "";
            }
        }

        public static string GetStringWithColon(int pintkey) {
            string strGoalString = get_GetString(pintkey);
            string strLastChar = get_GetString(7004);
            if ((string.Compare(strGoalString, "", false) != 0)) {
                return (strGoalString.Trim() + strLastChar);
            }
            else {
                return "";
            }
        }
        
        public static string GetStringWithColonMandatory(int pintkey) {
            string strGoalString = get_GetString(pintkey);
            string strLastChar = get_GetString(7004);
            string strPadding = get_GetString(7001);
            if ((string.Compare(strGoalString, "", false) != 0)) {
                return (strGoalString.Trim() + strLastChar
                            + strPadding);
            }
            else {
                return "";
            }
        }
        
        public static string GetStringWithElipses(int pintkey) {
            string strGoalString = get_GetString(pintkey);
            string strLastChar = get_GetString(7003);
            if ((string.Compare(strGoalString, "", false) != 0)) {
                return (strGoalString.Trim() + strLastChar);
            }
            else {
                return "";
            }
        }

        /// <summary>
        /// Gets a string that is XAML safe - and replaces all & characters with _
        /// </summary>
        /// <param name="pintKey">The key referencing the string</param>
        /// <returns>A localised string that is XAML safe</returns>
        public static string get_GetStringForXAML(int pintKey) {
            string strReturn = get_GetString(pintKey);
            if (strReturn.Length > 0)
                strReturn = strReturn.Replace("&", "_");
            return strReturn;
        }
        
        /// <summary>
        /// Gets a string that is XAML safe and has parameters inserted in the cache in
        /// and replace all & characters with _
        /// </summary>
        /// <param name="pintKey">The key referencing the string</param>
        /// <param name="pstrParamArray">An array of parameters to be inserted into the string</param>
        /// <returns>A localised string that is XAML safe</returns>
        public static string GetStringWithParametersForXAML(int pintKey, string[] pstrParamArray) {
            string strReturn = GetStringWithParameters(pintKey, pstrParamArray);
            if (strReturn.Length > 0)
                strReturn = strReturn.Replace("&", "_");
            return strReturn;
        }
    }
}
