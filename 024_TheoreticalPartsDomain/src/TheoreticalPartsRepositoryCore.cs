using System;
using DataServerCommon;
using System.Linq.Expressions;
using Telerik.OpenAccess;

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

        //освобождает ресурсы
        public void Dispose()
        {
            // Context is readonly and never assigned here, so derived classes must set it.
            context.Dispose();
        }
    }
}
