// Stand-in for the PLM server itself (no registry serves it): one site keeps its objects and relations
// in memory, its files in a folder, answers the server methods the SPF component calls, and runs the
// site's file service (Upload.aspx / file download over HTTP) on 127.0.0.1. A site is loaded from a
// seed XML file: <Site Name=".." DefaultDomain=".."><Credential User=".." Password=".."/>
// <Container> objects </Container></Site>, objects written as in every container.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;

namespace SPF.Client.StandIn
{
    /// <summary>One site of the stand-in PLM server.</summary>
    public partial class ServerSite : IDisposable
    {
        private static readonly List<ServerSite> mcolSites = new List<ServerSite>();
        private readonly object mobjLock = new object();
        private readonly Dictionary<string, ObjectData> mcolObjects = new Dictionary<string, ObjectData>();
        private readonly Dictionary<string, string> mcolCredentials = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> mcolSessions = new Dictionary<string, string>();
        private readonly Dictionary<string, Action<SPFSession, XmlElement, XmlElement>> mcolMethods;
        private HttpListener mobjFileService;

        private ServerSite(XmlElement pobjSeed, string pstrFilesFolder)
        {
            Name = pobjSeed.GetAttribute("Name");
            DefaultDomain = pobjSeed.GetAttribute("DefaultDomain");
            Trusted = pobjSeed.GetAttribute("Trusted") == "True";
            AutoLogin = pobjSeed.GetAttribute("AutoLogin") == "True";
            FilesFolder = pstrFilesFolder;
            Directory.CreateDirectory(Path.Combine(FilesFolder, "vault"));
            Directory.CreateDirectory(Path.Combine(FilesFolder, "upload"));
            foreach (XmlElement c in pobjSeed.SelectNodes("Credential")) mcolCredentials[c.GetAttribute("User")] = c.GetAttribute("Password");
            foreach (XmlElement e in pobjSeed.SelectNodes("Container/*"))
            {
                var d = ObjectData.FromXml(e);
                // Every object of the server carries its creation date; seeded objects are created when the site loads.
                if (d.Get("IObject", "CreationDate").Length == 0) d.Interface("IObject", true)["CreationDate"] = Now();
                mcolObjects[d.UID] = d;
            }
            mcolMethods = Methods();
        }

        /// <summary>The server host clients log in with: 127.0.0.1 and the port of the site's file service.</summary>
        public string Host => FileServiceHost;
        public string Name { get; }
        public string DefaultDomain { get; }
        public bool Trusted { get; }
        public bool AutoLogin { get; }
        public string FilesFolder { get; }
        private string FileServiceHost { get; set; }
        public int ObjectCount { get { lock (mobjLock) return mcolObjects.Count; } }

        /// <summary>Loads a site from its seed file, keeps its files under the folder given, and starts its file service.</summary>
        public static ServerSite Start(string pstrSeedFile, string pstrFilesFolder)
        {
            var doc = new XmlDocument();
            doc.Load(pstrSeedFile);
            var site = new ServerSite(doc.DocumentElement, pstrFilesFolder);
            site.StartFileService(0);
            lock (mcolSites)
            {
                mcolSites.RemoveAll(s => s.Host.Equals(site.Host, StringComparison.OrdinalIgnoreCase) && s.Name.Equals(site.Name, StringComparison.OrdinalIgnoreCase));
                mcolSites.Add(site);
            }
            return site;
        }

        /// <summary>
        /// The site started under the host and name. When there is none and the host is this machine's
        /// ("127.0.0.1:port"), the site that the seed file beside the program (StandInSite.xml) names is
        /// started there, its files kept in &lt;temp&gt;/SPFStandIn/&lt;port&gt;/&lt;site&gt;: so a program that only
        /// names the server in its settings (the data server) reaches the stand-in.
        /// </summary>
        public static ServerSite Find(string pstrHost, string pstrSite)
        {
            lock (mcolSites)
                return mcolSites.FirstOrDefault(s => s.Host.Equals(pstrHost ?? "", StringComparison.OrdinalIgnoreCase) && s.Name.Equals(pstrSite ?? "", StringComparison.OrdinalIgnoreCase))
                    ?? StartSeeded(pstrHost ?? "", pstrSite ?? "");
        }

        private static ServerSite StartSeeded(string pstrHost, string pstrSite)
        {
            var port = Regex.Match(pstrHost, @"^127\.0\.0\.1:(\d+)$");
            var seedFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInSite.xml");
            if (!port.Success || !File.Exists(seedFile)) return null;
            var doc = new XmlDocument();
            doc.Load(seedFile);
            if (!doc.DocumentElement.GetAttribute("Name").Equals(pstrSite, StringComparison.OrdinalIgnoreCase)) return null;
            var site = new ServerSite(doc.DocumentElement, Path.Combine(Path.GetTempPath(), "SPFStandIn", port.Groups[1].Value, pstrSite));
            site.StartFileService(int.Parse(port.Groups[1].Value));
            mcolSites.Add(site);
            return site;
        }

        public void Dispose()
        {
            lock (mcolSites) mcolSites.Remove(this);
            try { mobjFileService?.Stop(); mobjFileService?.Close(); } catch (ObjectDisposedException) { }
        }

        /// <summary>Number of sessions open on the site.</summary>
        public int OpenSessions { get { lock (mobjLock) return mcolSessions.Count; } }

        // ---- users and sessions

        internal bool HasUser(string pstrUser) => FindUser(pstrUser) != null;

        private ObjectData FindUser(string pstrUser)
        {
            lock (mobjLock) return mcolObjects.Values.FirstOrDefault(d => d.Has("ISPFLoginUser") && d.Name.Equals(pstrUser ?? "", StringComparison.OrdinalIgnoreCase));
        }

        internal ObjectData LogOn(string pstrUser, string pstrPassword, string pstrHostName)
        {
            var user = FindUser(pstrUser);
            string password;
            bool windowsLogon = Trusted && pstrPassword == "AUTOLOGON" && pstrUser == Environment.UserName;
            if (user == null || !(windowsLogon || (mcolCredentials.TryGetValue(pstrUser, out password) && password == pstrPassword)))
                throw new UnauthorizedAccessException("Login failed: the user name or password is not correct.");
            return user;
        }

        internal bool IsOpen(string pstrSessionID) { lock (mobjLock) return mcolSessions.ContainsKey(pstrSessionID); }

        // ---- objects

        internal ObjectData Get(string pstrUID)
        {
            if (string.IsNullOrEmpty(pstrUID)) return null;
            lock (mobjLock) { ObjectData d; return mcolObjects.TryGetValue(pstrUID, out d) ? d.Clone() : null; }
        }

        internal List<ObjectData> Query(Func<ObjectData, bool> pobjFilter)
        {
            lock (mobjLock) return mcolObjects.Values.Where(pobjFilter).Select(d => d.Clone()).ToList();
        }

        /// <summary>The relations whose end 1 (or end 2) is the object.</summary>
        internal List<ObjectData> RelsOf(string pstrUID, bool pblnEnd1)
        {
            string end = pblnEnd1 ? "UID1" : "UID2";
            return Query(d => d.ClassDefinitionUID == "Rel" && d.Get("IRel", end) == pstrUID);
        }

        /// <summary>A new object of a class definition, with the interfaces the class realizes.</summary>
        internal IObject Instantiate(SPFSession pobjSession, string pstrClassDef, bool pblnAddDefaultInterfaces)
        {
            var data = new ObjectData(pstrClassDef);
            var classDef = Query(d => d.Has("IClassDef") && d.Name == pstrClassDef).FirstOrDefault();
            if (classDef != null && pblnAddDefaultInterfaces)
                foreach (var i in classDef.Get("IClassDef", "Realizes").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    data.Interface(i.Trim(), true);
            return new SPFObject(pobjSession, data);
        }

        /// <summary>
        /// A new object of the class definition together with the objects created with it, joined by
        /// relations; the class definition lists them in SPFCreateWith as "RelDef:End1Class:End2Class;...".
        /// </summary>
        internal IObjectDictionary CreateWithRelated(SPFSession pobjSession, string pstrClassDef)
        {
            var created = new Dictionary<string, IObject> { [pstrClassDef] = Instantiate(pobjSession, pstrClassDef, true) };
            var classDef = Query(d => d.Has("IClassDef") && d.Name == pstrClassDef).FirstOrDefault();
            var result = new ObjectDictionary(ref pobjSession);
            var rels = new List<IObject>();
            foreach (var entry in (classDef?.Get("IClassDef", "SPFCreateWith") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Split(':');
                foreach (var cls in new[] { parts[1], parts[2] })
                    if (!created.ContainsKey(cls)) created[cls] = Instantiate(pobjSession, cls, true);
                rels.Add(SPF.Client.Schema.Utilities.CreateRel(pobjSession, parts[0], created[parts[1]], created[parts[2]]).IObject);
            }
            foreach (var o in created.Values) result.Add(o);
            foreach (var r in rels) result.Add(r);
            return result;
        }

        /// <summary>Applies a container: delete instructions remove objects (and their relations), other objects are created or updated.</summary>
        private void Apply(SPFSession pobjSession, XmlElement pobjContainer, XmlDocument pobjReplyDoc, XmlElement pobjCreated, XmlElement pobjUpdated)
        {
            lock (mobjLock)
            {
                var items = pobjContainer.ChildNodes.OfType<XmlElement>().Select(ObjectData.FromXml).ToList();
                foreach (var rel in items.Where(i => i.ClassDefinitionUID == "Rel"))
                    foreach (var end in new[] { "UID1", "UID2" })
                    {
                        var uid = rel.Get("IRel", end);
                        if (!mcolObjects.ContainsKey(uid) && !items.Any(i => i.UID == uid))
                            throw new InvalidOperationException("Relation " + rel.Get("IRel", "DefUID") + " refers to the unknown object " + uid + ".");
                    }
                foreach (var item in items)
                {
                    if (item.ClassDefinitionUID == SPFObject.DeleteInstructionClass)
                    {
                        Remove(item.Get("IInstruction", "TargetUID"));
                        continue;
                    }
                    ObjectData existing;
                    if (mcolObjects.TryGetValue(item.UID, out existing))
                    {
                        existing.Merge(item);
                        pobjUpdated.AppendChild(pobjReplyDoc.ImportNode(existing.ToXml(pobjReplyDoc), true));
                    }
                    else
                    {
                        Create(pobjSession, item);
                        pobjCreated.AppendChild(pobjReplyDoc.ImportNode(item.ToXml(pobjReplyDoc), true));
                    }
                }
                foreach (var rel in items.Where(i => i.ClassDefinitionUID == "Rel")) KeepLastVersion(rel.Get("IRel", "DefUID"), rel.Get("IRel", "UID1"));
            }
        }

        /// <summary>
        /// A version container (of inspection plans or routines) keeps the highest version of its
        /// members as its last version.
        /// </summary>
        private void KeepLastVersion(string pstrRelDef, string pstrContainerUID)
        {
            string[] names = pstrRelDef == "RENVATECInspectionPlanVersionsPlan" ? new[] { "IMMSInspectionPlanVersions", "MMSIPVersionsLastVersion", "IMMSInspectionPlan", "RENVATECPlannerRevision" }
                : pstrRelDef == "RENVATECProgramVersionsProgram" ? new[] { "IMMSProgramVersions", "RENVATECProgramVersionsLastVersion", "IMMSProgram", "RENVATECProgramVersion" } : null;
            ObjectData container;
            if (names == null || !mcolObjects.TryGetValue(pstrContainerUID, out container)) return;
            var versions = mcolObjects.Values.Where(r => r.ClassDefinitionUID == "Rel" && r.Get("IRel", "DefUID") == pstrRelDef && r.Get("IRel", "UID1") == pstrContainerUID)
                .Select(r => mcolObjects.TryGetValue(r.Get("IRel", "UID2"), out var m) ? m.Get(names[2], names[3]) : "").ToList();
            container.Interface(names[0], true)[names[1]] = versions.OrderBy(v => int.TryParse(v, out var n) ? n : 0).Last();
        }

        /// <summary>Stores a new object, with its domain and creation user and date.</summary>
        internal void Create(SPFSession pobjSession, ObjectData pobjItem)
        {
            var io = pobjItem.Interface("IObject", true);
            if (string.IsNullOrEmpty(pobjItem.Get("IObject", "DomainUID"))) io["DomainUID"] = DefaultDomain;
            io["CreationUser"] = pobjSession.User.IObject.Name;
            io["CreationDate"] = Now();
            lock (mobjLock)
            {
                mcolObjects[pobjItem.UID] = pobjItem;
                // A new file object takes the content the file service received under its local file name.
                var uploaded = pobjItem.Has("ISPFFile") ? UploadedFile(pobjItem.Get("ISPFFile", "SPFLocalFileName")) : null;
                if (uploaded != null && pobjItem.Get("ISPFFile", "SPFLocalFileName").Length > 0 && File.Exists(uploaded) && !File.Exists(VaultFile(pobjItem.UID)))
                    File.Move(uploaded, VaultFile(pobjItem.UID));
            }
        }

        /// <summary>A new relation of the relation definition from end 1 to end 2.</summary>
        internal static ObjectData NewRel(string pstrRelDef, string pstrUID1, string pstrUID2)
        {
            var rel = new ObjectData("Rel");
            var r = rel.Interface("IRel", true);
            r["DefUID"] = pstrRelDef; r["UID1"] = pstrUID1; r["UID2"] = pstrUID2;
            return rel;
        }

        /// <summary>Deletes an object with the relations at its ends, and its content when it is a file.</summary>
        internal void Remove(string pstrUID)
        {
            lock (mobjLock)
            {
                mcolObjects.Remove(pstrUID);
                foreach (var r in mcolObjects.Values.Where(d => d.ClassDefinitionUID == "Rel" && (d.Get("IRel", "UID1") == pstrUID || d.Get("IRel", "UID2") == pstrUID)).Select(d => d.UID).ToList())
                    mcolObjects.Remove(r);
                if (File.Exists(VaultFile(pstrUID))) File.Delete(VaultFile(pstrUID));
            }
        }

        // ---- files

        private static string Now() => DateTime.UtcNow.ToString("yyyy/MM/dd-HH:mm:ss:fff", CultureInfo.InvariantCulture);

        private string VaultFile(string pstrFileUID) => Path.Combine(FilesFolder, "vault", pstrFileUID);
        private string UploadedFile(string pstrName) => Path.Combine(FilesFolder, "upload", Path.GetFileName(pstrName));

        internal void StoreUploadedFile(FileInfo pobjFile) => File.Copy(pobjFile.FullName, UploadedFile(pobjFile.Name), true);

        internal void StoreVaultFile(string pstrVaultUID, string pstrFileUID, FileInfo pobjFile)
        {
            if (Get(pstrVaultUID) == null) throw new InvalidOperationException("The vault " + pstrVaultUID + " is not known.");
            File.Copy(pobjFile.FullName, VaultFile(pstrFileUID), true);
        }

        internal string VaultFilePath(string pstrFileUID)
        {
            var path = VaultFile(pstrFileUID);
            if (!File.Exists(path)) throw new FileNotFoundException("The file " + pstrFileUID + " is not in the vault.", path);
            return path;
        }

        /// <summary>Copies a vault file to a local path, decompressing it when it was sent compressed.</summary>
        internal void CopyVaultFile(string pstrFileUID, string pstrTarget)
        {
            using (var input = File.OpenRead(VaultFilePath(pstrFileUID)))
            using (var output = File.Create(pstrTarget))
            {
                bool gzip = input.ReadByte() == 0x1f && input.ReadByte() == 0x8b;
                input.Position = 0;
                if (gzip) using (var z = new GZipStream(input, CompressionMode.Decompress)) z.CopyTo(output);
                else input.CopyTo(output);
            }
        }

        internal string FileUrl(string pstrFileUID) => "http://" + FileServiceHost + "/" + Name + "/files/" + pstrFileUID;

        /// <summary>Path of a file uploaded to the server itself (UploadToSPFServer or the file service).</summary>
        public string UploadedFilePath(string pstrName) => UploadedFile(pstrName);

        // ---- file service: HEAD (pre-authentication), POST multipart to .../Upload.aspx, GET .../files/{uid} and .../views/{type}/{name}

        /// <summary>Starts the file service on the port given, or on a free one for 0.</summary>
        private void StartFileService(int pintPort)
        {
            var probe = new TcpListener(IPAddress.Loopback, pintPort);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            FileServiceHost = "127.0.0.1:" + port;
            mobjFileService = new HttpListener();
            mobjFileService.Prefixes.Add("http://127.0.0.1:" + port + "/");
            mobjFileService.Start();
            var thread = new Thread(ServeFiles) { IsBackground = true, Name = "SPF stand-in file service" };
            thread.Start();
        }

        private void ServeFiles()
        {
            while (mobjFileService.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = mobjFileService.GetContext(); } catch (Exception) { return; }
                try { ServeFile(ctx); }
                catch (Exception ex) { try { ctx.Response.StatusCode = 500; Write(ctx, "<Reply><Success>False</Success><ERROR>" + SecurityElement(ex.Message) + "</ERROR></Reply>"); } catch (Exception) { } }
            }
        }

        private static string SecurityElement(string s) => System.Security.SecurityElement.Escape(s);

        private void ServeFile(HttpListenerContext ctx)
        {
            var path = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod == "HEAD") { ctx.Response.StatusCode = 200; ctx.Response.Close(); return; }
            if (ctx.Request.HttpMethod == "POST" && path.EndsWith("/RENVATECUpload.aspx", StringComparison.OrdinalIgnoreCase))
            {
                // View files (e.g. myVR): stored under their file type by the remote name the client chose.
                string name; byte[] content;
                ReadMultipart(ctx.Request, out name, out content);
                var remote = Path.GetFileName(ctx.Request.Headers["RemoteFileName"] ?? name);
                var folder = Path.Combine(FilesFolder, "views", Path.GetFileName(ctx.Request.Headers["RENVATECFileType"] ?? "default"));
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, remote), content);
                Write(ctx, "<Reply><Success>True</Success><FilePath>" + SecurityElement(remote) + "</FilePath></Reply>");
                return;
            }
            if (ctx.Request.HttpMethod == "POST" && path.EndsWith("/Upload.aspx", StringComparison.OrdinalIgnoreCase))
            {
                if (!IsOpen(ctx.Request.Headers["SessionID"] ?? ""))
                {
                    Write(ctx, "<Reply><Success>False</Success><ERROR>The session is not open.</ERROR></Reply>");
                    return;
                }
                string name; byte[] content;
                ReadMultipart(ctx.Request, out name, out content);
                File.WriteAllBytes(UploadedFile(name), content);
                Write(ctx, "<Reply><Success>True</Success></Reply>");
                return;
            }
            var m = Regex.Match(path, "/files/([^/]+)$");
            var view = Regex.Match(path, "/views/([^/]+)/([^/]+)$");
            string served = m.Success ? VaultFile(m.Groups[1].Value)
                : view.Success ? Path.Combine(FilesFolder, "views", Path.GetFileName(view.Groups[1].Value), Path.GetFileName(Uri.UnescapeDataString(view.Groups[2].Value))) : null;
            if (ctx.Request.HttpMethod == "GET" && served != null && File.Exists(served))
            {
                var bytes = File.ReadAllBytes(served);
                ctx.Response.ContentType = "application/octet-stream";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
                return;
            }
            ctx.Response.StatusCode = 404;
            ctx.Response.Close();
        }

        private static void Write(HttpListenerContext ctx, string pstrText)
        {
            var bytes = Encoding.UTF8.GetBytes(pstrText);
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>Reads the one file part of a multipart/form-data body.</summary>
        private static void ReadMultipart(HttpListenerRequest pobjRequest, out string pstrName, out byte[] pbytContent)
        {
            var boundary = "--" + pobjRequest.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            byte[] body;
            using (var ms = new MemoryStream()) { pobjRequest.InputStream.CopyTo(ms); body = ms.ToArray(); }
            var latin = Encoding.GetEncoding("iso-8859-1");
            var text = latin.GetString(body);
            int start = text.IndexOf(boundary, StringComparison.Ordinal);
            int headerEnd = text.IndexOf("\n\n", start, StringComparison.Ordinal);
            int crlfEnd = text.IndexOf("\r\n\r\n", start, StringComparison.Ordinal);
            int dataStart = crlfEnd >= 0 && (headerEnd < 0 || crlfEnd < headerEnd) ? crlfEnd + 4 : headerEnd + 2;
            var header = Encoding.UTF8.GetString(latin.GetBytes(text.Substring(start, dataStart - start)));
            pstrName = Regex.Match(header, "filename=\"([^\"]*)\"").Groups[1].Value;
            int dataEnd = text.LastIndexOf(boundary, StringComparison.Ordinal);
            if (dataEnd > 0 && text[dataEnd - 1] == '\n') dataEnd--;
            if (dataEnd > 0 && text[dataEnd - 1] == '\r') dataEnd--;
            pbytContent = new byte[dataEnd - dataStart];
            Array.Copy(body, dataStart, pbytContent, 0, pbytContent.Length);
        }

        // ---- helpers shared with the client side

        /// <summary>Name match where "*" stands for any text (case-insensitive).</summary>
        internal static bool Like(string pstrValue, string pstrPattern)
        {
            if (pstrPattern == null) return true;
            if (!pstrPattern.Contains("*")) return string.Equals(pstrValue ?? "", pstrPattern, StringComparison.OrdinalIgnoreCase);
            return Regex.IsMatch(pstrValue ?? "", "^" + string.Join(".*", pstrPattern.Split('*').Select(Regex.Escape)) + "$", RegexOptions.IgnoreCase);
        }

        internal static bool Compare(string pstrValue, string pstrOperator, string pstrCriteria)
        {
            switch (pstrOperator)
            {
                case "=": return Like(pstrValue, pstrCriteria);
                case "<>": case "!=": return !Like(pstrValue, pstrCriteria);
                default:
                    int c = string.Compare(pstrValue, pstrCriteria, StringComparison.OrdinalIgnoreCase);
                    switch (pstrOperator) { case ">": return c > 0; case ">=": return c >= 0; case "<": return c < 0; case "<=": return c <= 0; }
                    throw new ArgumentException("Unknown operator " + pstrOperator);
            }
        }

        // ---- server methods

        /// <summary>Runs a server method; whatever it throws comes back as a failure of the reply.</summary>
        internal XmlDocument Execute(SPFSession pobjSession, string pstrMethod, XmlDocument pobjRequest)
        {
            var reply = new XmlDocument();
            var root = reply.CreateElement("Reply");
            reply.AppendChild(root);
            try
            {
                if (!IsOpen(pobjSession.SessionID) && pstrMethod != "DisconnectUser")
                    throw new InvalidOperationException("The session is not connected.");
                Action<SPFSession, XmlElement, XmlElement> method;
                if (!mcolMethods.TryGetValue(pstrMethod, out method))
                    throw new NotSupportedException("The server method " + pstrMethod + " is not available on site " + Name + ".");
                method(pobjSession, pobjRequest.DocumentElement, root);
            }
            catch (Exception ex)
            {
                root.RemoveAll();
                var failures = reply.CreateElement("Failures");
                var f = reply.CreateElement("Failure");
                f.SetAttribute("Number", ex.GetType().Name);
                f.InnerText = ex.Message;
                failures.AppendChild(f);
                root.AppendChild(failures);
            }
            return reply;
        }

        internal void OpenSession(string pstrSessionID, string pstrUser) { lock (mobjLock) mcolSessions[pstrSessionID] = pstrUser; }
        private void CloseSession(string pstrSessionID) { lock (mobjLock) mcolSessions.Remove(pstrSessionID); }
    }
}
