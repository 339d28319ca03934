/*
 * Lists the name and revision of each theoretical part that has a binary of type CTN, optionally
 * narrowed to one model name, as CtnInfo objects. The constructor stores the model filter.
 * processRequest builds one LINQ query against a TheoreticalPartsContext, checks it for rows, then
 * enumerates it to copy each entry. Both steps run inside the using block, because the query only
 * runs when it is enumerated and needs the context alive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataServerDomain;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;
using Legacy.CoreView;

namespace Legacy.DataProcessor
{
    public class LegacyListCtnsProcessor : LegacyDataProcessor
    {        
        /// <summary>
        /// Exact part name to match; null lists every CTN part.
        /// </summary>
        private string model;

        ///<summary>
        /// Constructor for DataProcessor that gets a list of CTNinfo. Sets up the data required for processing request, i.e. Model
        ///</summary>
        public LegacyListCtnsProcessor(DataServerCommon.ServiceOptions options, string ctnModel) : base(options)
        { 
            Type reflectedType = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            String strEntryLog = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, reflectedType != null ? reflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogEnter(strEntryLog);
                model = ctnModel;
                logger.LogExit(strEntryLog);
            }
            catch (Exception)
            {
                if (logger != null) { logger.LogExit(strEntryLog); }
                throw;
            }
        }   

        ///<summary>
        /// Private helper function that parses out the request, and does all the processing. Lists Ctns.
        ///</summary>
        ///<returns>List of ctn objects</returns>
        public override Object processRequest()
        {
            Type reflectedType = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType;
            String strEntryLog = string.Format(DataServerResources.Properties.LogStrings.DataServerAPIBaseFormat, reflectedType != null ? reflectedType.FullName : string.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(strEntryLog);
                using (TheoreticalPartsContext ctx = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    // Inner join of parts to their binaries on part id, keeping only CTN binaries,
                    // sorted by name then revision. A part with two CTN binaries yields two
                    // identical name and revision pairs, since the join produces one row per
                    // matching pair.
                    var newCTNList = ctx.THEORETICAL_PARTS.Join(ctx.THEORETICAL_BINARIES, theoreticalParts => theoreticalParts.ID, theoreticalBinary => theoreticalBinary.THEORETICAL_PARTS_ID, (theoreticalParts, theoreticalBinary) => new { theoreticalParts, theoreticalBinary }).Where(d => d.theoreticalBinary.BINARY_TYPE == "CTN").OrderBy(d => d.theoreticalParts.NAME).ThenBy(d => d.theoreticalParts.REVISION).Select(s => new { NAME = s.theoreticalParts.NAME, REVISION = s.theoreticalParts.REVISION });

                    if (model != null)
                    {
                        // The name filter is appended to the deferred query, so the
                        // name-then-revision order still holds for the filtered rows.
                        newCTNList = newCTNList.Where(a => a.NAME == model);
                    }

                    // No match returns null instead of an empty list, so callers must handle null.
                    if (!newCTNList.Any())
                    {
                        logger.LogExit(strEntryLog);
                        return null;
                    }

                    // Copy values to CTN Info before returning this structure 
                    List<CtnInfo> ctnInfoList = new List<CtnInfo>();
                    // Enumerating runs the query again after the Any check, still within the
                    // context's lifetime.
                    foreach (var ctnEntry in newCTNList)
                    {
                        CtnInfo cinfo = new CtnInfo();
                        cinfo.model = ctnEntry.NAME;
                        cinfo.version = ctnEntry.REVISION;                                                
                        ctnInfoList.Add(cinfo);
                    }
                    logger.LogExit(strEntryLog);
                    return ctnInfoList;                    
                }                
            }
            catch (Exception)
            {
                logger.LogExit(strEntryLog);
                throw;
            }                     
        }        
    }
}
