using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace BELVATEC.Utilities.FileTransactionClasses
{
    /// <summary>Compression transaction class.</summary>
    /// <example>
    /// This example demonstrates carrying out a compression transaction.
    /// <code>
    /// BELVATECFileTransaciton.CompressionTransaction objCompressionTrans = null;
    /// try
    /// {
    /// objCompressionTrans = new BELVATECFileTransaction.CompressionTransaction();
    /// objCompressionTrans.CompressFile("c:\\Temp\\BELVATECInstallv2.0.4.exe", "c:\\Temp\\BELVATECInstallv2.0.4.exe.inexus");
    /// }
    /// catch(Exception ex)
    /// {
    /// Error.Raise(Information.Err().Number, "FileTransactionClasses", Information.Err().Description);
    /// }
    /// finally
    /// {
    /// objCompressionTrans = null;
    /// }
    /// </code>
    /// </example>
    [Guid("54e474d1-5a54-42f2-a63c-bde073aa5bd8")]
    [ProgId("BELVATECFileTransaction.CompressionTransaction")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CompressionTransaction: _CompressionTransaction
    {

        #region "public_methods"

        /// <summary>Compresses a given file using the defualt C1CompressionHandler.</summary>
        /// <exception cref="System.Exception">The source file does not exist. The target file path is not valid. The target folder does not exist</exception>
        /// <param name="pstrUnCompressedFileSourcePath">The path of the file to compress.</param>
        /// <param name="pstrCompressedFileTargetPath">The path of the file once it has been compressed.</param>
        public void CompressFile(string pstrUnCompressedFileSourcePath, string pstrCompressedFileTargetPath)
        {
            // This class exists for COM callers through its ProgId. With ClassInterfaceType.None,
            // only the members of _CompressionTransaction are visible to them. Every method
            // delegates to FileUtilities, so the behaviour and exceptions are those of
            // FileUtilities.
            BELVATEC.Utilities.FileUtilities.CompressFile(pstrUnCompressedFileSourcePath, pstrCompressedFileTargetPath);
        }

        /// <summary>Compresses a given file using the defualt C1CompressionHandler.</summary>
        /// <exception cref="System.Exception">The source file does not exist. The target file path is not valid. The target folder does not exist</exception>
        /// <param name="pstrUnCompressedFileSourcePath">The path of the file to compress.</param>
        /// <param name="pstrCompressedFileTargetPath">The path of the file once it has been compressed.</param>
        /// <param name="pblnDeleteSourceFile">If true the source file will be removed once the compression has finished.</param>
        public void CompressFile(string pstrUnCompressedFileSourcePath, string pstrCompressedFileTargetPath, bool pblnDeleteSourceFile)
        {
            // This overload adds the choice of deleting the source file. The two-argument overload
            // passes no such flag.
            BELVATEC.Utilities.FileUtilities.CompressFile(pstrUnCompressedFileSourcePath, pstrCompressedFileTargetPath, pblnDeleteSourceFile);
        }

        /// <summary>Compresses a given file using the defualt C1CompressionHandler, to the BELVATEC temp dir.</summary>
        /// <exception cref="System.Exception">If the compression transaction fails.</exception>
        /// <param name="pstrUnCompressedFileSourcePath">The path of the file to compress.</param>
        public string CompressFileToTempDir(string pstrUnCompressedFileSourcePath)
        {
            // Returns the path of the compressed file. The caller owns that file and its cleanup.
            // UploadTransaction deletes the containing folder after use.
            return BELVATEC.Utilities.FileUtilities.CompressFileToTempDir(pstrUnCompressedFileSourcePath);
        }

        /// <summary>Decompresses a given file from the BELVATEC temp.</summary>
        /// <exception cref="System.Exception">The source file does not exist. The target file path is not valid. The target folder does not exist</exception>
        /// <param name="pstrCompressedFilePath">The path of the file to decompress.</param>
        /// <param name="pstrDeCompressedFilePath">The path of the file once it has been decompressed.</param>
        public void DeCompressFile(string pstrCompressedFilePath, string pstrDeCompressedFilePath)
        {
            // This overload passes no delete flag, so FileUtilities decides what happens to the
            // compressed source.
            BELVATEC.Utilities.FileUtilities.DeCompressFile(pstrCompressedFilePath, pstrDeCompressedFilePath);
        }


        /// <summary>Decompresses a given file from the BELVATEC temp.</summary>
        /// <exception cref="System.Exception">The source file does not exist. The target file path is not valid. The target folder does not exist</exception>
        /// <param name="pstrCompressedFilePath">The path of the file to decompress.</param>
        /// <param name="pstrDeCompressedFilePath">The path of the file once it has been decompressed.</param>
        /// <param name="pblnDeleteSourceFile">If true the source file will removed once the decompression has finished.</param>
        public void DeCompressFile(string pstrCompressedFilePath, string pstrDeCompressedFilePath, bool pblnDeleteSourceFile)
        {
            // When the flag is true, the compressed source is removed after decompression.
            BELVATEC.Utilities.FileUtilities.DeCompressFile(pstrCompressedFilePath, pstrDeCompressedFilePath, pblnDeleteSourceFile);
        }


        /// <summary>Decompresses a given file from the BELVATEC temp.</summary>
        /// <exception cref="System.Exception">If the compression transaction fails.</exception>
        /// <param name="pstrCompressedFilePath">The path of the file to decompress.</param>
        public string DeCompressFileToTempDir(string pstrCompressedFilePath)
        {
            // Returns the path of the decompressed file in the temp directory. Cleaning it up is
            // the caller's responsibility.
            return BELVATEC.Utilities.FileUtilities.DeCompressFileToTempDir(pstrCompressedFilePath);
        }

        /// <summary>Checks whether a given file is compressed.</summary>
        /// <param name="pstrFilePath">The path of the file to check.</param>
        public bool IsFileCompressed(string pstrFilePath)
        {
            // Lets callers decide whether to decompress before using a file.
            return BELVATEC.Utilities.FileUtilities.IsFileCompressed(pstrFilePath);
        }
        #endregion
    }
}
