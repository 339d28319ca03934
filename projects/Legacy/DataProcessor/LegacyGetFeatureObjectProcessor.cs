/*
 * Builds a result file for one named feature of a measured cycle. The constructor stores the
 * feature name and the search criteria. processRequest requires the criteria to be present, opens
 * a measured-parts and a theoretical-parts context and passes both to getResultFileFromCycleInfo.
 * That method finds the measured part by serial number and start time, then its theoretical part,
 * and hands both to ResultFileGenerator, which converts them for the feature name.
 */
using System;
using System.Reflection;
using DataServerResources.Properties;
using System.Linq;
using DataServerDomain;
using DataServerCommon;
using Legacy;
using Legacy.CoreView;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;

namespace Legacy.DataProcessor
{
	class LegacyGetFeatureObjectProcessor : LegacyDataProcessor
	{
		private string featureName;

		/// -------------------------------------------------------------------------------------------------
		/// <summary>
		/// 	Constructor.
		/// </summary>
		public LegacyGetFeatureObjectProcessor(DataServerCommon.ServiceOptions options, string name, Object parameter = null) : base(options)
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

			try
			{
				logger.LogEnter(MethodName);

				// Kept in the base searchCriteria; processRequest rejects null and casts it to
				// CycleInfo, so a value of any other type fails with an InvalidCastException
				// there.
				searchCriteria = parameter;

				featureName = name;

				logger.LogExit(MethodName);
			}
			catch (Exception exception)
			{
				logger.LogExit(MethodName);

				throw;
			}
		}

		public override Object processRequest()
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
			logger.LogEnter(MethodName);

			try
			{
				if (searchCriteria == null)
				{
					throw (new Exception(Resources.DataServerInvalidInputParameter));
				}

				// These core objects supply the connection and backend configuration that each
				// context below is built from.
				MeasuredPartsBusinessLogicCore measuredPartsBusinessLogicCore = new MeasuredPartsBusinessLogicCore(serviceOptions.databaseConnection);
				TheoreticalPartsDomain.TheoreticalPartsBusinessLogicCore
					theoreticalPartsBusinessLogicCore =
						new TheoreticalPartsDomain.TheoreticalPartsBusinessLogicCore(serviceOptions.databaseConnection);

				using (MeasuredPartsContext context = new MeasuredPartsContext(measuredPartsBusinessLogicCore.databaseConnection, measuredPartsBusinessLogicCore.databaseConfiguration, new MeasuredPartsContextMetadataSource()))
				{
					using (TheoreticalPartsContext theoContext = new TheoreticalPartsContext(theoreticalPartsBusinessLogicCore.databaseConnection, theoreticalPartsBusinessLogicCore.databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
					{
						// Both contexts stay open until the result is returned, because the helper
						// runs its queries through them.
						CoreView.ResultFile.ResultFile gabs = getResultFileFromCycleInfo(context, theoContext, (CycleInfo)searchCriteria);
						// The measured-parts context log holds the SQL it ran, and it is written
						// out only after the lookup succeeds.
						logger.LogSQL(context.Log.ToString());
						logger.LogExit(MethodName);
						return gabs;
					}
				}
			}
			catch (Exception exception)
			{
				logger.LogExit(MethodName);

				throw;
			}
		}

        private Legacy.CoreView.ResultFile.ResultFile getResultFileFromCycleInfo(MeasuredPartsContext context, TheoreticalPartsContext theoContext, CycleInfo cycleInfo)
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
			logger.LogEnter(MethodName);

			try
			{
				// The match uses the UTC form of Start: for example, 10:00 at offset +02:00 is
				// looked up as 08:00.
				DateTime searchDate = cycleInfo.Start.UtcDateTime;
				
				// SingleOrDefault gives null when no row matches, which is handled below, but it
				// throws if several rows share the serial number and time.
				var measuredResult =
					(from measuredParts in context.MEASURED_PARTS
						where measuredParts.SERIAL_NUMBER == cycleInfo.SerialNumber && measuredParts.DATE_TIME == searchDate
						select new {measuredParts}).SingleOrDefault();

				if (measuredResult == null)
				{
					throw new Exception("Unable to locate measured part.");
				}

				// The measured part's THEORETICAL_PARTS_ID is the link to its theoretical part,
				// which is read through the other context.
				var
					theoreticalResult =
						(from theoreticalParts in theoContext.THEORETICAL_PARTS
							where theoreticalParts.ID == measuredResult.measuredParts.THEORETICAL_PARTS_ID
							select new {theoreticalParts}).SingleOrDefault();

				if (theoreticalResult == null)
				{
					throw new Exception("Unable to locate theoretical part.");
				}

				ResultFileGenerator resultFileGenerator = new ResultFileGenerator
				(
					theoreticalResult.theoreticalParts,
					measuredResult.measuredParts
				);

				logger.LogExit(MethodName);

				// The exit is logged before convert runs, so if convert throws, the catch logs a
				// second exit.
				return resultFileGenerator.convert(featureName);
			}
			catch (Exception exception)
			{
				logger.LogExit(MethodName);

				throw;
			}
		}
	}
}
