/*
 * Works with files, INI files, text and the registry. ExtractFileSizeInfo does the most work. It
 * decompresses a file into a side folder when FileUtilities reports it compressed, runs an
 * external tool through RunShellCommand, parses the tool's .out text into an XML reply and then
 * deletes the temporary files. MergeIniFile copies each key of one INI file into another through
 * the kernel32 private-profile calls, using GetSectionNameValueList to read whole sections.
 * SplitCommand and GetMarkupsLocation stand alone, the latter using ReadRegKey for its
 * local-machine fallback; the class has no fields, so no call depends on another.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Collections;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Security;
using SPF.Diagnostics;

namespace SPF.Utilities
{
	public class PrintUtilities
	{
		/// <summary>
		/// Runs a command line in a hidden window through the Visual Basic Shell function, passing
		/// the flag as Shell's wait argument and the timeout in milliseconds. ExtractFileSizeInfo
		/// passes true and -1, which waits for the process with no time limit. Any failure is
		/// logged and rethrown, so a caller sees either true or an exception.
		/// </summary>
		private bool RunShellCommand(string pstrCommandLine, long plngTimeOut, bool pblnWaitForInputIdle)
		{
			bool functionReturnValue = false;
			
			try {
                functionReturnValue = true;
                Interaction.Shell(pstrCommandLine, AppWinStyle.Hide, pblnWaitForInputIdle, (int)plngTimeOut);
            }
            catch (Exception exc) {
                ProjectData.SetProjectError(exc);
                Exception excReference;
                excReference = exc;
                Tracing.Error(TracingTypes.Core, excReference);
                functionReturnValue = false;
                throw excReference;

            }

            return functionReturnValue;

        }

        /// <summary>
        /// The result always has a Reply root element. A FileSizeInfo child with fu, fw and fh
        /// attributes is added only when decompression, the tool run and parsing all succeed, so a
        /// bare Reply means no size was found. Failures in those steps are logged and swallowed,
        /// not thrown.
        /// </summary>
        public XmlDocument ExtractFileSizeInfo(string pstrFilePath)
		{
			XmlDocument oXMLDoc = new XmlDocument();
			
			XmlNode oNode = null;
			bool blnDecompressned = false;

			// Working path: it is swapped for the decompressed copy when one is made, or set to
			// empty when the file cannot be processed, which skips the tool run at the check
			// further down.
			string strVariableFilePath = pstrFilePath;

            oNode = oXMLDoc.CreateElement("Reply");
            oXMLDoc.AppendChild(oNode);

            try {
				if (FileUtilities.IsFileCompressed(strVariableFilePath)) {
					FileInfo oFileInfo = new FileInfo(strVariableFilePath);
					string strDeCompFilePath = string.Empty;

					if (oFileInfo.DirectoryName != null && oFileInfo.Name != null) {
						// The copy goes into a decompressed subfolder beside the original, with
						// the same file name: D:\in\plan.dat becomes D:\in\decompressed\plan.dat.
						strDeCompFilePath = Path.Combine(oFileInfo.DirectoryName + "\\decompressed", oFileInfo.Name);
						FileUtilities.DeCompressFile(strVariableFilePath, strDeCompFilePath, false);
						if (System.IO.File.Exists(strDeCompFilePath)) {
							strVariableFilePath = strDeCompFilePath;
							// Set only once the path points at the copy, so the cleanup in the
							// finally block deletes the decompressed copy and never the caller's
							// original file.
							blnDecompressned = true;
						}
						else {
							Tracing.Info(TracingTypes.DocMgmt, string.Concat("File Decompression failed for : ", strVariableFilePath));
							strVariableFilePath = string.Empty;
						}
					}
					else {
						Tracing.Info(TracingTypes.DocMgmt, string.Concat("File Name or path could not be retrieved for : ", strVariableFilePath));
						strVariableFilePath = string.Empty;
					}

				}
			}
            catch (Exception exc) {
                ProjectData.SetProjectError(exc);
                Exception e1;
                e1 = exc;
                Tracing.Error(TracingTypes.DocMgmt, string.Concat("File Decompression failed for : ", strVariableFilePath), e1);
                strVariableFilePath = string.Empty;
                ProjectData.ClearProjectError();
            }

			if (!(strVariableFilePath == string.Empty)) {
				// The tool is given a second path, the input with .out appended (plan.dat gives
				// plan.dat.out), and the code below expects it to write its results there.
				string strOutFile = strVariableFilePath + ".out";
				string strCommandLine = "spmfinfo.exe \"" + strVariableFilePath + "\" \"" + strOutFile + "\"";
				bool rubValue = false;
				Tracing.Info(TracingTypes.DocMgmt, string.Concat("Executing command : ", strCommandLine));
				try {
					// An exception from the shell call is caught here and treated like a false
					// return, so the parsing block is skipped.
					rubValue = RunShellCommand(strCommandLine, -1L, true);
                }
                catch (Exception exc) {
                    ProjectData.SetProjectError(exc);
                    Exception e1;
                    e1 = exc;
                    Tracing.Error(TracingTypes.Core, e1);
                    rubValue = false;
                    ProjectData.ClearProjectError();
                }
				if (rubValue) {
					FileStream oFileStream = null;
					StreamReader oStreamReader = null;
					try {
						if (!System.IO.File.Exists(strOutFile)) {
							Tracing.Info(TracingTypes.Core, string.Concat("Output file was not created by spmfinfo : ", strOutFile));
						}
						else {
							string strLine = string.Empty;
							string strFU = string.Empty;
							string strFW = string.Empty;
							string strFH = string.Empty;
							string strLineToSplit = string.Empty;
							XmlNode oXMLrackNode = null;
							XmlAttribute oXMLAttribute = null;
							Tracing.Info(TracingTypes.Core, string.Concat("Reading the .out file : ", strOutFile));
							oFileStream = new FileStream(strOutFile, FileMode.Open);
							oStreamReader = new StreamReader(oFileStream);
							strLine = oStreamReader.ReadLine();

							// Reads key:value lines until end of file or the first empty line;
							// anything after a blank line is ignored.
							while (!(strLine == null || strLine.Length <= 0)) {
								Tracing.Info(TracingTypes.Core, string.Concat("Reading the line : ", strLine));
								// Splits at every colon and keeps only the second part, so "Width:
								// 8.5" gives 8.5, while a value with its own colon keeps only the
								// text before that colon. Keys match regardless of case and
								// surrounding spaces, and a repeated key keeps its last value.
								string[] strLineParts = Strings.Split(strLine, ":", -1, CompareMethod.Binary);
								if (strLineParts.Length > 1) {
									if (strLineParts[0].Trim().ToUpper().Equals("UNITS")) {
										strFU = strLineParts[1].Trim();
										Tracing.Info(TracingTypes.Core, string.Concat("Units : ", strFU));
									}
									else if (strLineParts[0].Trim().ToUpper().Equals("WIDTH")) {
										strFW = strLineParts[1].Trim();
										Tracing.Info(TracingTypes.Core, string.Concat("Width : ", strFW));
									}
									else if (strLineParts[0].Trim().ToUpper().Equals("HEIGHT")) {
										strFH = strLineParts[1].Trim();
										Tracing.Info(TracingTypes.Core, string.Concat("Height : ", strFH));
									}
								}
								strLine = oStreamReader.ReadLine();
							}

							// All three values must be present. Units are kept as text, while
							// width and height must be numeric and greater than zero: Width 0
							// silently adds nothing, and Height abc logs the message below.
							if (!(strFU == string.Empty || strFW == string.Empty || strFH == string.Empty)) {
								double dblFH;
								double dblFW;
                                if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(strFW)) &&
                                    Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(strFH))) {
									dblFW = Conversions.ToDouble(strFW);
									dblFH = Conversions.ToDouble(strFH);
									if (dblFW > double.Epsilon && dblFH > double.Epsilon) {
										oXMLrackNode = oXMLDoc.CreateElement("FileSizeInfo");
										oNode.AppendChild(oXMLrackNode);
										oXMLAttribute = oXMLDoc.CreateAttribute("fu");
										oXMLAttribute.InnerText = strFU;
										oXMLrackNode.Attributes.SetNamedItem(oXMLAttribute);
										oXMLAttribute = oXMLDoc.CreateAttribute("fw");
										oXMLAttribute.InnerText = strFW;
										oXMLrackNode.Attributes.SetNamedItem(oXMLAttribute);
										oXMLAttribute = oXMLDoc.CreateAttribute("fh");
										oXMLAttribute.InnerText = strFH;
										oXMLrackNode.Attributes.SetNamedItem(oXMLAttribute);
									}
								}

								else {
									Tracing.Info(TracingTypes.Core, "Unable to retrieve file size details as either width or height is not in numeric format");
								}
							}
						}
					}
                    catch (Exception exc) {
                        ProjectData.SetProjectError(exc);
                        Exception e1;
                        e1 = exc;
                        Tracing.Error(TracingTypes.Core, e1);
                        ProjectData.ClearProjectError();
                    }
                    finally {
						// Cleanup runs whether or not parsing succeeded. The stream and reader are
						// closed before the .out file is deleted, because an open handle would
						// block the delete, and then any decompressed copy is removed.
						if (oFileStream != null) {
							oFileStream.Close();
							oFileStream = null;
						}

						if (oStreamReader != null) {
							oStreamReader.Close();
							oStreamReader = null;
						}

						if (System.IO.File.Exists(strOutFile))
							System.IO.File.Delete(strOutFile);

						if (blnDecompressned)
							System.IO.File.Delete(strVariableFilePath);

					}
				}
			}
			
			return oXMLDoc;
			
		}

		/// <summary>
		/// VBByRefStr marshals each string by reference, so the API can fill a preallocated buffer
		/// and the result is copied back into the managed string.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
		private static extern int WritePrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)]ref string lpApplicationName, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpString, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpFileName);

		[DllImport("kernel32", EntryPoint = "GetPrivateProfileSectionA", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
		private static extern int GetPrivateProfileSection([MarshalAs(UnmanagedType.VBByRefStr)]ref string lpAppName, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpFileName);

		[DllImport("kernel32", EntryPoint = "GetPrivateProfileSectionNamesA", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
		private static extern int GetPrivateProfileSectionNames([MarshalAs(UnmanagedType.VBByRefStr)]ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpFileName);

		// This method reads the source ini file and append it to the destination ini file
		public void MergeIniFile(string pstrDestinationIniFile, string pstrSourceIniFile)
		{
            bool blnIsVarExists;
			string strSectionNames;
			string[] strSectionNameArray;
			string strSectionVars;
			string[] strSectionVarArray;
			int intLoopCounter1, intLoopCounter2;
			int intEqualCharPosn;
			string strSectionName, strNameKey, strValueKey;

			try {
				Tracing.Info(TracingTypes.General, string.Concat("Source Ini File : ", pstrSourceIniFile, ", Destination Ini File : ", pstrDestinationIniFile));
				blnIsVarExists = true;
				if (!System.IO.File.Exists(pstrSourceIniFile)) {
					blnIsVarExists = false;
					Tracing.Info(TracingTypes.General, string.Concat("The source file ", pstrSourceIniFile, " doesnt exists"));
				}
				if (blnIsVarExists) {
					strSectionNames = Strings.Space(1024);

					// Section names come back separated by null characters inside the
					// 1024-character buffer, so only as many names as fit in 1024 characters are
					// read.
					GetPrivateProfileSectionNames(ref strSectionNames, 1024, ref pstrSourceIniFile);
					if (strSectionNames.Length > 0) {
						strSectionNameArray = Strings.Split(strSectionNames, "\0", -1, CompareMethod.Binary);
						intLoopCounter1 = 0;
						intLoopCounter2 = 0;
						strSectionVars = "";
						strNameKey = "";
						strValueKey = "";
						intEqualCharPosn = 0;

						for (intLoopCounter1 = 0; intLoopCounter1 <= strSectionNameArray.Length - 1; intLoopCounter1++) {
							// Empty entries come from the null separators and the terminating
							// double null, and are skipped.
							if (strSectionNameArray[intLoopCounter1].Length > 0) {
								strSectionVars = "";
                                GetSectionNameValueList(strSectionNameArray[intLoopCounter1], pstrSourceIniFile, ref strSectionVars);

								if (strSectionVars.Length > 0) {
									strSectionVarArray = Strings.Split(strSectionVars, "\0", -1, CompareMethod.Binary);

									for (intLoopCounter2 = 0; intLoopCounter2 <= (strSectionVarArray.Length - 1); intLoopCounter2++) {
										// Splits at the first equals sign, so Path=a=b writes key
										// Path with value a=b. Entries with no equals sign or an
										// empty key (index -1 or 0) are skipped, which also drops
										// the buffer padding after the last entry.
										intEqualCharPosn = strSectionVarArray[intLoopCounter2].IndexOf("=");
										if (intEqualCharPosn > 0) {
											strNameKey = strSectionVarArray[intLoopCounter2].Substring(0, intEqualCharPosn);
											strValueKey = strSectionVarArray[intLoopCounter2].Substring(intEqualCharPosn + 1);
											// Creates the section or key in the destination when
											// it is missing and replaces an existing value, so
											// source values win on conflicts and keys found only
											// in the destination are kept.
											WritePrivateProfileString(ref strSectionNameArray[intLoopCounter1], ref strNameKey, ref strValueKey, ref pstrDestinationIniFile);
											Tracing.Verbose(TracingTypes.DocMgmt, string.Concat("Writing to INI file: ", strNameKey, "=", strValueKey));
										}
									}
								}
							}
						}
					}
				}
			}
            catch (Exception exc) {
                // Any exception is logged and swallowed, leaving the destination with whatever
                // keys were already written.
                ProjectData.SetProjectError(exc);
                Exception exc1;
                exc1 = exc;
                Tracing.Error(TracingTypes.General, string.Concat("Failed to merge the files : ", pstrSourceIniFile, ",", pstrDestinationIniFile), exc1);
                ProjectData.ClearProjectError();
            }


		}

		/// <summary>
		/// Splits the expression at each delimiter outside qualifier marks and removes the marks
		/// from each token. With a space as delimiter and a double quote as qualifier, a "b c" d
		/// gives a, b c and d. Consecutive delimiters add no empty tokens, because a token is added
		/// only when it holds at least one character. A null expression throws inside the try, so
		/// the result is an empty list.
		/// </summary>
		public ArrayList SplitCommand(string pstrExpression, string pstrDelimiter, string pstrQualifier, bool pblnIgnoreCase)
		{
			int intStart = 0;
			ArrayList oResultList = new ArrayList();
			bool blnQualifier = false;

			try {
				Tracing.Info(TracingTypes.General, (string.Concat("Expression : ", pstrExpression, ", Delimiter : ", pstrDelimiter, ", Qualifier : ", pstrQualifier, ", Ignore case : ", pblnIgnoreCase.ToString())));
				int loopTo = pstrExpression.Length - 1;
				for (int intCounter = 0; intCounter <= loopTo; intCounter++) {
					if (!string.IsNullOrEmpty(pstrQualifier) && string.Compare(pstrExpression, intCounter, pstrQualifier, 0, pstrQualifier.Length, pblnIgnoreCase) == 0) {
						// A qualifier match takes precedence over a delimiter at the same position
						// and toggles the quoted state. An unmatched qualifier makes the rest of
						// the expression one token.
						blnQualifier = !blnQualifier;
					}
					else if (!blnQualifier && pstrDelimiter != null && string.Compare(pstrExpression, intCounter, pstrDelimiter, 0, pstrDelimiter.Length, pblnIgnoreCase) == 0) {
						if (intCounter > intStart) {
							string strToken = pstrExpression.Substring(intStart, intCounter - intStart);
							if (!string.IsNullOrEmpty(pstrQualifier))
								strToken = strToken.Replace(pstrQualifier, "");
							Tracing.Info(TracingTypes.General, string.Concat("Adding ", strToken));
							oResultList.Add(strToken);
						}
						// The next token starts just past the delimiter: a comma at index 3 makes
						// the next token start at 4.
						intStart = intCounter + pstrDelimiter.Length;
					}
				}

				if (intStart < pstrExpression.Length) {
					string strToken = pstrExpression.Substring(intStart, pstrExpression.Length - intStart);
					if (!string.IsNullOrEmpty(pstrQualifier))
						strToken = strToken.Replace(pstrQualifier, "");
					Tracing.Info(TracingTypes.General, string.Concat("Adding ", strToken));
					oResultList.Add(strToken);
				}
			}
            catch (Exception exc) {
                ProjectData.SetProjectError(exc);
                Exception exc1;
                exc1 = exc;
                Tracing.Error(TracingTypes.General, string.Concat("Failed to split the expression : ", pstrExpression), exc1);
                ProjectData.ClearProjectError();
            }

			return oResultList;
		}

		/// <summary>
		/// Looks first for MarkupFilesLocation under a current-user key. If that is absent or
		/// empty, it falls back to ProductLocation under a local-machine key with Markups appended,
		/// and returns an empty string when neither is found or the registry read throws.
		/// </summary>
		public string GetMarkupsLocation()
		{
			string strFilesLocation = string.Empty;
			RegistryKey oKey;
			string strSubKey;
			bool blnValue;
			string strValue;

			try {
				strSubKey = "Software\\Pelrenor\\SmartPlant Markup\\SDFM\\Parameters";
				oKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strSubKey);
				if (oKey != null) {
					if (oKey.GetValue("MarkupFilesLocation") != null)
						strFilesLocation = oKey.GetValue("MarkupFilesLocation").ToString();
					oKey.Close();
				}

				if (strFilesLocation == string.Empty) {
					Tracing.Info(TracingTypes.Core, "Markup Files location is not found in Current user settings so reading the ProductLocation from SOFTWARE\\Pelrenor\\SmartPlant Markup\\Application");
					strValue = string.Empty;
					blnValue = ReadRegKey("SOFTWARE\\Pelrenor\\SmartPlant Markup\\Application",
										  "ProductLocation",
										  ref strValue);
					if (blnValue)
						strFilesLocation = Path.Combine(strValue, "Markups");
				}

				Tracing.Info(TracingTypes.Core, "Markup Files location is: " + strFilesLocation);

			}
            catch (Exception exc) {
                ProjectData.SetProjectError(exc);
                Exception exc1;
                exc1 = exc;
                Tracing.Error(TracingTypes.General, "Unable to read the registry for markups location.", exc1);
                ProjectData.ClearProjectError();
            }

			return strFilesLocation;
		}

		/// <summary>
		/// Reads a whole INI section into the ref string, enlarging the buffer while
		/// GetPrivateProfileSection reports truncation. The API returns the buffer size minus two
		/// when the buffer is too small: a 1024-character buffer returns 1022, the next try uses
		/// 2044, and the loop stops once the count returned is smaller. The string keeps its space
		/// padding past the returned count.
		/// </summary>
		private static long GetSectionNameValueList(string pstrSectionName, string pstrIniFileFullPath, ref string pstrParameterNamesAndValues)
		{
			long functionReturnValue = default;
			int nSize = 1024;
			
			while (true) {
				pstrParameterNamesAndValues = Strings.Space(nSize);
				nSize = GetPrivateProfileSection(ref pstrSectionName, ref pstrParameterNamesAndValues, nSize, ref pstrIniFileFullPath);
				if (nSize == 0 || nSize > 0 ) {
					if (nSize == pstrParameterNamesAndValues.Length - 2) {
						nSize = nSize * 2;
					}
					else {
						break;
					}
				}
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Reads a string value from HKEY_LOCAL_MACHINE, opened through OpenRemoteBaseKey with the
		/// local machine's own name. It returns true only when the value exists, and a missing
		/// value leaves rstrValue untouched. A missing subkey makes OpenSubKey return null, so the
		/// catch clears rstrValue and the method returns false.
		/// </summary>
		private bool ReadRegKey(string pstrRegKeyPath, string pstrRegKey, ref string rstrValue)
		{
			bool functionReturnValue = false;
			RegistryKey oRegKey;

			try {
				Tracing.Info(TracingTypes.General, string.Concat("Opening remote base key"));
				oRegKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, Environment.MachineName);
				Tracing.Info(TracingTypes.General, string.Concat("Opening sub key~", pstrRegKeyPath));
				oRegKey = oRegKey.OpenSubKey(pstrRegKeyPath);
                if (oRegKey.GetValue(pstrRegKey) != null) {
                    rstrValue = oRegKey.GetValue(pstrRegKey).ToString();
                    Tracing.Info(TracingTypes.General, "Retrieved key " + pstrRegKeyPath + "\\" + pstrRegKey + " value as " + rstrValue);
                    functionReturnValue = true;
                }
                else {
                    Tracing.Info(TracingTypes.General, "Unable to find registry key " + pstrRegKeyPath + "\\" + pstrRegKey + " in HKEY_LOCAL_MACHINE");
                }
            }
            catch (Exception exc) {
                ProjectData.SetProjectError(exc);
                Exception exc1;
                exc1 = exc;
                Tracing.Info(TracingTypes.General, "Unable to find registry key " + pstrRegKeyPath + "\\" + pstrRegKey + " in HKEY_LOCAL_MACHINE");
                rstrValue = string.Empty;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }
    }
}
