/*
 * Declares COM dispatch members for an upload flow named start, add file and end, plus a settable
 * integer Timeout.
 */
using System;
using System.Runtime.InteropServices;

[Guid("cca10859-e6e7-435d-846b-0ccb5627598a")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[CLSCompliant(false)]
public interface _UploadTransaction
{
    [DispId(1)]
    int Timeout { get; set; }

    [DispId(2)]
    void StartTransaction(string pstrSessionID, string pstrTargetURL);
    [DispId(3)]
    void AddFile(string pstrFilePath);
    [DispId(4)]
    void EndTransaction(bool pblnRemoveLocalFiles);
}
