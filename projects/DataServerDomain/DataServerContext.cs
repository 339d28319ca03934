/*
 * Exposes three Oracle-backed entity sets through one OpenAccess context. Each set is a queryable
 * from base.GetAll, and per-type wrappers detach, attach, add and delete objects until SaveChanges
 * writes them to the database. The connection name, backend settings and mapping source are built
 * once as statics and shared by every constructor that is not given its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;

namespace DataServerDomain
{
	/// <summary>
	/// The OpenAccess Context used for querying database
	/// containting tables and views for DataServer
	/// </summary>
	public partial class DataServerContext : OpenAccessContext, IDataServerContextUnitOfWork
	{
		/// <summary>
		/// These statics are shared by every instance; static initializers run before the first
		/// constructor, so all three are set by the time they are handed to base.
		/// </summary>
		private static string connectionStringName = "Oracle";
		private static BackendConfiguration backend = GetBackendConfiguration();
		private static MetadataSource metadataSource = new DataServerContextMetadataSource();

		public DataServerContext() : base(connectionStringName, "0x000001", backend, metadataSource)
		{
		}

		public DataServerContext(string connection) : base(connection, "0x000001", backend, metadataSource)
		{
		}

		public DataServerContext(BackendConfiguration backendConfiguration)
			: base(connectionStringName, "0x000001", backendConfiguration, metadataSource)
		{
		}

		/// <summary>
		/// The metadataSource parameter hides the static field, so the caller's mapping is passed
		/// to base instead of the shared one.
		/// </summary>
		public DataServerContext(string connection, MetadataSource metadataSource)
			: base(connection, "0x000001", backend, metadataSource)
		{
		}

		/// <summary>
		/// This changes the caller's configuration object after base has received it, so any other
		/// user of that same object also gets verbose logging. The context log goes to an in-memory
		/// StringWriter.
		/// </summary>
		public DataServerContext(string connection, BackendConfiguration backendConfiguration, 
			MetadataSource metadataSource)
			: base(connection, "0x000001", backendConfiguration, metadataSource)
		{
			backendConfiguration.Logging.LogEvents = LoggingLevel.Verbose;
            this.Log = new StringWriter();
        }

		/// <summary>
		/// Each call returns a new query, and nothing runs against the database until the query is
		/// enumerated.
		/// </summary>
		public IQueryable<CONNECTION_CHECK> CONNECTION_CHECK 
		{
			get
			{
				return base.GetAll<CONNECTION_CHECK>();
			}
		}

		public IQueryable<GENERAL_PARAMETERS> GENERAL_PARAMETERS 
		{
			get
			{
				return base.GetAll<GENERAL_PARAMETERS>();
			}
		}

		public IQueryable<VERSIONS> VERSIONS 
		{
			get
			{
				return base.GetAll<VERSIONS>();
			}
		}

		/// <summary>
		/// The empty expression array names no related objects to include, so only the passed
		/// instance is copied out of the context.
		/// </summary>
		public CONNECTION_CHECK CreateDetachedCopy(CONNECTION_CHECK connectionCheck)
		{
			return base.CreateDetachedCopy<CONNECTION_CHECK>(connectionCheck, new Expression<Func<CONNECTION_CHECK, object>>[0]);
		}

		public CONNECTION_CHECK AttachCopy(CONNECTION_CHECK connectionCheck)
		{
			return base.AttachCopy<CONNECTION_CHECK>(connectionCheck);
		}

		public void Add(CONNECTION_CHECK connectionCheck)
		{
			base.Add(connectionCheck);
		}

		public void Delete(CONNECTION_CHECK connectionCheck)
		{
			base.Delete(connectionCheck);
		}

		public GENERAL_PARAMETERS CreateDetachedCopy(GENERAL_PARAMETERS general_parameters)
		{
			return base.CreateDetachedCopy<GENERAL_PARAMETERS>(general_parameters, new Expression<Func<GENERAL_PARAMETERS, object>>[0]);
		}

		public GENERAL_PARAMETERS AttachCopy(GENERAL_PARAMETERS general_parameters)
		{
			return base.AttachCopy<GENERAL_PARAMETERS>(general_parameters);
		}

		public void Add(GENERAL_PARAMETERS general_parameters)
		{
			base.Add(general_parameters);
		}

		public void Delete(GENERAL_PARAMETERS general_parameters)
		{
			base.Delete(general_parameters);
		}

		public VERSIONS CreateDetachedCopy(VERSIONS version)
		{
			return base.CreateDetachedCopy<VERSIONS>(version, new Expression<Func<VERSIONS, object>>[0]);
		}

		public VERSIONS AttachCopy(VERSIONS version)
		{
			return base.AttachCopy<VERSIONS>(version);
		}

		public void Add(VERSIONS version)
		{
			base.Add(version);
		}

		public void Delete(VERSIONS version)
		{
			base.Delete(version);
		}

		/// <summary>
		/// Adds, deletes and attached copies from the methods above reach the database when this is
		/// called.
		/// </summary>
		public void SaveChanges()
		{
			base.SaveChanges();
		}

		/// <summary>
		/// Each call returns a new object. Logging changes made by the three-argument constructor
		/// therefore affect the shared static backend only if that exact instance is passed in.
		/// </summary>
		public static BackendConfiguration GetBackendConfiguration()
		{
			BackendConfiguration backend = new BackendConfiguration();
			backend.Backend = "Oracle";
			backend.ProviderName = "Oracle.DataAccess.Client";

			return backend;
		}
	}
}
