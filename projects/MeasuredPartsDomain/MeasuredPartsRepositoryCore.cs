using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataServerCommon;
using DataServerCommon.DataContracts;
using DataServerDataContracts;
using DataServerResources.Properties;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Data.Common;

namespace MeasuredPartsDomain
{
    /// <summary>
    /// Base for repositories; disposing it disposes the shared context, so callers own its
    /// lifetime. Every public method logs entry and exit, exit on every path.
    /// </summary>
    public class MeasuredPartsRepositoryCore : IDisposable
    {
        protected readonly DataServerLogger logger;
        protected readonly IMeasuredPartsContext context;

        public MeasuredPartsRepositoryCore(IMeasuredPartsContext contextVal)
        {
            logger = new DataServerLogger();
            context = contextVal;
        }

        private static string logName(MethodBase method)
        {
            return String.Format(LogStrings.DataServerAPIBaseFormat, method.ReflectedType?.FullName, method.Name);
        }

        /// <summary>
        /// Every measured part in the database.
        /// </summary>
        public List<MEASURED_PARTS> all
        {
            get
            {
                string name = logName(MethodBase.GetCurrentMethod());
                logger.LogEnter(name);
                try { return context.MEASURED_PARTS.ToList(); }
                finally { logger.LogExit(name); }
            }
        }

        /// <summary>
        /// The part with this ID, or null when there is none.
        /// </summary>
        public MEASURED_PARTS find(long id)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try { return context.MEASURED_PARTS.FirstOrDefault(p => p.ID == id); }
            finally { logger.LogExit(name); }
        }

        public void add(MEASURED_PARTS measuredPart)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try { context.Add(measuredPart); context.SaveChanges(); }
            finally { logger.LogExit(name); }
        }

        public void add(MEASURED_BINARIES measuredBinary)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try { context.Add(measuredBinary); context.SaveChanges(); }
            finally { logger.LogExit(name); }
        }

        /// <summary>
        /// Writes the given (detached) part over the stored row with the same ID.
        /// </summary>
        public void update(MEASURED_PARTS measuredPart)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try { context.AttachCopy(measuredPart); context.SaveChanges(); }
            finally { logger.LogExit(name); }
        }

        public void delete(MEASURED_PARTS measuredPart)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try { context.Delete(measuredPart); context.SaveChanges(); }
            finally { logger.LogExit(name); }
        }

        /// <summary>
        /// The raw data points of one measured feature.
        /// </summary>
        public List<MEASURED_RAW_DATA> getMeasuredRawData(long measuredFeatureID)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try { return context.MEASURED_RAW_DATA.Where(r => r.MEASURED_FEATURES_ID == measuredFeatureID).ToList(); }
            finally { logger.LogExit(name); }
        }

        /// <summary>
        /// The stored source with exactly this name and version, detached, or null.
        /// </summary>
        public SOURCES getSource(string sourceName, string version)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try
            {
                SOURCES source = context.SOURCES.FirstOrDefault(s => s.MEASUREMENT_SOURCE == sourceName && s.VERSION == version);
                return source == null ? null : context.CreateDetachedCopy(source);
            }
            finally { logger.LogExit(name); }
        }

        public List<SOURCES> getApplicationSources()
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try { return context.SOURCES.ToList(); }
            finally { logger.LogExit(name); }
        }

        /// <summary>
        /// The ID of the master theoretical part (MASTER 'Y', same name and revision) of the given
        /// theoretical part, or null when there is none.
        /// </summary>
        public long? getMasterTheoreticalPartID(long theoreticalPartsID)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try
            {
                string sql = "select m.ID from THEORETICAL_PARTS t, THEORETICAL_PARTS m where t.ID = :theoId and m.NAME = t.NAME " +
                             "and (m.REVISION = t.REVISION or (m.REVISION is null and t.REVISION is null)) and m.MASTER = 'Y'";
                List<long> ids = ((OpenAccessContext)context).ExecuteQuery<long>(sql,
                    new OAParameter { ParameterName = ":theoId", Value = theoreticalPartsID }).ToList();
                return ids.Count == 0 ? null : ids[0];
            }
            finally { logger.LogExit(name); }
        }

        /// <summary>
        /// The features named featureName of the newest numTransactions parts that have one, newest
        /// first; a null or empty cell means any cell.
        /// </summary>
        public List<MEASURED_FEATURES> getFeatureTrendList(string featureName, int numTransactions, string cell)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try
            {
                return context.MEASURED_FEATUREs.Join(context.MEASURED_PARTS,
                        feature => feature.MEASURED_PARTS_ID, part => part.ID,
                        (feature, part) => new { feature, part })
                    .Where(joined => joined.feature.NAME == featureName && (String.IsNullOrEmpty(cell) || joined.part.LOCATION == cell))
                    .OrderByDescending(joined => joined.part.DATE_TIME)
                    .Take(numTransactions)
                    .Select(joined => joined.feature)
                    .ToList();
            }
            finally { logger.LogExit(name); }
        }

        /// <summary>
        /// Name, serial, status, time and theoretical part of one measured part.
        /// </summary>
        protected DBPartInfo getPartInfo(long id)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try
            {
                return context.MEASURED_PARTS.Where(p => p.ID == id)
                    .Select(p => new DBPartInfo
                    {
                        NAME = p.NAME,
                        DATE_TIME = p.DATE_TIME,
                        SERIAL_NUMBER = p.SERIAL_NUMBER,
                        STATUS = p.STATUS,
                        THEORETICAL_PARTS_ID = p.THEORETICAL_PARTS_ID
                    }).FirstOrDefault();
            }
            finally { logger.LogExit(name); }
        }

        /// <summary>
        /// Fills Attributes with the part's attributes whose names are listed; a null list takes
        /// them all.
        /// </summary>
        protected void setMeauredAttributes(RENVATECTransaction renvatecTransaction, List<string> partAttributes)
        {
            string name = logName(MethodBase.GetCurrentMethod());
            logger.LogEnter(name);
            try
            {
                renvatecTransaction.Attributes = context.MEASURED_PART_ATTRIBUTES
                    .Where(a => a.MEASURED_PARTS_ID == renvatecTransaction.ID
                                && (partAttributes == null || partAttributes.Contains(a.PART_ATTRIBUTE_NAME)))
                    .Select(a => new RENVATECAttribute { Name = a.PART_ATTRIBUTE_NAME, Value = a.VALUE, Type = a.ATTRIBUTE_TYPE })
                    .ToList();
            }
            finally { logger.LogExit(name); }
        }

        public void Dispose()
        {
            context.Dispose();
        }
    }
}
