/*
 * Declares a unit-of-work contract built on OpenAccess IUnitOfWork that exposes one queryable set
 * per entity type. This includes the value, attribute, characteristic and blob types that
 * ITheoreticalPartsContext does not expose.
 */
using System.Linq;
using Telerik.OpenAccess;
using TheoreticalPartsDomain;

namespace TheoreticalPartsDomain
{
    public interface ITheoreticalPartsContextUnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Each property name is its entity type name with the last letter lowercased; for example,
        /// THEORETICAL_PARTS becomes THEORETICAL_PARTs.
        /// </summary>
        IQueryable<VECTOR3_VALUES> VECTOR3_VALUEs { get; }
        IQueryable<USER_DEFINED_ATTRIBUTES> USER_DEFINED_ATTRIBUTEs { get; }
        IQueryable<THEORETICAL_PARTS> THEORETICAL_PARTs { get; }
        IQueryable<THEORETICAL_PART_ATTRIBUTES> THEORETICAL_PART_ATTRIBUTEs { get; }
        IQueryable<THEORETICAL_LIMITS> THEORETICAL_LIMITs { get; }
        IQueryable<THEORETICAL_FEATURES> THEORETICAL_FEATUREs { get; }
        IQueryable<THEORETICAL_FEATURE_DIMENSIONS> THEORETICAL_FEATURE_DIMENSIONs { get; }
        IQueryable<THEORETICAL_DIMENSIONS> THEORETICAL_DIMENSIONs { get; }
        IQueryable<THEORETICAL_BINARIES> THEORETICAL_BINARIEs { get; }
        IQueryable<POINT3_VALUES> POINT3_VALUEs { get; }
        IQueryable<CHARACTERISTICS> CHARACTERISTICs { get; }
        IQueryable<BINARY_BLOBS> BINARY_BLOBs { get; }
    }
}
