using System;
using System.Collections.Generic;
using System.Linq;
using DataServerCommon;
using System.Linq.Expressions;
using Telerik.OpenAccess;
using Telerik.OpenAccess.FetchOptimization;

namespace TheoreticalPartsDomain
{
    /// <summary>
    /// Base for repositories; disposing it disposes the shared context, so callers own its
    /// lifetime.
    /// </summary>
    public class TheoreticalPartsRepositoryCore : IDisposable
    {
        protected readonly DataServerLogger logger;
        protected readonly ITheoreticalPartsContext context;

        public TheoreticalPartsRepositoryCore(ITheoreticalPartsContext contextVal)
        {
            logger = new DataServerLogger();
            context = contextVal;
        }

        // The graph a found part carries once detached: its features, dimensions, links, attributes,
        // binaries and the characteristics (with their values) of features and dimensions.
        private static FetchStrategy partGraph()
        {
            FetchStrategy fetchStrategy = new FetchStrategy();
            fetchStrategy.LoadWith<THEORETICAL_PARTS>(p => p.THEORETICAL_FEATURES);
            fetchStrategy.LoadWith<THEORETICAL_PARTS>(p => p.THEORETICAL_DIMENSIONS);
            fetchStrategy.LoadWith<THEORETICAL_PARTS>(p => p.THEORETICAL_FEATURE_DIMENSIONS);
            fetchStrategy.LoadWith<THEORETICAL_PARTS>(p => p.THEORETICAL_PART_ATTRIBUTES);
            fetchStrategy.LoadWith<THEORETICAL_PARTS>(p => p.THEORETICAL_BINARIES);
            fetchStrategy.LoadWith<THEORETICAL_FEATURES>(f => f.CHARACTERISTICS);
            fetchStrategy.LoadWith<THEORETICAL_DIMENSIONS>(d => d.CHARACTERISTICS);
            fetchStrategy.LoadWith<THEORETICAL_DIMENSIONS>(d => d.THEORETICAL_LIMITS);
            fetchStrategy.LoadWith<CHARACTERISTICS>(c => c.POINT3_VALUES);
            fetchStrategy.LoadWith<CHARACTERISTICS>(c => c.VECTOR3_VALUES);
            fetchStrategy.LoadWith<CHARACTERISTICS>(c => c.BINARY_BLOBS);
            fetchStrategy.LoadWith<CHARACTERISTICS>(c => c.USER_DEFINED_ATTRIBUTES);
            return fetchStrategy;
        }

        // Every theoretical part, each as a detached copy.
        public List<THEORETICAL_PARTS> all
        {
            get { return context.THEORETICAL_PARTS.ToList().Select(p => context.CreateDetachedCopy(p)).ToList(); }
        }

        // The part with the id and its graph, detached so that it outlives the context; null if none.
        public THEORETICAL_PARTS find(long id)
        {
            THEORETICAL_PARTS theoreticalPart = context.THEORETICAL_PARTS.SingleOrDefault(p => p.ID == id);
            return theoreticalPart == null ? null : context.CreateDetachedCopy(theoreticalPart, partGraph());
        }

        // Id of the first (oldest) part stored under the name and revision; null if none.
        public long? getPartID(string partName, string revision)
        {
            return context.THEORETICAL_PARTS.Where(p => p.NAME == partName && p.REVISION == revision).OrderBy(p => p.ID).Select(p => (long?)p.ID).FirstOrDefault();
        }

        // Names of the attributes stored for the part.
        public List<string> getPartAttributes(long theoreticalPartID)
        {
            return context.THEORETICAL_PART_ATTRIBUTES.Where(a => a.THEORETICAL_PARTS_ID == theoreticalPartID).OrderBy(a => a.ID).Select(a => a.PART_ATTRIBUTE_NAME).ToList();
        }

        // The binary row with the id; null if none.
        public THEORETICAL_BINARIES findTheoreticalPartBinary(long id)
        {
            return context.THEORETICAL_BINARIES.SingleOrDefault(b => b.ID == id);
        }

        public void add(THEORETICAL_PARTS theoreticalPart)
        {
            context.Add(theoreticalPart);
            context.SaveChanges();
        }

        public void add(THEORETICAL_BINARIES theoreticalBinary)
        {
            context.Add(theoreticalBinary);
            context.SaveChanges();
        }

        // Writes the (detached) part and the children it carries. A copy built with only some
        // columns (getTheoreticalPartMetaData) has no GUID: the stored one is kept.
        public void update(THEORETICAL_PARTS theoreticalPart)
        {
            if (theoreticalPart.GUID == null)
            {
                theoreticalPart.GUID = context.THEORETICAL_PARTS.Where(p => p.ID == theoreticalPart.ID).Select(p => p.GUID).SingleOrDefault();
            }
            context.AttachCopy(theoreticalPart);
            context.SaveChanges();
        }

        public void delete(object entity)
        {
            context.Delete(entity);
            context.SaveChanges();
        }

        //освобождает ресурсы
        public void Dispose()
        {
            // Context is readonly and never assigned here, so derived classes must set it.
            context.Dispose();
        }
    }
}
