/*
 * Packs files into a headered gzip form and back, and moves files over the network. CompressFile
 * gzips into a temp file and prefixes an ASCII header holding the MD5 of the gzip bytes and the
 * original length. It copies the source unchanged if it already has the header or if gzip grows
 * it. DeCompressFile detects that header, checks the MD5 and inflates the recorded length,
 * otherwise copying the input through. PackFileToString and UnPackFileFromString wrap this in
 * Base64 text, and DownloadFile fetches into a scratch folder under TEMP before decompressing or
 * moving the file to its target.
 */
using System;
namespace BELVATEC.Utilities
{
	
	public class FileUtilities
	{
		/// <summary>
		/// The markers bracket a key|value list written before the gzip data. IsFileCompressed
		/// treats any stream that starts with HEADER_START as compressed.
		/// </summary>
		private const string HEADER_START = "#HEADER_START#";
		private const string HEADER_END = "#HEADER_END#";
		/// <summary>
		/// Chunk size for copying, 409600 bytes (400 × 1024). The last chunk is sized to the bytes
		/// that remain.
		/// </summary>
		private const int BUFFER_LENGTH = 409600;
		/// <summary>
		/// Header keys: "1" holds the Base64 MD5 of the gzip data and "2" the uncompressed length.
		/// The methods use the literals "1" and "2" directly.
		/// </summary>
		private const string CRC_HK = "1";
		private const string ORIG_SIZE_HK = "2";
		/// <summary>
		/// Downloads the URL to a GUID-named .tmp file under TEMP, keeping it as transferred, then
		/// packs it. CompressFile copies that file unchanged if it already carries the header.
		/// </summary>
		public static string PackFileToString(Uri pobjFileURL)
		{
			string text = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("TEMP"), System.Guid.NewGuid().ToString() + ".tmp");
			BELVATEC.Utilities.FileUtilities.DownloadFile(pobjFileURL.AbsoluteUri, text, true);
			return BELVATEC.Utilities.FileUtilities.PackFileToString(new System.IO.FileInfo(text));
		}
		public static string PackFileToString(System.IO.FileInfo pobjFilePath)
		{
			return BELVATEC.Utilities.FileUtilities.PackFileToString(pobjFilePath, false);
		}
		/// <summary>
		/// Compresses the file into a new GUID folder under TEMP, reads the compressed result whole
		/// into memory and returns it as Base64, the form UnPackFileFromString reverses.
		/// </summary>
		public static string PackFileToString(System.IO.FileInfo pobjFilePath, bool pblnDeleteSourceFile)
		{
			string text = BELVATEC.Utilities.FileUtilities.CompressFileToTempDir(pobjFilePath.FullName, pblnDeleteSourceFile);
			SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.General, "Reading the file content into a Byte array");
			System.IO.FileStream fileStream = System.IO.File.OpenRead(text);
			// The array length works out to the stream length. checked makes files over
			// int.MaxValue bytes throw OverflowException.
			byte[] inArray = new byte[checked((int)(fileStream.Length - 1L) + 1)];
			fileStream.Read(inArray, 0, checked((int)fileStream.Length));
			fileStream.Close();
			return System.Convert.ToBase64String(inArray);
		}
		public static void UnPackFileFromString(string pstrFileContent, string pstrUnpackedFilePath)
		{
			BELVATEC.Utilities.FileUtilities.UnPackFileFromString(pstrFileContent, pstrUnpackedFilePath, false);
		}
		/// <summary>
		/// Decodes the Base64 text into a temp file, then inflates it to the target or moves it
		/// there as is, and finally grants Everyone read and execute on the result.
		/// </summary>
		public static void UnPackFileFromString(string pstrFileContent, string pstrUnpackedFilePath, bool pblnKeepFileCompressed)
		{
			string text = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("TEMP"), System.Guid.NewGuid().ToString());
			int num = 0;
			int num2 = 0;
			System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(System.IO.File.Create(text));
			while (num2 < pstrFileContent.Length)
			{
				// Decoding in 1024-character slices works because 1024 is a multiple of 4, so each
				// slice is a complete run of Base64 groups. A 2500-character string decodes as
				// 1024, 1024, then 452 characters.
				if (pstrFileContent.Length - num2 >= 1024)
				{
					num = 1024;
				}
				else
				{
					num = pstrFileContent.Length - num2;
				}
				byte[] value = System.Convert.FromBase64String(pstrFileContent.Substring(num2, num));
				binaryWriter.Write(value);
				num2 += num;
			}
			binaryWriter.Close();
			if (!System.IO.Directory.Exists(new System.IO.FileInfo(pstrUnpackedFilePath).DirectoryName))
			{
				System.IO.Directory.CreateDirectory(new System.IO.FileInfo(pstrUnpackedFilePath).DirectoryName);
			}
			// The target is removed first because File.Move fails when the destination already
			// exists.
			if (System.IO.File.Exists(pstrUnpackedFilePath))
			{
				System.IO.File.Delete(pstrUnpackedFilePath);
			}
			if (!pblnKeepFileCompressed)
			{
				// DeCompressFile deletes the temp file afterwards. Content without the header is
				// copied through unchanged.
				BELVATEC.Utilities.FileUtilities.DeCompressFile(text, pstrUnpackedFilePath, true);
			}
			else
			{
				System.IO.File.Move(text, pstrUnpackedFilePath);
			}
			System.Security.AccessControl.FileSecurity accessControl = System.IO.File.GetAccessControl(pstrUnpackedFilePath);
			System.Security.Principal.SecurityIdentifier identity = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
			accessControl.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(identity, System.Security.AccessControl.FileSystemRights.ReadAndExecute, System.Security.AccessControl.AccessControlType.Allow));
			// SetAccessRuleProtection(true, true) stops inheritance from the parent folder and
			// keeps the formerly inherited rules as explicit ones beside the added Everyone rule.
			accessControl.SetAccessRuleProtection(true, true);
			System.IO.File.SetAccessControl(pstrUnpackedFilePath, accessControl);
		}
		public static void CompressFile(string pstrUnCompressedFileSourcePath, string pstrCompressedFileTargetPath)
		{
			BELVATEC.Utilities.FileUtilities.CompressFile(pstrUnCompressedFileSourcePath, pstrCompressedFileTargetPath, false);
		}
		/// <summary>
		/// Writes the headered gzip form to the target, replacing any existing file. A missing
		/// source raises 6715/1806 before the try, and failures inside the try are wrapped as
		/// BELVATECException 6772/1856.
		/// </summary>
		public static void CompressFile(string pstrUnCompressedFileSourcePath, string pstrCompressedFileTargetPath, bool pblnDeleteSourceFile)
		{
			SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, string.Concat(new string[]
			{
				"Compressing '",
				pstrUnCompressedFileSourcePath,
				"' to '",
				pstrCompressedFileTargetPath,
				"'."
			}));
			if (!System.IO.File.Exists(pstrUnCompressedFileSourcePath))
			{
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "File not found " + pstrUnCompressedFileSourcePath);
				throw new BELVATEC.Common.BELVATECException(6715, 1806, new string[] { pstrUnCompressedFileSourcePath });
			}
			if (System.IO.File.Exists(pstrCompressedFileTargetPath))
			{
				System.IO.File.Delete(pstrCompressedFileTargetPath);
			}
			if (!System.IO.Directory.Exists(new System.IO.FileInfo(pstrCompressedFileTargetPath).DirectoryName))
			{
				System.IO.Directory.CreateDirectory(new System.IO.FileInfo(pstrCompressedFileTargetPath).DirectoryName);
			}
			System.IO.FileStream fileStream = null;
			System.IO.Stream stream = null;
			System.IO.FileStream fileStream2 = null;
			byte[] array = null;
			// A source that already starts with the header is copied verbatim, so compressing
			// twice never nests headers.
			if (BELVATEC.Utilities.FileUtilities.IsFileCompressed(pstrUnCompressedFileSourcePath))
			{
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Source file is already compressed, copying source file to target path.");
				System.IO.File.Copy(pstrUnCompressedFileSourcePath, pstrCompressedFileTargetPath);
				return;
			}
			try
			{
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Opening the file stream ('" + pstrUnCompressedFileSourcePath + "').");
				fileStream = System.IO.File.OpenRead(pstrUnCompressedFileSourcePath);
				int num = checked((int)fileStream.Length);
				string tempFileName = System.IO.Path.GetTempFileName();
				fileStream2 = new System.IO.FileStream(tempFileName, System.IO.FileMode.Create);
				// leaveOpen true keeps the temp file stream usable after the gzip stream closes,
				// so its length and bytes can be read back below.
				stream = new System.IO.Compression.GZipStream(fileStream2, System.IO.Compression.CompressionMode.Compress, true);
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Compressing the file stream.");
				int num3;
				for (int num2 = 0; num2 < num; num2 += num3)
				{
					if (checked(num - num2) > BUFFER_LENGTH)
					{
						array = new byte[BUFFER_LENGTH];
					}
					else
					{
						array = new byte[checked(num - num2 - 1 + 1)];
					}
					fileStream.Read(array, 0, array.Length);
					stream.Write(array, 0, array.Length);
					num3 = array.Length;
				}
				// Closing the gzip stream flushes the final compressed block, so the temp file's
				// length is only complete after this.
				stream.Close();
				stream = null;
				fileStream.Close();
				fileStream = null;
				int num4 = checked((int)fileStream2.Length);
				// When the gzip output is larger than the input, the plain source is copied
				// without a header. DeCompressFile later copies such a file through unchanged.
				if (num4 > num)
				{
					fileStream2.Close();
					fileStream2 = null;
					if (System.IO.File.Exists(tempFileName))
					{
						System.IO.File.Delete(tempFileName);
					}
					SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Could not compress the file efficiently, copying the source file to the target path.");
					System.IO.File.Copy(pstrUnCompressedFileSourcePath, pstrCompressedFileTargetPath);
				}
				else
				{
					// Ratio of compressed to original size, with IIf avoiding a division by zero
					// for an empty source. For 1000 bytes compressed to 250, the ratio is 0.25 and
					// the log shows a 75% decrease.
					double num5 = Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Microsoft.VisualBasic.Interaction.IIf(num != 0, (double)num4 / num, 1));
					SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, string.Concat(new string[]
					{
						"File compressed. Original size: ",
						Microsoft.VisualBasic.CompilerServices.Conversions.ToString(num),
						" bytes. compressed size: ",
						Microsoft.VisualBasic.CompilerServices.Conversions.ToString(num4),
						" bytes. (",
						checked((int)Math.Round(unchecked(100.0 - num5 * 100.0))).ToString("G"),
						"% decrease)."
					}));
					SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Adding the file header.");
					System.Collections.SortedList sortedList = new System.Collections.SortedList();
					fileStream2.Position = 0L;
					// The hash covers the whole gzip temp file from position 0. The position is
					// reset afterwards because hashing reads to the end.
					sortedList.Add("1", BELVATEC.Utilities.FileUtilities.CreateCRCHash(fileStream2));
					sortedList.Add("2", num);
					fileStream2.Position = 0L;
					string text = "";
					// SortedList orders its keys, so the header always lists "1" before "2", e.g.
					// "#HEADER_START#1|<hash>,2|1000#HEADER_END#". Base64 never contains ',' or
					// '|', so the separators stay unambiguous.
					System.Collections.IDictionaryEnumerator enumerator = sortedList.GetEnumerator();
					while (enumerator.MoveNext())
					{
						if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(text, "", false) == 0)
						{
							text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(enumerator.Key) + "|" + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(enumerator.Value);
						}
						else
						{
							text = string.Concat(new string[]
							{
								text,
								",",
								Microsoft.VisualBasic.CompilerServices.Conversions.ToString(enumerator.Key),
								"|",
								Microsoft.VisualBasic.CompilerServices.Conversions.ToString(enumerator.Value)
							});
						}
					}
					enumerator = null;
					text = "#HEADER_START#" + text + "#HEADER_END#";
					// The header's ASCII bytes go first in the target, followed by the gzip bytes
					// copied from the temp file in BUFFER_LENGTH chunks.
					byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
					SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Writing the compressed stream to '" + pstrCompressedFileTargetPath + "'.");
					fileStream = new System.IO.FileStream(pstrCompressedFileTargetPath, System.IO.FileMode.Create);
					fileStream.Write(bytes, 0, bytes.Length);
					int num6;
					for (int num2 = 0; num2 < num4; num2 += num6)
					{
						if (checked(num4 - num2) > BUFFER_LENGTH)
						{
							array = new byte[BUFFER_LENGTH];
						}
						else
						{
							array = new byte[checked(num4 - num2 - 1 + 1)];
						}
						fileStream2.Read(array, 0, array.Length);
						fileStream.Write(array, 0, array.Length);
						num6 = array.Length;
					}
					fileStream.Close();
					fileStream = null;
					fileStream2.Close();
					fileStream2 = null;
					if (System.IO.File.Exists(tempFileName))
					{
						System.IO.File.Delete(tempFileName);
					}
				}
				// Reached after either branch has written the target, so the source is deleted
				// only once the output exists.
				if (pblnDeleteSourceFile)
				{
					SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Deleting source file (" + pstrUnCompressedFileSourcePath + ").");
					System.IO.File.Delete(pstrUnCompressedFileSourcePath);
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				throw new BELVATEC.Common.BELVATECException(6772, 1856, ex2);
			}
			finally
			{
				// Closes whatever streams are still open after an exception; on success they are
				// already null.
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Clearing up streams.");
				if (fileStream != null)
				{
					fileStream.Close();
					fileStream = null;
				}
				if (stream != null)
				{
					stream.Close();
					stream = null;
				}
				if (fileStream2 != null)
				{
					fileStream2.Close();
					fileStream2 = null;
				}
				array = null;
			}
		}
		public static void DeCompressFile(string pstrCompressedFilePath, string pstrDeCompressedFilePath)
		{
			BELVATEC.Utilities.FileUtilities.DeCompressFile(pstrCompressedFilePath, pstrDeCompressedFilePath, false);
		}
		/// <summary>
		/// Replaces the target and streams the source through the stream overload. The source is
		/// deleted only after both streams close without an exception, since an exception skips the
		/// code after finally.
		/// </summary>
		public static void DeCompressFile(string pstrCompressedFilePath, string pstrDeCompressedFilePath, bool pblnDeleteSourceFile)
		{
			SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, string.Concat(new string[]
			{
				" Preparing to DeCompress file '",
				pstrCompressedFilePath,
				"' to '",
				pstrDeCompressedFilePath,
				"' ."
			}));
			if (System.IO.File.Exists(pstrDeCompressedFilePath))
			{
				System.IO.File.Delete(pstrDeCompressedFilePath);
			}
			if (!System.IO.Directory.Exists(new System.IO.FileInfo(pstrDeCompressedFilePath).DirectoryName))
			{
				System.IO.Directory.CreateDirectory(new System.IO.FileInfo(pstrDeCompressedFilePath).DirectoryName);
			}
			System.IO.FileStream fileStream = null;
			System.IO.FileStream fileStream2 = null;
			try
			{
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Opening the source file stream.");
				fileStream = new System.IO.FileStream(pstrCompressedFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Preparing to write the decompressed data to '" + pstrDeCompressedFilePath + "'.");
				fileStream2 = new System.IO.FileStream(pstrDeCompressedFilePath, System.IO.FileMode.Create);
				BELVATEC.Utilities.FileUtilities.DeCompressFile(fileStream, fileStream2);
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Close();
					fileStream = null;
				}
				if (fileStream2 != null)
				{
					fileStream2.Close();
					fileStream2 = null;
				}
			}
			if (pblnDeleteSourceFile)
			{
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Deleting the Source file '" + pstrCompressedFilePath + "'.");
				System.IO.File.Delete(pstrCompressedFilePath);
			}
		}
		/// <summary>
		/// Checks the input for the header, then either copies the whole input from position 0 or
		/// parses the header, verifies the MD5 and inflates. The input must be seekable because
		/// Position is read and set.
		/// </summary>
		public static void DeCompressFile(System.IO.Stream pobjInputStream, System.IO.Stream pobjOuputStream)
		{
			if (!BELVATEC.Utilities.FileUtilities.IsFileCompressed(pobjInputStream))
			{
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "File is not compressed, copying source stream to target stream.");
				// IsFileCompressed already consumed up to 14 bytes, so the copy rewinds to the
				// start.
				pobjInputStream.Position = 0L;
				byte[] array = new byte[1024];
				int num = array.Length;
				while (true)
				{
					num = pobjInputStream.Read(array, 0, num);
					if (num == 0)
					{
						break;
					}
					pobjOuputStream.Write(array, 0, num);
				}
				pobjOuputStream.Flush();
				return;
			}
			System.IO.Compression.GZipStream gZipStream = null;
			try
			{
				int num = 0;
				string text = "";
				System.Collections.SortedList sortedList = new System.Collections.SortedList();
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Attempting to read the file header.");
				// The start marker was consumed by IsFileCompressed, so bytes accumulate one at a
				// time from just after it until the end marker appears. Past 4096 characters this
				// raises 6769/1857. At end of stream each Read leaves a zero byte, so a truncated
				// header also ends in that exception.
				while (text.IndexOf("#HEADER_END#") <= -1)
				{
					byte[] array = new byte[1];
					pobjInputStream.Read(array, 0, 1);
					text += System.Text.Encoding.ASCII.GetString(array);
					if (text.Length > 4096)
					{
						SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Failed to read compressed file header, unable to continue.");
						throw new BELVATEC.Common.BELVATECException(6769, 1857);
					}
				}
				// Stripping the markers leaves "1|hash,2|size". If a key repeats, its first value
				// is kept.
				text = text.Replace("#HEADER_START#", "");
				text = text.Replace("#HEADER_END#", "");
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Extracting header values.");
				string text2 = text;
				char[] separator = new char[]
				{
					','
				};
				foreach (string text3 in text2.Split(separator))
				{
					char[] separator2 = new char[]
					{
						'|'
					};
					string text4 = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(text3).Split(separator2)[0];
					char[] separator3 = new char[]
					{
						'|'
					};
					string value = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(text3).Split(separator3)[1];
					if (!sortedList.Contains(text4))
					{
						sortedList.Add(text4, value);
					}
				}
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Running a CRC check on the compressed data.");
				string value2 = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(sortedList["1"]);
				// The MD5 covers everything after the header. The position is restored so the gzip
				// stream starts at the first compressed byte.
				long position = pobjInputStream.Position;
				string text5 = BELVATEC.Utilities.FileUtilities.CreateCRCHash(pobjInputStream);
				pobjInputStream.Position = position;
				if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(value2, text5, false) != 0)
				{
					SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "CRC verification failed, unable to continue.");
					throw new BELVATEC.Common.BELVATECException(6770, 1858);
				}
				// The recorded original size bounds the loop: reading stops once that many bytes
				// are written or the gzip stream ends early.
				int num2 = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(sortedList["2"]));
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Decompressing the file stream.");
				// Without leaveOpen, closing this gzip stream also closes pobjInputStream.
				gZipStream = new System.IO.Compression.GZipStream(pobjInputStream, System.IO.Compression.CompressionMode.Decompress);
				num = 0;
				while (num < num2)
				{
					byte[] array;
					if (checked(num2 - num) > BUFFER_LENGTH)
					{
						array = new byte[BUFFER_LENGTH];
					}
					else
					{
						array = new byte[checked(num2 - num - 1 + 1)];
					}
					int num3 = gZipStream.Read(array, 0, array.Length);
					if (num3 == 0)
					{
						break;
					}
					pobjOuputStream.Write(array, 0, num3);
					num += num3;
				}
				gZipStream.Close();
				gZipStream = null;
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "File decompression failed.");
				throw new BELVATEC.Common.BELVATECException(6771, 1859, ex2);
			}
			finally
			{
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Cleaning up the streams.");
				if (gZipStream != null)
				{
					gZipStream.Close();
					gZipStream = null;
				}
			}
		}
		/// <summary>
		/// Writes to TEMP\&lt;new GUID&gt;\&lt;source file name&gt;, with DeCompressFile creating
		/// that folder, and returns that path.
		/// </summary>
		public static string DeCompressFileToTempDir(string pstrCompressedFilePath)
		{
			string text = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("TEMP"), System.IO.Path.Combine(System.Guid.NewGuid().ToString(), new System.IO.FileInfo(pstrCompressedFilePath).Name));
			BELVATEC.Utilities.FileUtilities.DeCompressFile(pstrCompressedFilePath, text);
			return text;
		}
		public static string CompressFileToTempDir(string pstrUnCompressedFileSourcePath)
		{
			return BELVATEC.Utilities.FileUtilities.CompressFileToTempDir(pstrUnCompressedFileSourcePath, false);
		}
		public static string CompressFileToTempDir(string pstrUnCompressedFileSourcePath, bool pblnDeleteSourceFile)
		{
			string text = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("TEMP"), System.IO.Path.Combine(System.Guid.NewGuid().ToString(), new System.IO.FileInfo(pstrUnCompressedFileSourcePath).Name));
			BELVATEC.Utilities.FileUtilities.CompressFile(pstrUnCompressedFileSourcePath, text, pblnDeleteSourceFile);
			return text;
		}
		/// <summary>
		/// Returns false for a missing path without opening it; otherwise it checks the file's
		/// first bytes and closes the file.
		/// </summary>
		public static bool IsFileCompressed(string pstrFilePath)
		{
			SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Checking compression status of file: '" + pstrFilePath + "'.");
			bool result = false;
			bool flag = false;
			System.IO.FileStream fileStream = null;
			if (!System.IO.File.Exists(pstrFilePath))
			{
			}
			else
			{
				try
				{
					SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Opening the file stream.");
					fileStream = new System.IO.FileStream(pstrFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					flag = BELVATEC.Utilities.FileUtilities.IsFileCompressed(fileStream);
					fileStream.Close();
					fileStream = null;
				}
				finally
				{
					if (fileStream != null)
					{
						fileStream.Close();
						fileStream = null;
					}
				}
				result = flag;
			}
			return result;
		}
		/// <summary>
		/// Reads 14 bytes, the length of HEADER_START, from the current position and compares them
		/// case-sensitively. The position moves forward, so callers that need the start must
		/// rewind. A stream shorter than 14 bytes leaves trailing zeros and reports false.
		/// </summary>
		public static bool IsFileCompressed(System.IO.Stream pobjStream)
		{
			SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Attempting to read the file header.");
			bool result = false;
			byte[] array = new byte[checked("#HEADER_START#".Length - 1 + 1)];
			pobjStream.Read(array, 0, array.Length);
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(System.Text.Encoding.ASCII.GetString(array), "#HEADER_START#", false) == 0)
			{
				result = true;
			}
			if (result)
			{
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "File is compressed.");
			}
			else
			{
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "File is not compressed.");
			}
			return result;
		}
		/// <summary>
		/// Returns the Base64 MD5 of the stream from its current position to its end, leaving the
		/// position at the end.
		/// </summary>
		private static string CreateCRCHash(System.IO.Stream lobjInputFile)
		{
			System.Security.Cryptography.MD5CryptoServiceProvider mD5CryptoServiceProvider = new System.Security.Cryptography.MD5CryptoServiceProvider();
			string text = System.Convert.ToBase64String(mD5CryptoServiceProvider.ComputeHash(lobjInputFile));
			if (text.IndexOf(',') > 0)
			{
				text.Replace(",", "");
			}
			mD5CryptoServiceProvider = null;
			return text;
		}
		public static string DownloadFileToTempDir(string pstrFileDownloadURL)
		{
			return BELVATEC.Utilities.FileUtilities.DownloadFileToTempDir(pstrFileDownloadURL, false);
		}
		public static string DownloadFileToTempDir(string pstrFileDownloadURL, bool pblnKeepFileCompressed)
		{
			// Takes the text after the last '/' as the file name, so "files/report.dat" gives
			// "report.dat". With no '/', the whole string is used.
			string text = pstrFileDownloadURL.Substring(checked(pstrFileDownloadURL.LastIndexOf("/") + 1), checked(pstrFileDownloadURL.Length - pstrFileDownloadURL.LastIndexOf("/") - 1));
			string text2 = System.IO.Path.Combine(System.IO.Path.GetTempPath(), text);
			BELVATEC.Utilities.FileUtilities.DownloadFile(pstrFileDownloadURL, text2, pblnKeepFileCompressed);
			return text2;
		}
		public static void DownloadFile(string pstrFileDownloadURL, string pstrDownloadPath)
		{
			BELVATEC.Utilities.FileUtilities.DownloadFile(pstrFileDownloadURL, pstrDownloadPath, false);
		}
		public static void DownloadFile(string pstrFileDownloadURL, string pstrDownloadPath, bool pblnKeepFileCompressed)
		{
			if (System.IO.File.Exists(pstrDownloadPath))
			{
				System.IO.File.Delete(pstrDownloadPath);
			}
			SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Validating URL '" + pstrFileDownloadURL + "'.");
			// Default of 40000 ms. A parseable FileServiceTimeout setting is read in seconds, so
			// "30" becomes 30000.
			int num = 40000;
			string text = System.Configuration.ConfigurationManager.AppSettings["FileServiceTimeout"];
			if (!(text == null))
			{
				int num2;
				bool flag = int.TryParse(text, out num2);
				if (flag)
				{
					num = checked(num2 * 1000);
				}
			}
			TransactionHelper.AcceptSSLCertificatePolicy(pstrFileDownloadURL);
			string text2 = System.Environment.GetEnvironmentVariable("TEMP");
			Guid guid = System.Guid.NewGuid();
			// A fresh GUID folder under TEMP holds the raw download, so the target path is written
			// only after WebClient.DownloadFile completes.
			string text3 = System.IO.Path.Combine(text2, guid.ToString());
			try
			{
				System.IO.Directory.CreateDirectory(text3);
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(pstrDownloadPath);
				if (!System.IO.Directory.Exists(fileInfo.DirectoryName))
				{
					System.IO.Directory.CreateDirectory(fileInfo.DirectoryName);
				}
				string text4 = System.IO.Path.Combine(text3, fileInfo.Name);
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, string.Concat(new string[]
				{
					"Downloading file from '",
					pstrFileDownloadURL,
					"' to '",
					text4,
					"'."
				}));
				System.Net.WebClient webClient = new System.Net.WebClient();
				// The request bypasses caching and uses the current user's default credentials and
				// the system proxy.
				webClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
				webClient.Credentials = System.Net.CredentialCache.DefaultCredentials;
				webClient.Proxy = System.Net.WebRequest.DefaultWebProxy;
				webClient.DownloadFile(pstrFileDownloadURL, text4);
				webClient = null;
				if (!pblnKeepFileCompressed)
				{
					SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Decompressing the downloaded file to '" + pstrDownloadPath + "'.");
					// Decompression deletes the downloaded copy afterwards. Files without the
					// header are copied through.
					BELVATEC.Utilities.FileUtilities.DeCompressFile(text4, pstrDownloadPath, true);
				}
				else
				{
					SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Moving the downloaded file to '" + pstrDownloadPath + "'.");
					System.IO.File.Move(text4, pstrDownloadPath);
				}
			}
			catch (System.Net.WebException ex)
			{
				System.Net.WebException ex2 = ex;
				System.Net.WebExceptionStatus status = ex2.Status;
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "DownloadFile: Failed to download file to server. Web Exception Status: " + status.ToString());
				SPF.Diagnostics.Tracing.Error(SPF.Diagnostics.TracingTypes.Core, ex2);
				// A 404 is recognised by its message text and raises 16104/2243 instead of
				// 6717/1855. Both carry the lower-cased URL and the WebException status.
				if (ex2.Message.Contains("(404) Not Found"))
				{
					SPF.Diagnostics.Tracing.Warning(SPF.Diagnostics.TracingTypes.Core, "No File Service available at specified address: " + pstrFileDownloadURL.ToLower());
					Exception innerEx = new Exception("File download failed.", ex2);
					throw new BELVATEC.Common.BELVATECException(16104, 2243, new string[] { pstrFileDownloadURL.ToLower(), "Web Exception Status: " + status.ToString() }, ref innerEx);
				}
				Exception innerException = ex2;
				throw new BELVATEC.Common.BELVATECException(6717, 1855, new string[] { pstrFileDownloadURL.ToLower(), "Web Exception Status: " + status.ToString() }, ref innerException);
			}
			catch (Exception ex)
			{
				// Any other failure, including exceptions from DeCompressFile, is logged and
				// wrapped as 6717/1855.
				Exception ex3 = ex;
				SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "DownloadFile: Failed to download file to server");
				SPF.Diagnostics.Tracing.Error(SPF.Diagnostics.TracingTypes.Core, ex3);
				throw new BELVATEC.Common.BELVATECException(6717, 1855, ex3);
			}
			finally
			{
				// The scratch folder is removed only when it is empty, so a download left in it
				// after a failure stays.
				if (System.IO.Directory.Exists(text3))
				{
					if (System.IO.Directory.GetFiles(text3).Length == 0)
					{
						System.IO.Directory.Delete(text3);
					}
				}
				System.GC.Collect();
			}
			SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Core, "Transaction complete.");
		}
		public static void UploadFile(string pstrSessionID, string pstrUploadURL, string pstrUploadFilePath)
		{
			BELVATEC.Utilities.FileUtilities.UploadFile(pstrSessionID, pstrUploadURL, pstrUploadFilePath, 0);
		}
		public static void UploadFile(string pstrSessionID, string pstrUploadURL, string pstrUploadFilePath, int pintTimeOutMilliseconds)
		{
			BELVATEC.Utilities.FileUtilities.UploadFile(pstrSessionID, pstrUploadURL, pstrUploadFilePath, pintTimeOutMilliseconds, false);
		}
		/// <summary>
		/// Each call runs one complete upload transaction for a single file: set the timeout,
		/// start, add the file, then end. The shorter overloads pass a timeout of 0 and keep the
		/// local file.
		/// </summary>
		public static void UploadFile(string pstrSessionID, string pstrUploadURL, string pstrUploadFilePath, int pintTimeOutMilliseconds, bool pblnRemoveLocalFile)
		{
			BELVATEC.Utilities.FileTransactionClasses.UploadTransaction uploadTransaction = new BELVATEC.Utilities.FileTransactionClasses.UploadTransaction();
			uploadTransaction.Timeout = pintTimeOutMilliseconds;
			uploadTransaction.StartTransaction(pstrSessionID, pstrUploadURL);
			uploadTransaction.AddFile(pstrUploadFilePath);
			uploadTransaction.EndTransaction(pblnRemoveLocalFile);
		}
	}
}
