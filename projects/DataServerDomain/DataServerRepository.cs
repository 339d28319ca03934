#region Imports 

using System;
using System.Linq.Expressions;

using DataServerCommon;

#endregion

namespace DataServerDomain
{
    /// <summary>
    /// This class is the common base of the repositories.  It is
    /// inherited by the other repositories.
    /// </summary>
    public partial class DataServerRepositoryCore : IDisposable
    {
        #region Declarations

        /// <summary>
        /// A logger object.
        /// </summary>
        protected readonly DataServerLogger logger;

        /// <summary>
        /// An Object context object.
        /// </summary>
		protected readonly IDataServerContext context;

        #endregion


        /// <summary>
        /// Disposes the object context.
        /// </summary>
        public void Dispose()
        {
            // Disposing the repository disposes the context it was given, so a context must not be
            // shared with anything that outlives this repository.
            context.Dispose();
        }
    }

    public class DataServerRepository : DataServerRepositoryCore
    {
		/// <summary>
		/// The supplied context becomes owned by this repository and is released by its Dispose.
		/// </summary>
		public DataServerRepository(IDataServerContext contextVal)
			: base(contextVal)
		{
		}
	}
}
