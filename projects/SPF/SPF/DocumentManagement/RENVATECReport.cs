/*
 * Reads report fields from a stored file name and downloads the report's file. The constructor
 * resolves the file name once and splits it on "--", and each field property reads a fixed
 * position in the result. For a report object, the name and file come from its report-file
 * property or from the first file composed into it. For a file object, they come from the file
 * itself.
 */
using System;


namespace SPF.DocumentManagement
{
    /// <summary>
    /// Wraps an RENVATECReport or RENVATECFile object. Report fields come from its file name, whose parts are
    /// separated by double hyphens in a fixed order: user, machine, routine, negative, in and
    /// positive tolerance counts, serial number and date.
    /// </summary>
    public class RENVATECReport
    {
        private string _strReportFileName = string.Empty;
        private SPF.Client.Schema.Interface.IObject _report = null;

        /// <summary>
        /// Positions 0 to 7 feed the field properties. For example, "a--b--c" gives three parts, so
        /// RoutineName is "c" and NegativeTolCount throws IndexOutOfRangeException.
        /// </summary>
        private string[] _fileNameValues;

        public RENVATECReport(SPF.Client.Schema.Interface.IObject report)
        {
            _report = report;
            _strReportFileName = getReportFileName();

            string[] split = new string[] { "--" };
            // StringSplitOptions.None keeps empty parts, so "a----b" yields three entries with an
            // empty middle one and the later positions stay aligned.
            _fileNameValues = _strReportFileName.Split(split, StringSplitOptions.None);


        }
        public SPF.Client.Schema.Interface.IObject ReportObject
        {
            get { return _report; }
        }

        public string ReportFileName
        {
            get { return _strReportFileName; }
        }

        public string UserName
        {
            get { return _fileNameValues[0]; }
        }
        
        public string MachineName
        {
            get { return _fileNameValues[1]; }
        }

        public string RoutineName
        {
            get { return _fileNameValues[2]; }
        }

        public string NegativeTolCount
        {
            get { return _fileNameValues[3]; }
        }

        public string InTolCount
        {
            get { return _fileNameValues[4]; }
        }

        public string PositiveTolCount
        {
            get { return _fileNameValues[5]; }
        }

        public string SerialNo
        {
            get { return _fileNameValues[6]; }
        }

        public string ReportDate
        {
            get { return _fileNameValues[7]; }
        }

        /// <summary>
        /// For a report, the report-file property is tried first, then the local name of the first
        /// file composed into it. For a file, its own local name is used. Any other class returns
        /// the initial value.
        /// </summary>
        private string getReportFileName()
        {
            string fileName = string.Empty;

            if (_report.ClassDefinitionUID == "RENVATECReport")
            {
                if(_report.Interfaces["IMMSReport"].Properties["RENVATECReportReportFile"] != null)
                {
                    fileName = _report.Interfaces["IMMSReport"].Properties["RENVATECReportReportFile"].ToDisplayString();
                    
                }

                if (string.IsNullOrEmpty(fileName))
                {
                    // The report is end 2 and the file end 1 of SPFFileComposition, the same
                    // direction the document manager uses for versions.
                    SPF.Client.Schema.Collection.IObjectDictionary objectDictionary = _report.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s();
                    if (objectDictionary.Count > 0)
                    {
                        SPF.Client.Schema.Interface.IObject objectt = objectDictionary[0];
                        fileName = objectt.Interfaces["ISPFFile"].Properties["SPFLocalFileName"].ToDisplayString();
                    }
                }
            }
            else if (_report.ClassDefinitionUID == "RENVATECFile")
            {
                fileName = _report.Interfaces["ISPFFile"].Properties["SPFLocalFileName"].ToDisplayString();

            }
            return fileName;
        }

        /// <summary>
        /// Finds the file the same way getReportFileName does and returns the path that Download
        /// gives back. The result is the initial empty value when no file is found or the class is
        /// neither expected one.
        /// </summary>
        public string Save(string saveToFolder)
        {
            string savedFilePath = string.Empty;

            SPF.Client.Schema.Interface.ISPFFile objSPFFileIF = null;
            if (_report.ClassDefinitionUID == "RENVATECReport")
            {
                SPF.Client.Schema.Collection.IObjectDictionary objectDictionary = _report.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s();

                if (objectDictionary.Count > 0)
                {
                    SPF.Client.Schema.Interface.IObject objectt = objectDictionary[0];
                    objSPFFileIF = (SPF.Client.Schema.Interface.ISPFFile)objectt.Interfaces["ISPFFile"];
                }

            }
            else if (_report.ClassDefinitionUID == "RENVATECFile")
            {
                objSPFFileIF = (SPF.Client.Schema.Interface.ISPFFile)_report.Interfaces["ISPFFile"];
            }
            if (objSPFFileIF != null)
            {
                savedFilePath = objSPFFileIF.Download(saveToFolder);
            }
            return savedFilePath;
        }
    }
}
