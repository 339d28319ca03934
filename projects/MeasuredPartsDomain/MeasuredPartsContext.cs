namespace MeasuredPartsDomain
{
    using System.IO;
    using System.Linq;
    using Telerik.OpenAccess;

    /// <summary>
    /// <para>Represents an OpenAccess context.</para>	
    /// <para>Through this class you can query the database and create, update and delete mapped objects. If the Entity Developer provider is used as a runtime provider then the class is generated based on a template (ContextCS.tt by default), otherwise, the context is enhanced at build (on Build Action = Compile) with the OpenAccessEnhancer.</para>
    /// <para>The class is generated only if it is not already present (will not be overwritten).</para>
    /// <para>If you need a custom constructor (e.g. to set different database settings), you can write it in the partial class.</para>
    /// <para>For more details about OpenAcess and its usage, check the documentation: http://documentation.progress.com/output/OpenAccess/index.html</para>	
    /// </summary>
    public class MeasuredPartsContext : OpenAccessContext, IMeasuredPartsContextUnitOfWork, IMeasuredPartsContext
    {
        /// <summary>
        /// Gets the name of the connection string used in the application config.
        /// </summary>
        /// <value>The name of the connection string.</value>
        private static string connectionStringName = @"Oracle";
        /// <summary>
        /// Built once per AppDomain and shared by every constructor that takes no configuration of
        /// its own.
        /// </summary>
        private static BackendConfiguration backend = GetBackendConfiguration();
        private static Telerik.OpenAccess.Metadata.MetadataSource metadataSource = new MeasuredPartsContextMetadataSource();

        #region Constructors
        /// <summary>
        /// <para>Initializes a new instance of the <see cref="MeasuredPartsContext "/> using the server, catalog and credentials defined by the connection string <see cref="connectionStringName "/> from application config.</para>		
        /// </summary> 
        public MeasuredPartsContext()
            : base(connectionStringName, "0x000002", backend, metadataSource)
        {
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="MeasuredPartsContext"/> using the server, catalog and credentials specifeid in the connection parameter.</para>
        /// </summary>
        /// <param name="connection">The connection.</param>
        public MeasuredPartsContext(string connection) : 
                base(connection, "0x000002", backend, metadataSource)
        {
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="MeasuredPartsContext"/> using the server, catalog and credentials defined by the connection string <see cref="connectionStringName"/> from application config.</para>
        /// </summary>
        /// <param name="backendConfiguration">The backend configuration.</param>
        public MeasuredPartsContext(BackendConfiguration backendConfiguration) :
            base(connectionStringName, "0x000002", backendConfiguration, metadataSource)
        {
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="MeasuredPartsContext"/> using the server, catalog, credentials, etc. specified in the connection parameter.</para>
        /// <para>
        /// A new instance of <see cref="MetadataSource"/> will be created by passing the metadata source file name to its constructor.
        /// </para>
        /// </summary>
        /// <param name="connection">The connection.</param>        
        /// <param name="metadataSource">The meta data source.</param>
        public MeasuredPartsContext(string connection, Telerik.OpenAccess.Metadata.MetadataSource metadataSource) : 
            base(connection, "0x000002", backend, metadataSource)
        {
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="MeasuredPartsContext"/> using the server, catalog, credentials, etc. specified in the connection parameter.</para>
        /// </summary>
        /// <param name="connection">The connection.</param>        
        /// <param name="backendConfiguration">The backend configuration.</param>
        /// <param name="metadataSource">The metadata source.</param>
        public MeasuredPartsContext(string connection, BackendConfiguration backendConfiguration, Telerik.OpenAccess.Metadata.MetadataSource metadataSource) :
            base(connection, "0x000002", backendConfiguration, metadataSource)
        {
            // Turns on verbose event logging on the configuration passed in by the caller. Because
            // the object is shared, any other context built from the same instance also logs
            // verbosely.
            backendConfiguration.Logging.LogEvents = LoggingLevel.Verbose;
            // Collects the context's log output in memory. It is kept for the life of the context
            // and never written out here.
            this.Log = new StringWriter();
        }

        #endregion
        /// <summary>
        /// Fixes the backend to Oracle through the Oracle Data Provider. The provider assembly must
        /// be resolvable at runtime, or the context cannot connect.
        /// </summary>
        public static BackendConfiguration GetBackendConfiguration()
        {
            BackendConfiguration backend = new BackendConfiguration();
            backend.Backend = "Oracle";
            backend.ProviderName = "Oracle.DataAccess.Client";
            return backend;
        }

        /// <summary>
        /// Walks every feature of the part so that its alignment and the alignment's
        /// transformations are loaded before detaching. Features without an alignment are skipped,
        /// so a null ALIGNMENTS never reaches the Count access.
        /// </summary>
        private void loadRelatedData(MEASURED_PARTS measuredPart)
        {
            foreach (var MeasuredFeature in measuredPart.MEASURED_FEATURES)
            {
                if (MeasuredFeature.ALIGNMENTS == null) continue;
                // Reading Count forces the lazily loaded TRANSFORMATIONS collection to be fetched
                // while the part is still attached; the value itself is discarded. Removing this
                // line would leave transformations unloaded in detached copies.
                var transformationCount = MeasuredFeature.ALIGNMENTS.TRANSFORMATIONS.Count;
            }
        }

        public MEASURED_PARTS CreateDetachedCopy(MEASURED_PARTS measuredPart)
        {
            // Related data must be loaded before the copy is made, because a detached copy only
            // carries what was loaded at this point.
            loadRelatedData(measuredPart);
            return CreateDetachedCopy<MEASURED_PARTS>(measuredPart);
        }

        /// <summary>
        /// Same as the single-argument overload, with the fetch strategy also passed on. The
        /// related data is still loaded first, whatever the strategy contains.
        /// </summary>
        public MEASURED_PARTS CreateDetachedCopy(MEASURED_PARTS measuredPart, Telerik.OpenAccess.FetchOptimization.FetchStrategy fetchStrategy)
        {
            loadRelatedData(measuredPart);
            return CreateDetachedCopy<MEASURED_PARTS>(measuredPart, fetchStrategy);
        }

        /// <summary>
        /// Sources are detached without any preloading, so only the data already loaded or covered
        /// by the default fetch behavior comes along.
        /// </summary>
        public SOURCES CreateDetachedCopy(SOURCES source)
        {
            return CreateDetachedCopy<SOURCES>(source);
        }

        /// <summary>
        /// Reattaches a previously detached part so changes made to it while detached are tracked
        /// and saved by the next SaveChanges.
        /// </summary>
        public MEASURED_PARTS AttachCopy(MEASURED_PARTS measuredPart)
        {
            return AttachCopy<MEASURED_PARTS>(measuredPart);
        }

        public void Add(MEASURED_PARTS measuredPart)
        {
            // The cast selects the base object overload; without it the call would bind to this
            // method again and recurse without end.
            Add((object)measuredPart);
        }

        public void Delete(MEASURED_PARTS measuredPart)
        {
            // Casting to object routes to the base Delete rather than recursing into this
            // overload.
            Delete((object)measuredPart);
        }

        public void Add(MEASURED_BINARIES measuredBinary)
        {
            Add((object)measuredBinary);
        }

        /// <summary>
        /// Commits all pending adds, deletes and attached changes in this context as one save.
        /// </summary>
        public void SaveChanges()
        {
            base.SaveChanges();
        }

        #region Getters
        /// <summary>
        /// Duplicates MEASURED_PARTs below; both return the same query.
        /// </summary>
        public IQueryable<MEASURED_PARTS> MEASURED_PARTS
        {
            get { return this.GetAll<MEASURED_PARTS>(); }
        }

        public IQueryable<MEASURED_PART_ATTRIBUTES> MEASURED_PART_ATTRIBUTES
        {
            get { return this.GetAll<MEASURED_PART_ATTRIBUTES>(); }
        }

        public IQueryable<SOURCES> SOURCES
        {
            get { return this.GetAll<SOURCES>(); }
        }

        public IQueryable<VECTOR3_VALUES> VECTOR3_VALUEs
        {
            get { return this.GetAll<VECTOR3_VALUES>(); }
        }

        public IQueryable<USER_DEFINED_ATTRIBUTES> USER_DEFINED_ATTRIBUTEs
        {
            get { return this.GetAll<USER_DEFINED_ATTRIBUTES>(); }
        }

        public IQueryable<TRANSFORMATIONS> TRANSFORMATIONs
        {
            get { return this.GetAll<TRANSFORMATIONS>(); }
        }

        public void Add(STATIC_STATISTICS staticStatistics)
        {
            Add((object)staticStatistics);
        }

        #endregion

        public IQueryable<STATIC_STATISTICS> STATIC_STATISTICs
        {
            get { return this.GetAll<STATIC_STATISTICS>(); }
        }

        /// <summary>
        /// Same query as SOURCES above.
        /// </summary>
        public IQueryable<SOURCES> SOURCEs
        {
            get { return this.GetAll<SOURCES>(); }
        }

        public IQueryable<SENSOR_DATA> SENSOR_DATAs
        {
            get { return this.GetAll<SENSOR_DATA>(); }
        }

        public IQueryable<POINT3_VALUES> POINT3_VALUEs
        {
            get { return this.GetAll<POINT3_VALUES>(); }
        }

        public IQueryable<MEASURED_RAW_DATA> MEASURED_RAW_DATAs
        {
            get { return this.GetAll<MEASURED_RAW_DATA>(); }
        }

        public IQueryable<MEASURED_PROFILE_POINTS> MEASURED_PROFILE_POINTs
        {
            get { return this.GetAll<MEASURED_PROFILE_POINTS>(); }
        }

        public IQueryable<MEASURED_PARTS> MEASURED_PARTs
        {
            get { return this.GetAll<MEASURED_PARTS>(); }
        }

        public IQueryable<MEASURED_PART_ATTRIBUTES> MEASURED_PART_ATTRIBUTEs
        {
            get { return this.GetAll<MEASURED_PART_ATTRIBUTES>(); }
        }

        public IQueryable<MEASURED_FEATURES> MEASURED_FEATUREs
        {
            get { return this.GetAll<MEASURED_FEATURES>(); }
        }

        public IQueryable<MEASURED_FEATURE_DIMENSIONS> MEASURED_FEATURE_DIMENSIONs
        {
            get { return this.GetAll<MEASURED_FEATURE_DIMENSIONS>(); }
        }

        public IQueryable<MEASURED_DIMENSIONS> MEASURED_DIMENSIONs
        {
            get { return this.GetAll<MEASURED_DIMENSIONS>(); }
        }

        public IQueryable<MEASURED_BINARIES> MEASURED_BINARIEs
        {
            get { return this.GetAll<MEASURED_BINARIES>(); }
        }

        /// <summary>
        /// Same query as MEASURED_RAW_DATAs.
        /// </summary>
        public IQueryable<MEASURED_RAW_DATA> MEASURED_RAW_DATA
        {
            get { return this.GetAll<MEASURED_RAW_DATA>(); }
        }

        public IQueryable<DATA_SHIFTS> DATA_SHIFTs
        {
            get { return this.GetAll<DATA_SHIFTS>(); }
        }

        public IQueryable<COMMENTS> COMMENTs
        {
            get { return this.GetAll<COMMENTS>(); }
        }

        public IQueryable<CHARACTERISTICS> CHARACTERISTICs
        {
            get { return this.GetAll<CHARACTERISTICS>(); }
        }

        public IQueryable<BINARY_BLOBS> BINARY_BLOBs
        {
            get { return this.GetAll<BINARY_BLOBS>(); }
        }

        public IQueryable<ALIGNMENTS> ALIGNMENTs
        {
            get { return this.GetAll<ALIGNMENTS>(); }
        }
    }

}
