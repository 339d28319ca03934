/*
 * Extends the OpenAccess IUnitOfWork contract with one IQueryable accessor per entity type.
 * Callers can then write LINQ queries against every table of the measured-parts model through a
 * single unit of work.
 */
using Telerik.OpenAccess;
using System.Linq;
using System.Linq.Expressions;
using MeasuredPartsDomain;

namespace MeasuredPartsDomain
{
    public interface IMeasuredPartsContextUnitOfWork: IUnitOfWork
    {
        #region Accessor members
        
            /// <summary>
            /// Each accessor returns a deferred query, so nothing runs against the database until
            /// the query is enumerated.
            /// </summary>
            IQueryable<VECTOR3_VALUES> VECTOR3_VALUEs { get; }
            IQueryable<USER_DEFINED_ATTRIBUTES> USER_DEFINED_ATTRIBUTEs { get; }
            IQueryable<TRANSFORMATIONS> TRANSFORMATIONs { get; }
            IQueryable<STATIC_STATISTICS> STATIC_STATISTICs { get; }
            IQueryable<SOURCES> SOURCEs { get; }
            IQueryable<SENSOR_DATA> SENSOR_DATAs { get; }
            IQueryable<POINT3_VALUES> POINT3_VALUEs { get; }
            IQueryable<MEASURED_RAW_DATA> MEASURED_RAW_DATAs { get; }
            IQueryable<MEASURED_PROFILE_POINTS> MEASURED_PROFILE_POINTs { get; }
            /// <summary>
            /// IMeasuredPartsContext exposes only six of these twenty sets, and some of its names
            /// differ (MEASURED_PARTS there, MEASURED_PARTs here). Code that moves between the two
            /// interfaces must rename accessors.
            /// </summary>
            IQueryable<MEASURED_PARTS> MEASURED_PARTs { get; }
            IQueryable<MEASURED_PART_ATTRIBUTES> MEASURED_PART_ATTRIBUTEs { get; }
            IQueryable<MEASURED_FEATURES> MEASURED_FEATUREs { get; }
            IQueryable<MEASURED_FEATURE_DIMENSIONS> MEASURED_FEATURE_DIMENSIONs { get; }
            IQueryable<MEASURED_DIMENSIONS> MEASURED_DIMENSIONs { get; }
            IQueryable<MEASURED_BINARIES> MEASURED_BINARIEs { get; }
            IQueryable<DATA_SHIFTS> DATA_SHIFTs { get; }
            IQueryable<COMMENTS> COMMENTs { get; }
            IQueryable<CHARACTERISTICS> CHARACTERISTICs { get; }
            IQueryable<BINARY_BLOBS> BINARY_BLOBs { get; }
            IQueryable<ALIGNMENTS> ALIGNMENTs { get; }
        #endregion
    }
}
