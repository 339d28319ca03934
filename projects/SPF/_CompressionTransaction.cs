/*
 * Declares a late-bound COM dispatch interface for compressing and decompressing files, with
 * explicit dispatch ids one to seven. Overloads add a flag named for deleting the source file, the
 * two temp-dir methods return a string, and IsFileCompressed tests a single path.
 */
using System;
using System.Runtime.InteropServices;

[Guid("cca10859-e6e7-435d-846b-0ccb5627598c")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[CLSCompliant(false)]
public interface _CompressionTransaction
{
    [DispId(1)]
    void CompressFile(string pstrUnCompressedFileSourcePath, string pstrCompressedFileTargetPath);
    [DispId(2)]
    void CompressFile(string pstrUnCompressedFileSourcePath, string pstrCompressedFileTargetPath, bool pblnDeleteSourceFile);
    [DispId(3)]
    void DeCompressFile(string pstrCompressedFilePath, string pstrDeCompressedFilePath);
    [DispId(4)]
    void DeCompressFile(string pstrCompressedFilePath, string pstrDeCompressedFilePath, bool pblnDeleteSourceFile);
    [DispId(5)]
    string DeCompressFileToTempDir(string pstrCompressedFilePath);
    [DispId(6)]
    string CompressFileToTempDir(string pstrUnCompressedFileSourcePath);
    [DispId(7)]
    bool IsFileCompressed(string pstrFilePath);
}
