/*
 * Reports whether a CTN binary is stored for a given model and version. The constructor keeps the
 * pair, and processRequest resolves it to a theoretical parts id through the business logic. It
 * then queries THEORETICAL_BINARIES for a row with that id and binary type "CTN". The answer is
 * returned as a boxed true or false, and a failure also yields false.
 */
using System;
using System.Linq;
using System.Reflection;
using DataServerResources.Properties;
using TheoreticalPartsDomain;

namespace Legacy.DataProcessor
{
	public class LegacyCheckCtnProcessor : LegacyDataProcessor
	{
		private String model;
		private String version;

		public LegacyCheckCtnProcessor(DataServerCommon.ServiceOptions options, String ctnModel, String ctnVersion) : base(options)
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

			try
			{
				logger.LogEnter(MethodName);

				model = ctnModel;
				version = ctnVersion;

				logger.LogExit(MethodName);
			}
			catch (Exception exception)
			{
				if (logger != null)
				{
					logger.LogExit(MethodName);
				}

				throw;
			}
		}
		
		public override Object processRequest()
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);
			try
			{
				logger.LogEnter(MethodName);

				TheoreticalPartsDomain.TheoreticalPartsBusinessLogic theoreticalPartsBusinessLogic = new TheoreticalPartsDomain.TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);

				// The id found here is the only link between the model/version pair and the
				// binaries table, and it is used in the query below as returned.
				long theoreticalPartsId = theoreticalPartsBusinessLogic.getTheoreticalPartsID(this.model, version);

				using (TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
				{
					var ctnResult = from ctn in context.THEORETICAL_BINARIES
						where ctn.THEORETICAL_PARTS_ID == theoreticalPartsId && ctn.BINARY_TYPE == "CTN"
						select ctn;

					// Any() only tests for existence, so one CTN row or many give the same true;
					// the exit is logged here because this return skips the log further down.
					if (ctnResult.Any())
					{
						logger.LogExit(MethodName);
						return true;
					}
				}

				logger.LogExit(MethodName);
				return false;
			}
			catch (Exception exception)
			{
				// Any exception from the lookup or the query is logged and turned into false, so a
				// failed lookup and a missing CTN return the same value.
				logger.LogExit(MethodName);

				return false;
			}
		}
	}
}
