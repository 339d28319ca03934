/*
 * Declares a disposable data context for measured parts. IQueryable properties expose six entity
 * sets for querying. Add and Delete stage changes, and SaveChanges commits them.
 * CreateDetachedCopy hands out entities separated from the context, and AttachCopy brings one back
 * in. Callers should dispose an instance when done.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Telerik.OpenAccess;
using Telerik.OpenAccess.FetchOptimization;
using MeasuredPartsDomain;

namespace MeasuredPartsDomain
{
    public interface IMeasuredPartsContext : IDisposable
    {        
        // Method declarations:
        MEASURED_PARTS CreateDetachedCopy(MEASURED_PARTS measuredPart);
        /// <summary>
        /// The FetchStrategy argument chooses which related objects are loaded into the detached
        /// copy, so that they can still be read after detaching.
        /// </summary>
        MEASURED_PARTS CreateDetachedCopy(MEASURED_PARTS measuredPart, FetchStrategy fetchStrategy);
        MEASURED_PARTS AttachCopy(MEASURED_PARTS measuredPart);
        void Add(MEASURED_PARTS measuredPart);
        void Delete(MEASURED_PARTS measuredPart);
        void Add(MEASURED_BINARIES measuredBinary);
        void SaveChanges();
        
        IQueryable<MEASURED_PARTS>  MEASURED_PARTS { get; }
        IQueryable<MEASURED_FEATURES>  MEASURED_FEATUREs { get; }
        IQueryable<MEASURED_PART_ATTRIBUTES>  MEASURED_PART_ATTRIBUTES { get; }
        IQueryable<SOURCES>  SOURCES { get; }
        IQueryable<MEASURED_BINARIES>  MEASURED_BINARIEs { get; }
        IQueryable<MEASURED_RAW_DATA>  MEASURED_RAW_DATA { get; }

        void Add(STATIC_STATISTICS staticStatistic);
        SOURCES CreateDetachedCopy(SOURCES source);
    }
}
