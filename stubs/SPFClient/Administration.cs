// Stand-in for the PLM server client SDK (SPF.Client.Administration, SPF.Client.Configuration, SPF.Client):
// connection, login, session, server requests and queries. Requests go to the in-process stand-in
// server (SPF.Client.StandIn.ServerSite) named by host and site.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SPF.Client.Configuration;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using SPF.Client.StandIn;

namespace SPF.Client
{
    /// <summary>The desktop client application, passed to dialogs that report errors.</summary>
    public class SPFWindowsClient
    {
        public string Name => "SPF Windows Client";
    }
}

namespace SPF.Client.Administration
{
    /// <summary>A server entry of a connection: display name, host and site.</summary>
    public class SPFServer
    {
        public SPFServer(string pstrName, string pstrHost, string pstrSite) { Name = pstrName; Host = pstrHost; Site = pstrSite; }
        public string Name { get; }
        public string Host { get; }
        public string Site { get; }
        public bool Trusted => ServerSite.Find(Host, Site)?.Trusted ?? false;
        public bool AutoLogin => ServerSite.Find(Host, Site)?.AutoLogin ?? false;

        /// <summary>True when the site trusts Windows logins and knows the current Windows user.</summary>
        public bool IsAuthenticated_Trusted() => Trusted && ServerSite.Find(Host, Site).HasUser(Environment.UserName);
        public bool IsAuthenticated_NotTrusted() => false;
    }

    public class SPFServers
    {
        private readonly List<SPFServer> mcolServers = new List<SPFServer>();
        public int Add(ref SPFServer pobjServer) { mcolServers.Add(pobjServer); return mcolServers.Count - 1; }
        public int SelectedIndex { get; set; } = -1;
        public SPFServer SelectedServer => SelectedIndex >= 0 && SelectedIndex < mcolServers.Count ? mcolServers[SelectedIndex] : null;
        public int Count => mcolServers.Count;
    }

    /// <summary>A connection to one of its servers; Login opens a session there.</summary>
    public class SPFConnection
    {
        public SPFServers Servers { get; } = new SPFServers();
        public string CalledFrom { get; set; }
        public int DebugLevel { get; set; }
        public string DebugLogDirectory { get; set; }
        public int HttpSubmitTimeout { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public SPFSession Login(string pstrUser, string pstrPassword, string pstrRole, string pstrPlant, string pstrArea, string pstrUnit, bool pblnForce, string pstrHostName)
        {
            var server = Servers.SelectedServer ?? throw new InvalidOperationException("No server is selected.");
            var site = ServerSite.Find(server.Host, server.Site)
                ?? throw new System.Net.WebException("Unable to connect to the remote server " + server.Host + "/" + server.Site + ".", System.Net.WebExceptionStatus.ConnectFailure);
            var user = site.LogOn(pstrUser, pstrPassword, pstrHostName);
            return new SPFSession(this, site, user);
        }
    }

    /// <summary>A signed-in user's session on a site.</summary>
    public class SPFSession
    {
        internal SPFSession(SPFConnection pobjConnection, ServerSite pobjSite, ObjectData pobjUser)
        {
            Connection = pobjConnection; Site = pobjSite;
            SessionID = Guid.NewGuid().ToString();
            Site.OpenSession(SessionID, pobjUser.Name);
            User = (ISPFLoginUser)Wrap(pobjUser).Interfaces["ISPFLoginUser", true];
            var me = this;
            RoleCollection = new ObjectDictionary(ref me);
        }

        internal ServerSite Site { get; }
        internal SPFObject Wrap(ObjectData pobjData) => new SPFObject(this, pobjData.Clone());

        public SPFConnection Connection { get; }
        public string SessionID { get; }
        public ISPFLoginUser User { get; }
        public bool Connected => Site.IsOpen(SessionID);
        public ClientSchema ClientSchema => new ClientSchema(this);
        public bool IgnoreConfig { get; set; }
        public SPFConfiguration ConfigurationQuery { get; set; }
        public SPFConfiguration ConfigurationCreate { get; set; }
        public IObject ConfigurationTop => GetObjectByUIDAndDomain("CF_ConfigurationTop", "SPFREFERENCE");
        public IObjectDictionary RoleCollection { get; set; }
        public MasterCollection MasterCollection { get; } = new MasterCollection();
        public Dictionary<string, int> InterfaceAccessLevels { get; } = new Dictionary<string, int>();
        public bool AutoRefreshInbox { get; set; }
        public bool QueryBySelectedConfigsOnly { get; set; }
        public bool UserInboxConfigurationFiltering { get; set; }
        public bool DisplayInternalNames { get; set; }

        public ServerRequest CreateRequest(string pstrMethod) => new ServerRequest(this, pstrMethod);

        public StructuredObjectContainer InstantiateContainer(XmlNode pobjNode)
            => new StructuredObjectContainer(this, pobjNode == null ? Enumerable.Empty<IObject>() : pobjNode.ChildNodes.OfType<XmlElement>().Select(e => (IObject)new SPFObject(this, ObjectData.FromXml(e))));

        public ObjectDictionary InstantiateObjects(XmlNodeList pobjNodes)
            => new ObjectDictionary(this, pobjNodes.OfType<XmlElement>().Select(e => (IObject)new SPFObject(this, ObjectData.FromXml(e))));

        public IObject GetObjectByUID(string pstrUID) { var d = Site.Get(pstrUID); return d == null ? null : Wrap(d); }

        public IObject GetObjectByUIDAndDomain(string pstrUID, string pstrDomain)
        {
            var d = Site.Get(pstrUID);
            return d == null || (!string.IsNullOrEmpty(pstrDomain) && d.Get("IObject", "DomainUID") != pstrDomain) ? null : Wrap(d);
        }

        public IObjectDictionary GetObjectsByUID(string pstrUID) => new ObjectDictionary(this, Site.Query(d => d.UID == pstrUID).Select(d => (IObject)Wrap(d)));

        /// <summary>Objects that realize the interface and whose name matches ("*" is a wildcard).</summary>
        public IObjectDictionary GetObjectsByName(string pstrName, string pstrInterface)
            => new ObjectDictionary(this, Site.Query(d => d.Has(pstrInterface) && ServerSite.Like(d.Name, pstrName)).Select(d => (IObject)Wrap(d)));

        public IObject GetObjectByName(string pstrName, string pstrInterface) { var r = GetObjectsByName(pstrName, pstrInterface); return r.Count > 0 ? r[0] : null; }

        public QueryRequest.ConfigBehaviour GetQueryConfigBehaviourFromString(string pstrValue)
            => Enum.TryParse(pstrValue, true, out QueryRequest.ConfigBehaviour b) ? b : QueryRequest.ConfigBehaviour.Default;
    }

    /// <summary>The class definitions of the site's schema.</summary>
    public class ClientSchema
    {
        private readonly SPFSession mobjSession;
        internal ClientSchema(SPFSession pobjSession) { mobjSession = pobjSession; }

        public IClassDef Item(string pstrClassDef)
        {
            var def = mobjSession.GetObjectByName(pstrClassDef, "IClassDef") ?? throw new ArgumentException("The class definition " + pstrClassDef + " is not in the schema.");
            return (IClassDef)def.Interfaces["IClassDef"];
        }

        public StructuredObjectContainer Container => new StructuredObjectContainer(mobjSession, mobjSession.Site.Query(d => d.Has("IClassDef")).Select(d => (IObject)mobjSession.Wrap(d)));
    }

    public class MasterCollection
    {
        public DateTime ConfigItemsMarkedOutOfDate { get; private set; }
        public void MarkConfigItemsOutOfDate() { ConfigItemsMarkedOutOfDate = DateTime.UtcNow; }
    }

    /// <summary>A call of a server method: query elements in, a Reply document out.</summary>
    public class ServerRequest
    {
        private readonly SPFSession mobjSession;
        private readonly XmlElement mobjQuery;

        public ServerRequest(SPFSession pobjSession, string pstrMethod) : this(pobjSession, pstrMethod, false) { }

        public ServerRequest(SPFSession pobjSession, string pstrMethod, bool pblnQueryBySelectedConfigsOnly)
        {
            mobjSession = pobjSession; Method = pstrMethod;
            Request = new XmlDocument();
            mobjQuery = Request.CreateElement("Query");
            mobjQuery.SetAttribute("Method", pstrMethod);
            Request.AppendChild(mobjQuery);
        }

        public string Method { get; }
        public XmlDocument Request { get; }
        public XmlDocument Response { get; private set; }

        public void AddQueryElement(string pstrName, string pstrValue)
        {
            var e = Request.CreateElement(pstrName);
            e.InnerText = pstrValue ?? "";
            mobjQuery.AppendChild(e);
        }

        public void AddQueryElement(XmlNode pobjNode) { mobjQuery.AppendChild(Request.ImportNode(pobjNode, true)); }

        public void Execute() { Response = mobjSession.Site.Execute(mobjSession, Method, Request); }

        public void ExecuteAsync() { Execute(); }

        public bool HasFailures() => Response?.SelectSingleNode("/Reply/Failures/Failure") != null;
        public bool HasExceptions() => Response?.SelectSingleNode("/Reply/Exceptions/Exception") != null;
        public Exception GetFailureException() => GetExceptions("/Reply/Failures/Failure").FirstOrDefault();
        public List<Exception> GetFailureExceptions() => GetExceptions(HasFailures() ? "/Reply/Failures/Failure" : "/Reply/Exceptions/Exception");

        private List<Exception> GetExceptions(string pstrPath)
        {
            var list = new List<Exception>();
            if (Response != null)
                foreach (XmlElement f in Response.SelectNodes(pstrPath))
                    list.Add(new ServerFailureException(f.GetAttribute("Number"), f.InnerText));
            return list;
        }
    }

    /// <summary>A failure or exception the server reported for a request.</summary>
    public class ServerFailureException : Exception
    {
        public ServerFailureException(string pstrNumber, string pstrMessage) : base(pstrMessage) { Number = pstrNumber; }
        public string Number { get; }
    }

    /// <summary>A query over the site's objects: all criteria must hold.</summary>
    public class QueryRequest
    {
        public enum ConfigBehaviour { Default, IgnoreConfig, UseConfig, QueryBySelectedConfigsOnly }

        private readonly SPFSession mobjSession;
        private readonly List<Func<ObjectData, bool>> mcolCriteria = new List<Func<ObjectData, bool>>();

        public QueryRequest(SPFSession pobjSession, bool pblnCountOnly) { mobjSession = pobjSession; CountOnly = pblnCountOnly; }

        public QueryRequest(SPFSession pobjSession, bool pblnCountOnly, string pstrQueryType, string pstrClassDef, bool pblnRestricted, ISPFGUIAccessControl pobjAccessControl, ConfigBehaviour peBehaviour)
            : this(pobjSession, pblnCountOnly)
        {
            if (!string.IsNullOrEmpty(pstrClassDef)) mcolCriteria.Add(d => d.ClassDefinitionUID == pstrClassDef);
        }

        public bool CountOnly { get; }

        public void AddQueryInterface(string pstrInterface) => mcolCriteria.Add(d => d.Has(pstrInterface));

        public void AddQueryProperty(string pstrProperty, string pstrValue)
            => mcolCriteria.Add(d => d.Interfaces.Values.Any(p => p.ContainsKey(pstrProperty) && ServerSite.Like(p[pstrProperty], pstrValue)));

        public void AddQueryProperty(string pstrProperty, string pstrValue, string pstrOperator, int pintLevel) => AddQueryProperty(pstrProperty, pstrValue);

        public void AddQueryPropertyWithCriteria(string pstrInterface, string pstrProperty, string pstrOperator, string pstrValue)
            => mcolCriteria.Add(d => ServerSite.Compare(d.Get(pstrInterface, pstrProperty), pstrOperator, pstrValue));

        /// <summary>Objects related by the relation ("+" from end 1, "-" from end 2) to an object whose property matches.</summary>
        public void AddQueryRelDef(string pstrRelDef, string pstrDirection, string pstrProperty, string pstrValue, int pintLevel)
        {
            var site = mobjSession.Site;
            mcolCriteria.Add(d => site.RelsOf(d.UID, pstrDirection != "-").Any(r =>
            {
                if (r.Get("IRel", "DefUID") != pstrRelDef) return false;
                var other = site.Get(r.Get("IRel", pstrDirection != "-" ? "UID2" : "UID1"));
                return other != null && other.Interfaces.Values.Any(p => p.ContainsKey(pstrProperty) && ServerSite.Like(p[pstrProperty], pstrValue));
            }));
        }

        public QueryResult ExecuteQuery()
            => new QueryResult(new ObjectDictionary(mobjSession, mobjSession.Site.Query(d => d.ClassDefinitionUID != "Rel" && mcolCriteria.All(c => c(d))).Select(d => (IObject)mobjSession.Wrap(d))));
    }

    public class QueryResult
    {
        internal QueryResult(IObjectDictionary pobjObjects) { IObjectDictionary = pobjObjects; }
        public IObjectDictionary IObjectDictionary { get; }
        public int Count => IObjectDictionary.Count;
    }
}

namespace SPF.Client.Configuration
{
    /// <summary>A configuration (the plant a session queries or creates in), read from its configuration element.</summary>
    public class SPFConfiguration
    {
        public SPFConfiguration(ref Administration.SPFSession pobjSession, ref XmlElement pobjConfigurationNode)
        {
            Node = pobjConfigurationNode;
            var objectNode = pobjConfigurationNode?.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            var item = objectNode == null ? null : pobjSession.GetObjectByUID(ObjectData.FromXml(objectNode).UID);
            Levels = new ConfigurationLevels(item == null ? null : new ConfigurationLevel(item));
        }

        public XmlElement Node { get; }
        public ConfigurationLevels Levels { get; }
    }

    public class ConfigurationLevels
    {
        internal ConfigurationLevels(ConfigurationLevel pobjPlant) { Plant = pobjPlant; }
        public ConfigurationLevel Plant { get; }
    }

    public class ConfigurationLevel
    {
        internal ConfigurationLevel(IObject pobjItem) { ConfigItem = pobjItem; }
        public IObject ConfigItem { get; }
    }
}
