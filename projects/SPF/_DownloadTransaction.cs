/*
 * Declares a COM dispatch interface for file download, with a second overload that adds a boolean
 * flag.
 */
using System;
using System.Runtime.InteropServices;

[Guid("cca10859-e6e7-435d-846b-0ccb5627598b")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[CLSCompliant(false)]
public interface _DownloadTransaction
{
    [DispId(1)]
    void DownloadFile(string pstrFileDownloadURL, string pstrDownloadPath);
    [DispId(2)]
    void DownloadFile(string pstrFileDownloadURL, string pstrDownloadPath, bool pblnKeepFileCompressed);
}
