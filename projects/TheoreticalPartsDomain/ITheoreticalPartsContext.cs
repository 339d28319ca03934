/*
 * Declares the data-access contract for theoretical parts. Queryable sets are for reading, Add and
 * Delete stage changes, and SaveChanges persists them. CreateDetachedCopy and AttachCopy move
 * entities out of the context and back in. Because the interface extends IDisposable, the caller
 * owns each instance and disposes it when done.
 */
using System;
using System.Linq;

namespace TheoreticalPartsDomain
{
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.FetchOptimization;
    using System.Linq;

    public interface ITheoreticalPartsContext : IDisposable
    {
        THEORETICAL_PARTS CreateDetachedCopy(TheoreticalPartsDomain.THEORETICAL_PARTS theoreticalPart);

        /// <summary>
        /// This overload takes an OpenAccess FetchStrategy, which chooses which related members get
        /// loaded into the detached copy.
        /// </summary>
        THEORETICAL_PARTS CreateDetachedCopy(TheoreticalPartsDomain.THEORETICAL_PARTS theoreticalPart, FetchStrategy fetchStrategy);

        THEORETICAL_BINARIES CreateDetachedCopy(TheoreticalPartsDomain.THEORETICAL_BINARIES theoreticalBinary);

        TheoreticalPartsDomain.THEORETICAL_PARTS AttachCopy(TheoreticalPartsDomain.THEORETICAL_PARTS theoreticalPart);

        TheoreticalPartsDomain.THEORETICAL_BINARIES AttachCopy(TheoreticalPartsDomain.THEORETICAL_BINARIES theoreticalPart);

        TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS AttachCopy(TheoreticalPartsDomain.THEORETICAL_FEATURE_DIMENSIONS theoreticalFeatureDimension);
        
        TheoreticalPartsDomain.THEORETICAL_FEATURES AttachCopy(TheoreticalPartsDomain.THEORETICAL_FEATURES theoreticalFeature);

        TheoreticalPartsDomain.THEORETICAL_DIMENSIONS AttachCopy(TheoreticalPartsDomain.THEORETICAL_DIMENSIONS theoreticalDimension);

        void Add(THEORETICAL_PARTS theoreticalPart);
        void Add(THEORETICAL_BINARIES theoreticalBinary);

        /// <summary>
        /// Delete takes Object rather than a typed entity, so passing an unsuitable object is not
        /// caught at compile time.
        /// </summary>
        void Delete(Object entity);

        void SaveChanges();

        IQueryable<TheoreticalPartsDomain.THEORETICAL_PARTS> THEORETICAL_PARTS { get; }

        IQueryable<TheoreticalPartsDomain.THEORETICAL_PART_ATTRIBUTES> THEORETICAL_PART_ATTRIBUTES { get; }

        IQueryable<TheoreticalPartsDomain.THEORETICAL_BINARIES> THEORETICAL_BINARIES { get; }
    }
}
