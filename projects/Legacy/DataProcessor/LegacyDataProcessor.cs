/*
 * Base class for the legacy request processors. The constructor creates the logger and stores the
 * service options. From the connection value it derives a Telerik OpenAccess backend
 * configuration, then creates the three business-logic objects and a LegacyHelper from the same
 * options. Subclasses call base(options), store their own inputs and override processRequest,
 * which here only throws.
 */
using System;
using System.Reflection;
using DataServerCommon;
using DataServerResources.Properties;
using DataServerDomain;
using Legacy;
using Legacy.CoreView;
using Telerik.OpenAccess;

namespace Legacy.DataProcessor
{
	public class LegacyDataProcessor
	{
		/// <summary>
		/// Created first in the constructor so that every later step and each subclass constructor
		/// can log through it.
		/// </summary>
		protected readonly DataServerLogger logger;
		protected ServiceOptions serviceOptions;
		/// <summary>
		/// Not set here; a subclass that needs input stores it and casts it in its own
		/// processRequest.
		/// </summary>
		protected Object searchCriteria;

		protected readonly BackendConfiguration databaseConfiguration;
		protected readonly String databaseConnection;

		protected readonly DataServerDomain.DataServerBusinessLogic dataServerBusinessLogic;
		protected readonly MeasuredPartsDomain.MeasuredPartsBusinessLogic measuredPartsBusinessLogic;
		protected readonly TheoreticalPartsDomain.TheoreticalPartsBusinessLogic theoreticalPartsBusinessLogic;

		protected readonly LegacyHelper legacyHelper;

		/// -------------------------------------------------------------------------------------------------
		/// <summary>
		/// 	Constructor.
		/// </summary>
		public LegacyDataProcessor(ServiceOptions options)
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

			try
			{
				logger = new DataServerLogger();
				logger.LogEnter(MethodName);

				serviceOptions = options;

				databaseConnection = options.databaseConnection;
				databaseConfiguration = new BackendConfiguration();
				// Only the exact string "Oracle" selects the Oracle backend; any other value, null
				// included, selects MsSql with the SQL Server client provider.
				if (databaseConnection == "Oracle")
				{
					databaseConfiguration.Backend = "Oracle";
					databaseConfiguration.ProviderName = "Oracle.DataAccess.Client";
				}
				else
				{
					databaseConfiguration.Backend = "MsSql";
					databaseConfiguration.ProviderName = "System.Data.SqlClient";
				}

				measuredPartsBusinessLogic = new MeasuredPartsDomain.MeasuredPartsBusinessLogic(serviceOptions.databaseConnection);
				dataServerBusinessLogic = new DataServerDomain.DataServerBusinessLogic(serviceOptions.databaseConnection);
				theoreticalPartsBusinessLogic = new TheoreticalPartsDomain.TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);                
				legacyHelper = new LegacyHelper(serviceOptions);

				logger.LogExit(MethodName);
			}

			catch (Exception exception)
			{
				// The logger can still be null here if the DataServerLogger constructor itself
				// threw.
				if (logger != null)
				{
					logger.LogExit(MethodName);
				}

				throw;
			}
		}

		public virtual Object processRequest()
		{
			// Each subclass has to override this, because the base version always throws.
			throw new Exception(LogStrings.DataServerNotImplemented);
		}
	}
}
