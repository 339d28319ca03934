/*
 * Declares the contract through which callers reach the CONNECTION_CHECK, GENERAL_PARAMETERS and
 * VERSIONS data. Each entity type gets the same detach, attach, add and delete members, with one
 * SaveChanges for the whole context and one queryable property per type.
 */
using System;

using Telerik.OpenAccess;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DataServerDomain
{
	/// <summary>
	/// Common interface of all database contexts
	/// </summary>
public interface IDataServerContext : IDisposable
{
	CONNECTION_CHECK CreateDetachedCopy(CONNECTION_CHECK connectionCheck);
    CONNECTION_CHECK AttachCopy(CONNECTION_CHECK connectionCheck);
	void Add(CONNECTION_CHECK connectionCheck);
	void Delete(CONNECTION_CHECK connectionCheck);
	GENERAL_PARAMETERS CreateDetachedCopy(GENERAL_PARAMETERS general_parameters);
    GENERAL_PARAMETERS AttachCopy(GENERAL_PARAMETERS general_parameters);
	void Add(GENERAL_PARAMETERS general_parameters);
	void Delete(GENERAL_PARAMETERS general_parameters);
	VERSIONS CreateDetachedCopy(VERSIONS version);
    VERSIONS AttachCopy(VERSIONS version);
	void Add(VERSIONS version);
	void Delete(VERSIONS version);
	void SaveChanges();
	
	IQueryable<GENERAL_PARAMETERS> GENERAL_PARAMETERS { get; }
	IQueryable<VERSIONS> VERSIONS { get; }
	IQueryable<CONNECTION_CHECK> CONNECTION_CHECK { get; }
	
}

/// <summary>
/// A narrower contract on top of IUnitOfWork that offers the same three queries but none of the
/// add, delete or copy members.
/// </summary>
public interface IDataServerContextUnitOfWork : IUnitOfWork
{
	IQueryable<CONNECTION_CHECK> CONNECTION_CHECK { get; }
	IQueryable<VERSIONS> VERSIONS { get; }
	IQueryable<GENERAL_PARAMETERS> GENERAL_PARAMETERS { get; }
}
}
