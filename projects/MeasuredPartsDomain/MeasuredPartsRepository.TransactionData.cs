using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Data.Common;

namespace MeasuredPartsDomain
{
    public partial class MeasuredPartsRepository
    {
        /// <summary>
        /// One row per feature and linked dimension of a part (a feature without dimensions gives
        /// one row with DIMENSION_ID -1), grouped by feature name as convertToRenvatecTransaction
        /// needs; nominal, tolerances and bonus come from the theoretical dimension.
        /// </summary>
        private const string measurementsSql =
            "select mf.ID as FEATURE_ID, mf.NAME as FEATURE_NAME, mf.GLOBAL_ID, mf.FEATURE_TYPE, mf.SUBTYPE as FEATURE_SUBTYPE, " +
            "coalesce(md.ID, -1) as DIMENSION_ID, md.NAME as DIMENSION_NAME, md.DIMENSION_TYPE, td.NOMINAL_VALUE, md.MEASURED_VALUE, " +
            "md.DEVIATION, td.UPPER_TOLERANCE, td.LOWER_TOLERANCE, td.BONUS " +
            "from MEASURED_FEATURES mf " +
            "left join MEASURED_FEATURE_DIMENSIONS mfd on mfd.MEASURED_FEATURES_ID = mf.ID " +
            "left join MEASURED_DIMENSIONS md on md.ID = mfd.MEASURED_DIMENSIONS_ID " +
            "left join THEORETICAL_DIMENSIONS td on td.ID = md.THEORETICAL_DIMENSIONS_ID " +
            "where mf.MEASURED_PARTS_ID = :partId order by mf.NAME, mf.ID, md.NAME";

        /// <summary>
        /// Builds one RENVATECTransaction per ID, in the order given, with the listed part
        /// attributes (all of them when partAttributes is null).
        /// </summary>
        public List<RENVATECTransaction> getTransactionData(List<long> transactionIDs, List<string> partAttributes)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));
            try
            {
                var transactions = new List<RENVATECTransaction>();
                foreach (long id in transactionIDs)
                {
                    List<DBMeasurement> measurements = ((OpenAccessContext)context).ExecuteQuery<DBMeasurement>(measurementsSql,
                        new OAParameter { ParameterName = ":partId", Value = id }).ToList();
                    transactions.Add(convertToRenvatecTransaction(id, measurements, partAttributes));
                }
                return transactions;
            }
            finally
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
            }
        }
    }
}
