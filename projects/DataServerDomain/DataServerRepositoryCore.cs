/*
 * Wraps an IDataServerContext for the business-logic layer. Reads query the context's VERSIONS,
 * GENERAL_PARAMETERS and CONNECTION_CHECK sets directly. Each write hands one entity to the
 * context and then calls SaveChanges. Updates and deletes first pass the caller's entity through
 * AttachCopy. All members share the context given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DataServerCommon;

namespace DataServerDomain
{
    /// <summary>
    /// The repository members that DataServerBusinessLogicCore calls: reads of the VERSIONS,
    /// GENERAL_PARAMETERS and CONNECTION_CHECK rows of the context, and the writes, each saved at once.
    /// </summary>
    public partial class DataServerRepositoryCore
    {
        /// <summary>
        /// The constructor does not check contextVal. A null context only surfaces at the first
        /// member call that touches context.
        /// </summary>
        public DataServerRepositoryCore(IDataServerContext contextVal)
        {
            logger = new DataServerLogger();
            context = contextVal;
        }

        /// <summary>
        /// The newest version row, or null when the table holds none.
        /// </summary>
        public VERSIONS allVersions
        {
            // Sorts by ID descending and takes the first row, so the highest ID wins. For example,
            // with IDs 1, 2 and 7 the result is row 7.
            get { return context.VERSIONS.OrderByDescending(v => v.ID).FirstOrDefault(); }
        }

        public void update(VERSIONS version)
        {
            context.AttachCopy(version);
            context.SaveChanges();
        }

        public List<GENERAL_PARAMETERS> allGeneralParameters
        {
            get { return context.GENERAL_PARAMETERS.ToList(); }
        }

        public GENERAL_PARAMETERS findGeneralParameter(long id)
        {
            // FirstOrDefault returns null when no row has that ID, so callers must handle null.
            // The same holds for findConnectionCheck.
            return context.GENERAL_PARAMETERS.FirstOrDefault(p => p.ID == id);
        }

        public void addGeneralParameter(GENERAL_PARAMETERS generalParameter)
        {
            context.Add(generalParameter);
            context.SaveChanges();
        }

        public void updateGeneralParameter(GENERAL_PARAMETERS generalParameter)
        {
            // Nothing is added here. The update is whatever AttachCopy records for this entity
            // before SaveChanges runs.
            context.AttachCopy(generalParameter);
            context.SaveChanges();
        }

        public void deleteGeneralParameter(GENERAL_PARAMETERS generalParameter)
        {
            // Delete is given the object that AttachCopy returns, not the caller's entity. Only
            // after that are the changes saved.
            context.Delete(context.AttachCopy(generalParameter));
            context.SaveChanges();
        }

        public List<CONNECTION_CHECK> allConnectionChecks
        {
            get { return context.CONNECTION_CHECK.ToList(); }
        }

        public CONNECTION_CHECK findConnectionCheck(long id)
        {
            return context.CONNECTION_CHECK.FirstOrDefault(c => c.ID == id);
        }

        public void addConnectionCheck(CONNECTION_CHECK connectionCheck)
        {
            context.Add(connectionCheck);
            context.SaveChanges();
        }

        public void updateConnectionCheck(CONNECTION_CHECK connectionCheck)
        {
            context.AttachCopy(connectionCheck);
            context.SaveChanges();
        }

        public void deleteConnectionCheck(CONNECTION_CHECK connectionCheck)
        {
            context.Delete(context.AttachCopy(connectionCheck));
            context.SaveChanges();
        }
    }
}
