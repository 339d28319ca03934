/*
 * Exercises the file transaction classes directly. CompressionTransaction is round-tripped on a
 * local file. UploadTransaction and DownloadTransaction are run against the site's file service,
 * and uploads also against a local HttpListener that always reports failure. An upload goes
 * StartTransaction with a session id and the Upload.aspx address, then AddFile, then
 * EndTransaction.
 */
using System;
using System.IO;
using BELVATEC.Utilities.FileTransactionClasses;
using Xunit;

/// <summary>SPF's COM file transactions: compression, and upload / download through the site's file service.</summary>
[Collection("SPF site")]
public class FileTransactionTests
{
    private readonly StandInSiteFixture mobjSite;
    public FileTransactionTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    [Fact]
    public void Compression_RoundTrips()
    {
        // 5003 characters, almost all one repeated letter, so the compressed file ends up well
        // under 5000 bytes.
        string source = mobjSite.NewFile("report.txt", new string('x', 5000) + "end");
        string packed = source + ".gz";
        var compression = new CompressionTransaction();
        compression.CompressFile(source, packed);
        Assert.True(compression.IsFileCompressed(packed));
        Assert.True(new FileInfo(packed).Length < 5000);
        string unpacked = source + ".out";
        compression.DeCompressFile(packed, unpacked);
        Assert.Equal(File.ReadAllText(source), File.ReadAllText(unpacked));
    }

    [Fact]
    public void Upload_ThenDownload_ThroughTheFileService()
    {
        var adapter = mobjSite.Login();
        string name = "routine-" + Guid.NewGuid().ToString("N") + ".prg";
        string source = mobjSite.NewFile(name, "MOVE X10 Y20");

        var upload = new UploadTransaction { Timeout = 20000 };
        upload.StartTransaction(adapter.SPFSession.SessionID, "http://" + mobjSite.Site.Host + "/" + mobjSite.Site.Name + "/Upload.aspx");
        upload.AddFile(source);
        upload.EndTransaction(false);
        // UploadedFilePath maps the uploaded name to the place where the site keeps the file.
        string stored = mobjSite.Site.UploadedFilePath(name);
        Assert.True(File.Exists(stored));

        // The file service keeps what was sent (compressed); the download decompresses it.
        var file = SPF.Client.Schema.Utilities.CreateObject(adapter.SPFSession, "RENVATECFile", name, "");
        ((SPF.Client.Schema.Interface.ISPFFile)file.Interfaces["ISPFFile"]).SetFileInfo(new FileInfo(stored));
        ((SPF.Client.Schema.Interface.ISPFFile)file.Interfaces["ISPFFile"]).UploadToLocalFileService(adapter.SPFSession.GetObjectByUID("VLT_RENVATECVault"));
        // The target is a fresh subfolder of the work folder, so the file read back is the one
        // just downloaded.
        string target = Path.Combine(mobjSite.Work, Guid.NewGuid().ToString("N"), name);
        new DownloadTransaction().DownloadFile(((SPF.Client.Schema.Interface.ISPFFile)file.Interfaces["ISPFFile"]).URL, target);
        Assert.Equal("MOVE X10 Y20", File.ReadAllText(target));
        adapter.Logout();
    }

    [Fact]
    public void Upload_ThatTheFileServiceReportsAsFailed_WithoutAReason_FailsAndKeepsTheLocalFile()
    {
        // A file service that takes the upload but answers Success False with no ERROR element.
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        // Listening on port 0 lets the system pick a free port; the probe is stopped so that
        // HttpListener can bind that port next.
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var service = new System.Net.HttpListener();
        service.Prefixes.Add("http://127.0.0.1:" + port + "/");
        service.Start();
        System.Threading.Tasks.Task.Run(() =>
        {
            // GetContext throws once Stop is called, which ends the loop through the catch.
            while (service.IsListening)
            {
                System.Net.HttpListenerContext ctx;
                try { ctx = service.GetContext(); } catch (Exception) { return; }
                ctx.Request.InputStream.CopyTo(Stream.Null);
                // HEAD requests get an empty body with a length of 0.
                byte[] reply = System.Text.Encoding.UTF8.GetBytes(ctx.Request.HttpMethod == "HEAD" ? "" : "<Reply><Success>False</Success></Reply>");
                ctx.Response.ContentLength64 = reply.Length;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        });
        try
        {
            string source = mobjSite.NewFile("routine.prg", "MOVE X10 Y20");
            var upload = new UploadTransaction { Timeout = 20000 };
            upload.StartTransaction("session", "http://127.0.0.1:" + port + "/site/Upload.aspx");
            upload.AddFile(source);
            // EndTransaction(true) is expected to throw when the reply reports False, even though
            // no reason is given.
            Assert.ThrowsAny<Exception>(() => upload.EndTransaction(true));
            // The source file is still in place with its content after the failed upload.
            Assert.Equal("MOVE X10 Y20", File.ReadAllText(source));
        }
        finally { service.Stop(); }
    }

    [Fact]
    public void Upload_OfAMissingFile_IsRefused()
    {
        var upload = new UploadTransaction();
        upload.StartTransaction("session", "http://" + mobjSite.Site.Host + "/Upload.aspx");
        // AddFile of a path that does not exist throws, without EndTransaction ever being called.
        Assert.ThrowsAny<Exception>(() => upload.AddFile(Path.Combine(mobjSite.Work, "missing.prg")));
    }
}
