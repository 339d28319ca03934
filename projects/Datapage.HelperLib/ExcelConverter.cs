/*
 * Maps between numeric and lettered spreadsheet column names. It also reads and writes an XML
 * configuration that places parameter and statistic items into row and column ranges on numbered
 * sheets of a template workbook. Load checks the ExcelConfig root, takes the template and output
 * file names from LoadFileNames, and refills caller-owned lists of sheet numbers and ExcelSheet
 * objects. Save parses editor text for the current sheet into a new ExcelSheet and swaps it into
 * the list. It then rewrites the whole ExcelConfig element through ExportSheet and ExportItem,
 * which use the same attribute names that Load reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class ExcelConverter
    {
        /// <summary>
        /// convert the colum int to charactors     
        /// </summary>
        /// <param name="intCol"></param>
        /// <returns></returns>
        public static string ExcelColumnLetter(int intCol)
        {
            string colName;
            // Splits the 1-based column into a leading and a trailing base-26 letter. For 28,
            // (27)/26 = 1 and 27 % 26 = 1, which gives 'A' (64+1) and 'B' (65+1), so the result is
            // "AB".
            int intFirstLetter = ((intCol - 1) / 26);
            int intSecondLetter = ((intCol - 1) % 26);
            intFirstLetter += 64;
            intSecondLetter += 65;
            char strFirstLetter = ' ';
            // A leading value of 0 maps to 64 and fails this test, so columns 1 to 26 keep a space
            // that Trim removes at the end: 1 gives " A" and then "A". At most two letters are
            // produced, which covers 1 (A) to 702 (ZZ).
            if (intFirstLetter > 64)
            {
                strFirstLetter = (char)intFirstLetter;
            }

            char strSecondLetter = (char)intSecondLetter;

            colName = string.Format("{0}{1}", (strFirstLetter), (strSecondLetter));

            return colName.Trim();
        }
        /// <summary>
        /// convert the string to Interger
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static int ExcelColumnInt(string colName)
        {
            // Reads the name as base 26 with A=1 and the last letter weighing 1. "AB" becomes
            // [1,2], is reversed to [2,1] and sums to 2*1 + 1*26 = 28, the inverse of
            // ExcelColumnLetter; lowercase input is accepted through ToUpper.
            int sum = colName.ToUpper().ToCharArray()
                .Select(c => c - 'A' + 1)
                .Reverse()
                .Select((v, i) => v * (int)Math.Pow(26, i))
               .Sum();
            return sum;
        }

    }

    /// <summary>
    /// One numbered sheet of the configuration together with its placed items; NO is the number
    /// Save matches when it replaces a sheet.
    /// </summary>
    public class ExcelSheet
    {
        public int NO { get; set; }

        List<ExcelItem> items = new List<ExcelItem>();
        public List<ExcelItem> Items
        {
            get { return items; }
            set { items = value; }
        }
    }

    /// <summary>
    /// Custom excel template item
    /// </summary>
    public class ExcelItem
    {
        public ExcelOutType Type { get; set; }

        public string Content { get; set; }
        /// <summary>
        /// Rows are stored as integers, while columns keep their letter form (for example
        /// ColumnStart "B" and ColumnEnd "D"), which ExcelConverter can turn into numbers.
        /// </summary>
        public int RowStart { get; set; }
        public int RowEnd { get; set; }
        public string ColumnStart { get; set; }
        public string ColumnEnd { get; set; }
    }

    public class ExcelXMLConfigFile
    {

        /// <summary>
        /// load the template and output file names from the excel config file
        /// </summary>
        /// <param name="fileName">the selected excel config xml file</param>
        public static string[] LoadFileNames(string fileName)
        {
            // Only the text after the last dot decides the format, compared case-insensitively; a
            // name with no dot is compared as a whole and goes to the text branch.
            string[] sArr = fileName.Split(new char[] { '.' });

            string[] result = null;
            string templateFile = string.Empty;
            string outputFile = string.Empty;

            if (sArr[sArr.Length - 1].ToLower() == "xml")
            {
                XDocument xDoc = XDocument.Load(fileName);
                XElement itemNode = XMLFile.FindElement(xDoc, "ExcelConfig");
                // The root must be ExcelConfig with Type "CustomizedExcelConfigFile"; anything
                // else throws before any name is read.
                if (itemNode == null || (XMLFile.ReadAttributeValue(itemNode, "Type") != "CustomizedExcelConfigFile")) 
                {
                    throw new Exception("Wrong file format");
                }
                templateFile = XMLFile.ReadAttributeValue(itemNode, "TemplateFileName");
                outputFile = XMLFile.ReadAttributeValue(itemNode, "OutputFileName");
            }
            else
            {
                // A non-XML file holds "template|output" on its first line. Without a second '|'
                // part, the output falls back to CustomReport.xls under the application data
                // directory.
                var reader = File.OpenText(fileName);
                var sArrs = reader.ReadLine().Split(new char[] { '|' });
                templateFile = sArrs[0];
                outputFile = sArrs.Count() > 1 ? sArrs[1] : string.Format(@"{0}\CustomReport.xls", DPApplication.AppDataDirectory);
            }

            // Element 0 is the template file name and element 1 the output file name, in both
            // branches.
            result = new string[2] { templateFile, outputFile };
            return result;
            
        }

        /// <summary>
        /// Fills the caller's lists in place, so they must not be null. The format check throws
        /// before they are cleared, so they keep their old content then; an int.Parse failure later
        /// leaves them partly filled.
        /// </summary>
        public static string[] Load(string fileName, List<int> SheetNOs, List<ExcelSheet> Sheets)
        {
            XDocument xDoc = XDocument.Load(fileName);
            XElement itemNode = XMLFile.FindElement(xDoc, "ExcelConfig");
            if (itemNode == null || (XMLFile.ReadAttributeValue(itemNode, "Type") != "CustomizedExcelConfigFile"))
            {
                throw new Exception("Wrong file format");
            }
            
            string[] result = LoadFileNames(fileName);

            SheetNOs.Clear();
            Sheets.Clear();
            foreach (XElement sheetNode in itemNode.Elements("Sheet"))
            {
               
                ExcelSheet sheet = new ExcelSheet();
                // int.Parse throws when NO, RowStart or RowEnd is not an integer; SheetNOs
                // receives the numbers in document order.
                sheet.NO = int.Parse(XMLFile.ReadAttributeValue(sheetNode, "NO"));
                SheetNOs.Add(sheet.NO);
                foreach (XElement _itemNode in sheetNode.Elements("Item"))
                {
                    ExcelItem item = new ExcelItem();
                    // A Type text that ParseEnum cannot read falls back to
                    // ExcelOutType.Parameters, the default passed in.
                    item.Type = (ExcelOutType)DPApplication.ParseEnum(typeof(ExcelOutType), XMLFile.ReadAttributeValue(_itemNode, "Type"), ExcelOutType.Parameters, true);
                    item.RowStart = int.Parse(XMLFile.ReadAttributeValue(_itemNode, "RowStart"));
                    item.RowEnd = int.Parse(XMLFile.ReadAttributeValue(_itemNode, "RowEnd"));
                    item.Content = XMLFile.ReadAttributeValue(_itemNode, "Content");
                    item.ColumnStart = XMLFile.ReadAttributeValue(_itemNode, "ColumnStart");
                    item.ColumnEnd = XMLFile.ReadAttributeValue(_itemNode, "ColumnEnd");
                    sheet.Items.Add(item);
                }
                
                Sheets.Add(sheet);
            }

            return result;

        }
        /// <summary>
        /// Expects one item per line of content in the form
        /// Type;label:rowStart-rowEnd;label:colStart-colEnd;Content. Sheets is changed in place,
        /// SheetNOs is only read, and any exception is passed to ExceptionHandler.ThrowException.
        /// </summary>
        public static void Save(string content, string ConfigFileName, System.Collections.ObjectModel.ObservableCollection<int> SheetNOs, int CurrSheetNo, List<ExcelSheet> Sheets, string TemplateFileName, string OutputFileName)
        {
            try
            {
                ExcelSheet sheet = new ExcelSheet();
                // Sheets with the current number are dropped before the rebuilt one is appended,
                // so the edited sheet moves to the end of the list and of the saved XML.
                if (SheetNOs.Contains(CurrSheetNo))
                {
                    for(int i = 0; i < Sheets.Count; i++)
                    {
                        if (Sheets[i].NO == CurrSheetNo)
                        {
                            Sheets.Remove(Sheets[i]);
                        }
                    }
                }

                Sheets.Add(sheet);
                sheet.NO = CurrSheetNo;

                // Splitting on both '\r' and '\n' turns each CRLF into an extra empty entry, which
                // the check below skips.
                string[] arr = content.Split(new char[] { '\r', '\n' });
                foreach (string s in arr)
                {
                    if (s == "" || s == "\n")
                    {
                        continue;
                    }

                    string[] sArr = s.Split(new char[]{';'});
                    
                    //parameters or statistics
                    ExcelItem item = new ExcelItem();
                    // Any type text other than "Parameters" becomes Statistics.
                    item.Type = sArr[0] == ExcelOutType.Parameters.ToString() ? ExcelOutType.Parameters : ExcelOutType.Statistics;

                    // Example: "Parameters;Rows:3-5;Cols:B-D;Total" gives rows 3 to 5, columns B
                    // to D and content "Total"; the text before each ':' is ignored.
                    string[] s1Arr = sArr[1].Split(new char[] { ':' });
                    string[] ss1Arr = s1Arr[1].Split(new char[] { '-' });
                    item.RowStart = int.Parse(ss1Arr[0]);
                    item.RowEnd = int.Parse(ss1Arr[1]);

                    string[] s2Arr = sArr[2].Split(new char[] { ':' });
                    string[] ss2Arr = s2Arr[1].Split(new char[] { '-' });
                    item.ColumnStart = ss2Arr[0];
                    item.ColumnEnd = ss2Arr[1];

                    // Only the fourth field is kept, so content containing ';' is cut at that
                    // character. A line with fewer than four fields throws
                    // IndexOutOfRangeException.
                    item.Content = sArr[3];

                    sheet.Items.Add(item);

                }

                // save to config file
                XDocument xDocScheduler = System.IO.File.Exists(ConfigFileName) ? XDocument.Load(ConfigFileName) : new XDocument();
                XElement itemNode = XMLFile.RetrieveElement(xDocScheduler, "ExcelConfig");
                // RemoveAll clears both the attributes and the child elements of ExcelConfig, so
                // every sheet in Sheets is rewritten from memory, not only the edited one.
                itemNode.RemoveAll();
                XMLFile.WriteAttributeValue(itemNode, "Version", 1.0);
                XMLFile.WriteAttributeValue(itemNode, "Type", "CustomizedExcelConfigFile");
                XMLFile.WriteAttributeValue(itemNode, "TemplateFileName", TemplateFileName);
                XMLFile.WriteAttributeValue(itemNode, "OutputFileName", OutputFileName);

                foreach (ExcelSheet _sheet in Sheets)
                {
                    ExportSheet(_sheet, itemNode);
                }

                xDocScheduler.Save(ConfigFileName);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ThrowException(ex);
            }
        }
        /// <summary>
        /// Appends one Sheet element carrying NO, with one Item child per item in list order; the
        /// returned true carries no information.
        /// </summary>
        private static bool ExportSheet(ExcelSheet sheet, XElement parentNode)
        {
            XElement XSheetNode = new XElement("Sheet");
            XMLFile.WriteAttributeValue(XSheetNode, "NO", sheet.NO);
            foreach (ExcelItem item in sheet.Items)
            {
                ExportItem(item, XSheetNode);
            }
            parentNode.Add(XSheetNode);

            return true;
        }

        /// <summary>
        /// Writes the item under the attribute names Load reads back, with Type written from the
        /// enum value.
        /// </summary>
        private static bool ExportItem(ExcelItem item, XElement parentNode)
        {
            XElement itemNode = new XElement("Item");
            XMLFile.WriteAttributeValue(itemNode, "Type", item.Type);
            XMLFile.WriteAttributeValue(itemNode, "RowStart", item.RowStart);
            XMLFile.WriteAttributeValue(itemNode, "RowEnd", item.RowEnd);
            XMLFile.WriteAttributeValue(itemNode, "Content", item.Content);
            XMLFile.WriteAttributeValue(itemNode, "ColumnStart", item.ColumnStart);
            XMLFile.WriteAttributeValue(itemNode, "ColumnEnd", item.ColumnEnd);

            parentNode.Add(itemNode);
            return true;
        }



    }
}
