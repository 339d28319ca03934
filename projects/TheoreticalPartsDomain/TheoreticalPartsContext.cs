/*
 * Exposes a data context for theoretical parts, their features, dimensions, binaries and attribute
 * tables through the OpenAccess base context. Static fields hold a default connection name,
 * backend settings and mapping metadata, and each constructor passes its overrides on to the base.
 * Entities are read through IQueryable properties, copied out with CreateDetachedCopy, merged back
 * with AttachCopy, and written by SaveChanges. Explicit unit-of-work members forward to the base
 * implementations.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Telerik.OpenAccess;
using Telerik.OpenAccess.FetchOptimization;
using Telerik.OpenAccess.Metadata;

namespace TheoreticalPartsDomain
{
	public class TheoreticalPartsContext : OpenAccessContext, ITheoreticalPartsContextUnitOfWork, ITheoreticalPartsContext
	{
		/// <summary>
		/// Static initializers run in textual order, so these three are set before any constructor
		/// uses them as defaults.
		/// </summary>
		private static string connectionStringName = @"Oracle";
		private static BackendConfiguration backend = GetBackendConfiguration();
		private static MetadataSource metadataSource = new TheoreticalPartsContextMetadataSource();

		public TheoreticalPartsContext()
			: base(connectionStringName, "0x000003", backend, metadataSource)
		{
		}
		
		public TheoreticalPartsContext(string connection)
			: base(connection, "0x000003", backend, metadataSource)
		{
		}

		public TheoreticalPartsContext(BackendConfiguration backendConfiguration)
			: base(connectionStringName, "0x000003", backendConfiguration, metadataSource)
		{
		}

		public TheoreticalPartsContext(string connection, MetadataSource metadataSource)
			: base(connection, "0x000003", backend, metadataSource)
		{
		}

		/// <summary>
		/// Only this overload turns on verbose logging; it changes the passed configuration object
		/// itself and collects log output in an in-memory writer reachable through Log.
		/// </summary>
		public TheoreticalPartsContext(string connection, BackendConfiguration backendConfiguration, MetadataSource metadataSource)
			: base(connection, "0x000003", backendConfiguration, metadataSource)
		{
			backendConfiguration.Logging.LogEvents = LoggingLevel.Verbose;
			this.Log = new StringWriter();
		}

		/// <summary>
		/// The empty expression array means no related members are requested beyond what the
		/// default fetch plan loads, so graph navigation on the copy may be limited.
		/// </summary>
		public THEORETICAL_PARTS CreateDetachedCopy(THEORETICAL_PARTS theoreticalPart)
		{
			// No overload declared here takes an expression array, so this call binds to the base
			// generic overload and does not recurse.
			return this.CreateDetachedCopy(
				theoreticalPart, 
				new Expression<Func<THEORETICAL_PARTS, object>>[]
				{ 
				});
		}
		
		/// <summary>
		/// Use this overload when the copy must include related objects chosen by a fetch strategy.
		/// </summary>
		public THEORETICAL_PARTS CreateDetachedCopy(THEORETICAL_PARTS theoreticalPart, FetchStrategy fetchStrategy)
		{
			return base.CreateDetachedCopy<THEORETICAL_PARTS>(theoreticalPart, fetchStrategy);
		}
		
		public THEORETICAL_BINARIES CreateDetachedCopy(THEORETICAL_BINARIES theoreticalBinary)
		{
			return this.CreateDetachedCopy(
				theoreticalBinary, 
				new Expression<Func<THEORETICAL_BINARIES, object>>[]
				{ 
				});
		}
		
		/// <summary>
		/// Each AttachCopy overload returns the attached instance from the base call; callers
		/// should keep working with that return value rather than the argument passed in.
		/// </summary>
		public THEORETICAL_PARTS AttachCopy(THEORETICAL_PARTS theoreticalPart)
		{
			return base.AttachCopy<THEORETICAL_PARTS>(theoreticalPart);
		}
		
		public THEORETICAL_FEATURES AttachCopy(THEORETICAL_FEATURES theoreticalFeature)
		{
			return base.AttachCopy<THEORETICAL_FEATURES>(theoreticalFeature);
		}
		
		public THEORETICAL_DIMENSIONS AttachCopy(THEORETICAL_DIMENSIONS theoreticalDimension)
		{
			return base.AttachCopy<THEORETICAL_DIMENSIONS>(theoreticalDimension);
		}
		
		public THEORETICAL_FEATURE_DIMENSIONS AttachCopy(THEORETICAL_FEATURE_DIMENSIONS theoreticalFeatureDimension)
		{
			return base.AttachCopy<THEORETICAL_FEATURE_DIMENSIONS>(theoreticalFeatureDimension);
		}
		
		public THEORETICAL_BINARIES AttachCopy(THEORETICAL_BINARIES theoreticalBinary)
		{
			return base.AttachCopy<THEORETICAL_BINARIES>(theoreticalBinary);
		}

		public void Add(THEORETICAL_PARTS theoreticalPart)
		{
			base.Add(theoreticalPart);
		}

		public void Add(THEORETICAL_BINARIES theoreticalBinary)
		{
			base.Add(theoreticalBinary);
		}

		public void Delete(object entity)
		{
			base.Delete(entity);
		}

		/// <summary>
		/// Pending adds, deletes and attached changes are only written here, so calls to Add,
		/// Delete and AttachCopy must come before it.
		/// </summary>
		public void SaveChanges()
		{
			base.SaveChanges();
		}

		#region ITheoreticalPartsContext

		public IQueryable<THEORETICAL_BINARIES> THEORETICAL_BINARIES { get { return GetAll<THEORETICAL_BINARIES>(); } }
		/// <summary>
		/// Several properties return the same entity set under two spellings, for example
		/// THEORETICAL_PARTS and THEORETICAL_PARTs; each just calls GetAll, so any filtering runs
		/// as a deferred query.
		/// </summary>
		public IQueryable<THEORETICAL_PARTS> THEORETICAL_PARTS { get { return GetAll<THEORETICAL_PARTS>(); } }
		public IQueryable<THEORETICAL_PART_ATTRIBUTES> THEORETICAL_PART_ATTRIBUTES { get { return GetAll<THEORETICAL_PART_ATTRIBUTES>(); } }
		public IQueryable<VECTOR3_VALUES> VECTOR3_VALUEs { get { return GetAll<VECTOR3_VALUES>(); } }
		public IQueryable<USER_DEFINED_ATTRIBUTES> USER_DEFINED_ATTRIBUTEs { get { return GetAll<USER_DEFINED_ATTRIBUTES>(); } }
		public IQueryable<THEORETICAL_PARTS> THEORETICAL_PARTs { get { return GetAll<THEORETICAL_PARTS>(); } }
		public IQueryable<THEORETICAL_PART_ATTRIBUTES> THEORETICAL_PART_ATTRIBUTEs { get { return GetAll<THEORETICAL_PART_ATTRIBUTES>(); } }
		public IQueryable<THEORETICAL_LIMITS> THEORETICAL_LIMITs { get { return GetAll<THEORETICAL_LIMITS>(); } }
		public IQueryable<THEORETICAL_FEATURES> THEORETICAL_FEATUREs { get { return GetAll<THEORETICAL_FEATURES>(); } }
		public IQueryable<THEORETICAL_FEATURE_DIMENSIONS> THEORETICAL_FEATURE_DIMENSIONs { get { return GetAll<THEORETICAL_FEATURE_DIMENSIONS>(); } }
		public IQueryable<THEORETICAL_DIMENSIONS> THEORETICAL_DIMENSIONs { get { return GetAll<THEORETICAL_DIMENSIONS>(); } }
		public IQueryable<THEORETICAL_BINARIES> THEORETICAL_BINARIEs { get { return GetAll<THEORETICAL_BINARIES>(); } }
		public IQueryable<POINT3_VALUES> POINT3_VALUEs { get { return GetAll<POINT3_VALUES>(); } }
		public IQueryable<CHARACTERISTICS> CHARACTERISTICs { get { return GetAll<CHARACTERISTICS>(); } }
		public IQueryable<BINARY_BLOBS> BINARY_BLOBs { get { return GetAll<BINARY_BLOBS>(); } }

		#endregion

		/// <summary>
		/// Builds the default backend settings used by every constructor that takes no
		/// configuration of its own.
		/// </summary>
		public static BackendConfiguration GetBackendConfiguration()
		{
			BackendConfiguration backend = new BackendConfiguration();
			backend.Backend = "Oracle";
			backend.ProviderName = "Oracle.DataAccess.Client";
			

			return backend;
		}

		#region IUnitOfWork Members
		void Telerik.OpenAccess.IUnitOfWork.ClearChanges()
		{
			this.ClearChanges();
		}
		
		void Telerik.OpenAccess.IUnitOfWork.Add(object entity)
		{
			// The entity is typed as object, so this binds to the base Add(object) rather than the
			// typed overloads above, and does not call itself.
			this.Add(entity);
		}
		
		IQueryable<T> Telerik.OpenAccess.IUnitOfWork.GetAll<T>()
		{
			return this.GetAll<T>();
		}
		T Telerik.OpenAccess.IUnitOfWork.GetObjectByKey<T>(Telerik.OpenAccess.ObjectKey key)
		{
			return this.GetObjectByKey<T>(key);
		}
		#endregion
	}
}
