/*
 * Implements the generic unit-of-work interface explicitly, so these members are reachable only
 * through an IUnitOfWork reference, and each one forwards straight to the OpenAccessContext base.
 */
using System.Linq;
using Telerik.OpenAccess;

namespace DataServerDomain
{
	public partial class DataServerContext : IUnitOfWork, IDataServerContext
	{
		void IUnitOfWork.Delete(object instance)
		{
			base.Delete(instance);
		}

		void IUnitOfWork.ClearChanges()
		{
			base.ClearChanges();
		}

		void IUnitOfWork.Add(object instance)
		{
			base.Add(instance);
		}

		IQueryable<T> IUnitOfWork.GetAll<T>()
		{
			return base.GetAll<T>();
		}

		T IUnitOfWork.GetObjectByKey<T>(ObjectKey key)
		{
			return base.GetObjectByKey<T>(key);
		}
	}
}
