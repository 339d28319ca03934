using System;
using System.Linq;
using System.Reflection;
using System.IO;                            // Used for File Size determination and Last Write time. 
using System.Collections.Specialized;       // Used for Associative Hash Storage. 
using System.Text.RegularExpressions;       // Used for Regular Expression handling. 
using System.Runtime.InteropServices;       // Used to retrieve assembly GUID. 
using System.Diagnostics;                   // Used to determined JIT assembly attributes. 
using System.Security;                      // Used to determine CAS assembly attributes. 
using System.Resources;                     // Used toretrieve satellite contract version. 

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class DPAssemblyInfo
    {
        private string _EntryAssemblyName;
        private string _CallingAssemblyName;
        private string _ExecutingAssemblyName;
        private Assembly _EntryAssembly;
        private NameValueCollection _EntryAssemblyAttribCollection;


        private static DPAssemblyInfo _obj;

        static DPAssemblyInfo()
        {
        }

        public static DPAssemblyInfo GetObj()
        {         
            if (_obj == null)
            {
                return new DPAssemblyInfo();
            }
            return _obj;
        }   // End Property 
        

        public DPAssemblyInfo(Assembly ass)
        {
            _EntryAssembly = ass;
            Init();
        }   // End Sub

        private DPAssemblyInfo()
        {

            //  Being that this initialization is happening the currently 
            //  executing assembly is actually going to be this HelperLib
            //  assembly, which isn't what we want.  In our case, we want 
            //  the parent assembly. 
            if (_EntryAssembly == null)
            {
                _EntryAssembly = Assembly.GetEntryAssembly();

            }
            if (_EntryAssembly == null)
            {
                _EntryAssembly = Assembly.GetExecutingAssembly();
            }
            Init();
        }   // End Sub

        private void Init() 
        {
            _ExecutingAssemblyName = Assembly.GetExecutingAssembly().GetName().Name; 
            _CallingAssemblyName= Assembly.GetCallingAssembly().GetName().Name;

            try
            {
                _EntryAssemblyName = Assembly.GetEntryAssembly().GetName().Name;
            }
            catch (Exception er)
            {}
            _EntryAssemblyAttribCollection = AssemblyAttribs(_EntryAssembly);

        }   // End Sub

        /// <summary>
        /// Get the Application Version;
        /// </summary>
        /// <returns></returns>
        public string GetAppVersion()
        {
            // Do something with the version number. 
            string strVer = EntryAssemblyAttrib("version");
            string[] verReleaseMinorMRQA = strVer.Split('.');
            if (verReleaseMinorMRQA.Length < 3)
                return string.Format(" {0} ", strVer);

            return string.Format(" {0} {1} ", verReleaseMinorMRQA[0],
                (verReleaseMinorMRQA[1] == "0") ? " " + DPApplication.GetAppResource("strRelease") : "MR" + verReleaseMinorMRQA[1] + " " + ((verReleaseMinorMRQA[2] == "0") ? DPApplication.GetAppResource("strReleaseCandidate") : "QA"));
        }

        /// <summary>
        /// Returns the value of the given attribute for the entry assembly. 
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public string EntryAssemblyAttrib(string strName)
        {
            if (_EntryAssemblyAttribCollection[strName] == null)
            {
                return  ("<Assembly: Assembly" + strName + "(\"\")>");
            }

            return _EntryAssemblyAttribCollection[strName].ToString();
        }

        // *********************************************************************
        // AssemblyLastWriteTime Method
        // 
        // This function returns the last time the given assembly was modified. 
        // 
        // *********************************************************************

        private DateTime AssemblyLastWriteTime(Assembly a)
        {
            // Check for a valid file location. 
            if ((a.Location == null) || (a.Location == ""))
            {
                return DateTime.MaxValue;
            }   // End If 


            // Attempt to retrieve the last write time for the given assembly. 
            try
            {
                return File.GetLastWriteTime(a.Location);
            }
            catch (Exception)
            {
                return DateTime.MaxValue;
            }   // End Try 

        }   // End Sub



        // *********************************************************************
        // AssemblyBuildDate Method
        // 
        // This function returns the build date of the given assembly. 
        // 
        // *********************************************************************

        private DateTime AssemblyBuildDate(Assembly a, bool ForceFileDate)
        {
            // Get the assembly version. 
            Version ver = a.GetName().Version;
            DateTime dt;

            // Determine whether we should force the use of the file date for the 
            //  build date. 
            if (ForceFileDate)
            {
                dt = AssemblyLastWriteTime(a);
            }
            else
            {
                // Create a date for Jan 1, 2000. 
                dt = DateTime.Parse("01/01/2000");

                // Add the build number (in days) and revision number (in seconds * 2) 
                //  to the January 1, 2000 date to obtain the build date. 
                dt = dt.AddDays(ver.Build).AddSeconds(ver.Revision * 2);

                // Adjust the date for DST. 
                if (System.TimeZone.IsDaylightSavingTime(dt, System.TimeZone.CurrentTimeZone.GetDaylightChanges(dt.Year)) == true)
                    dt = dt.AddHours(1);

                // Make sure the build date is not in the future. If it is, return 
                //  the file last write date. 
                if (dt > DateTime.Now || ver.Build < 730 || ver.Revision == 0)
                    dt = AssemblyLastWriteTime(a);
            }   // End If 

            return dt;
        }   // End Sub


        public DateTime AssemblyBuildDate( bool ForceFileDate)
        {
                // Get the assembly version. 
                Version ver = _EntryAssembly.GetName().Version;
                DateTime dt;

                // Determine whether we should force the use of the file date for the 
                //  build date. 
                if (ForceFileDate)
                {
                    dt = AssemblyLastWriteTime(_EntryAssembly);

                }
                else
                {
                    // Create a date for Jan 1, 2000. 
                    dt = DateTime.Parse("01/01/2000");

                    // Add the build number (in days) and revision number (in seconds * 2) 
                    //  to the January 1, 2000 date to obtain the build date. 
                    dt = dt.AddDays(ver.Build).AddSeconds(ver.Revision * 2);

                    // Adjust the date for DST. 
                    if (System.TimeZone.IsDaylightSavingTime(dt, System.TimeZone.CurrentTimeZone.GetDaylightChanges(dt.Year)) == true)
                        dt = dt.AddHours(1);

                    // Make sure the build date is not in the future. If it is, return 
                    //  the file last write date. 
                    if (dt > DateTime.Now || ver.Build < 730 || ver.Revision == 0)
                        dt = AssemblyLastWriteTime(_EntryAssembly);
                }   // End If 

                return dt;
        }   // End Sub

        // *********************************************************************
        // AssemblyAttribs Method
        // 
        // This function returns hash of the attributed with the given assembly. 
        // 
        // *********************************************************************

        private NameValueCollection AssemblyAttribs(Assembly a)
        {
            string strAttribType;
            string strAttribName;
            string strAttribValue;

            // Create the associative array. 
            NameValueCollection NVC = new NameValueCollection();

            // Create a regular expression that matches on the attribute type 
            //  name. 
            Regex match = new Regex("(\\.Assembly|\\.)(?<Name>[^.]*)Attribute$", RegexOptions.IgnoreCase);

            // Loop through each attribute in the assembly. 
            foreach (object objAttribute in a.GetCustomAttributes(false))
            {
                strAttribType = objAttribute.GetType().ToString();

                // Retrieve the attribute name. 
                strAttribName = match.Match(strAttribType).Groups["Name"].ToString();
   
                // Determine its type and retrieve the attribute value. 
                strAttribValue = "";
                switch (strAttribType)
                {
                    case "System.CLSCompliantAttribute":
                        strAttribValue = ((CLSCompliantAttribute)objAttribute).IsCompliant.ToString();
                        break;
                    case "System.Diagnostics.DebuggableAttribute":
                        strAttribValue = ((DebuggableAttribute)objAttribute).IsJITTrackingEnabled.ToString();
                        break;
                    case "System.Reflection.AssemblyCompanyAttribute":
                        strAttribValue = ((AssemblyCompanyAttribute)objAttribute).Company.ToString();
                        break;
                    case "System.Reflection.AssemblyConfigurationAttribute":
                        strAttribValue = ((AssemblyConfigurationAttribute)objAttribute).Configuration.ToString();
                        break;
                    case "System.Reflection.AssemblyCopyrightAttribute":
                        strAttribValue = ((AssemblyCopyrightAttribute)objAttribute).Copyright.ToString();
                        break;
                    case "System.Reflection.AssemblyDefaultAliasAttribute":
                        strAttribValue = ((AssemblyDefaultAliasAttribute)objAttribute).DefaultAlias.ToString();
                        break;
                    case "System.Reflection.AssemblyDelaySignAttribute":
                        strAttribValue = ((AssemblyDelaySignAttribute)objAttribute).DelaySign.ToString();
                        break;
                    case "System.Reflection.AssemblyDescriptionAttribute":
                        strAttribValue = ((AssemblyDescriptionAttribute)objAttribute).Description.ToString();
                        break;
                    case "System.Reflection.AssemblyInformationalVersionAttribute":
                        strAttribValue = ((AssemblyInformationalVersionAttribute)objAttribute).InformationalVersion.ToString();
                        break;
                    case "System.Reflection.AssemblyKeyFileAttribute":
                        strAttribValue = ((AssemblyKeyFileAttribute)objAttribute).KeyFile.ToString();
                        break;
                    case "System.Reflection.AssemblyProductAttribute":
                        strAttribValue = ((AssemblyProductAttribute)objAttribute).Product.ToString();
                        break;
                    case "System.Reflection.AssemblyTrademarkAttribute":
                        strAttribValue = ((AssemblyTrademarkAttribute)objAttribute).Trademark.ToString();
                        break;
                    case "System.Reflection.AssemblyTitleAttribute":
                        strAttribValue = ((AssemblyTitleAttribute)objAttribute).Title.ToString();
                        break;
                    case "System.Resources.NeutralResourcesLanguageAttribute":
                        strAttribValue = ((NeutralResourcesLanguageAttribute)objAttribute).CultureName.ToString();
                        break;
                    case "System.Resources.SatelliteContractVersionAttribute":
                        strAttribValue = ((SatelliteContractVersionAttribute)objAttribute).Version.ToString();
                        break;
                    case "System.Runtime.InteropServices.ComCompatibleVersionAttribute":
                        var objAttri = (ComCompatibleVersionAttribute)objAttribute;
                        strAttribValue = String.Concat(objAttri.MajorVersion, ".", 
                            objAttri.MinorVersion, ".", objAttri.RevisionNumber, 
                            ".", objAttri.BuildNumber);
                        break;
                    case "System.Runtime.InteropServices.ComVisibleAttribute":
                        strAttribValue = ((ComVisibleAttribute)objAttribute).Value.ToString();
                        break;
                    case "System.Runtime.InteropServices.GuidAttribute":
                        strAttribValue = ((GuidAttribute)objAttribute).Value.ToString();
                        break;
                    case "System.Runtime.InteropServices.TypeLibVersionAttribute":
                        var t = (TypeLibVersionAttribute)objAttribute;
                        strAttribValue = t.MajorVersion + "." + t.MinorVersion;
                        break;
                    case "System.Security.AllowPartiallyTrustedCallersAttribute":
                        strAttribValue = "(Present)";
                        break;
                    default:
                        strAttribValue = strAttribType;
                        break;
                }   // End Select 
                if (NVC[strAttribName] == null)
                {
                    NVC.Add(strAttribName, strAttribValue);
                }
            }   // NextobjAttribute


            // Check to see if the assembly can retrieve the code base. 
            try
            {
                NVC.Add("CodeBase", a.CodeBase.Replace("file:///", ""));
            }
            catch (System.NotSupportedException objException)
            {
                NVC.Add("CodeBase", "(not supported)");
            }   // End Try 
            // Retrieve the build date. 
            DateTime d = AssemblyBuildDate(a, false);

            // If the build date is DateTime.MaxValue, we could not retrieve it. 
            if (d == DateTime.MaxValue)
            {
                NVC.Add("BuildDate", "(unknown)");
            }
            else
            {
                NVC.Add("BuildDate", d.ToString("yyyy-MM-dd hh:mm tt"));
            }   // End If 
            // Get the assembly location. 
            try
            {
                NVC.Add("Location", a.Location);
            }
            catch (System.NotSupportedException objException)
            {
                NVC.Add("Location", "(not supported)");
            }   // End Try 

            // Get the assembly version. 
            try
            {
                if ((a.GetName().Version.Major == 0) && (a.GetName().Version.Minor == 0))
                {
                    NVC.Add("Version", "(unknown)");
                }
                else
                {
                    NVC.Add("Version", a.GetName().Version.ToString());
                }   // End If 
            }
            catch (Exception objException)
            {
                NVC.Add("Version", "(unknown)");
            }   // End Try 
            // Get the full name of the assembly. 
            NVC.Add("FullName", (a.FullName));

            return NVC;
        }   // End Sub

        public override string ToString()
        {
            return EntryAssemblyAttrib("Title") + GetAppVersion();
        }   // End Sub
    }   // End Class 
}   // End Namespace
