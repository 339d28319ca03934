/*
 * Tests the database connection with a write-read-delete round trip on the CONNECTION_CHECK table.
 * processRequest empties the table, inserts one row holding Resources.DummyValue and requires that
 * reading it back yields that value. It then empties the table again and requires that the read
 * now fails. Each helper opens and disposes its own DataServerContext, so each step reaches the
 * database on its own. If either check fails an exception is thrown; on success a new
 * StatusInformation is returned.
 */
using System;
using System.Linq;
using System.Reflection;
using DataServerCommon;
using Legacy.CoreView;
using DataServerDomain;
using DataServerResources.Properties;

namespace Legacy.DataProcessor
{
	public class LegacyCheckDataServerConnectionProcessor : LegacyDataProcessor
	{
		public LegacyCheckDataServerConnectionProcessor(DataServerCommon.ServiceOptions options) : base(options)
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

			try
			{
				logger.LogEnter(MethodName);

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

		/// -------------------------------------------------------------------------------------------------
		/// <summary>
		/// 	Processes the request.
		/// </summary>
		/// <returns>	Object. </returns>
		public override Object processRequest()
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

			try
			{
				logger.LogEnter(MethodName);

				// The StatusInformation keeps its defaults and is returned unchanged, so success
				// is signalled by the absence of an exception.
				StatusInformation statusInformation = new StatusInformation();

				// The table is cleared first because readConnectionCheck uses Single(): rows left
				// from an earlier run would make the read fail even with a working connection.
				clearConnectionCheck();
				addConnectionCheck();
				if (readConnectionCheck() == false)
				{
					throw new Exception(LogStrings.DataServerCheckDataServerConnectionError);
				}

				// After this second clear the table is empty, so Single() throws inside
				// readConnectionCheck and it returns false; true here means the delete did not
				// take effect, which counts as a failure.
				clearConnectionCheck();
				if (readConnectionCheck())
				{
					throw new Exception(LogStrings.DataServerCheckDataServerConnectionError);
				}

				logger.LogExit(MethodName);

				return statusInformation;
			}
			catch (Exception exception)
			{
				// The rethrow keeps the original exception, including the two check failures
				// thrown above.
				logger.LogExit(MethodName);

				throw;
			}
		}

		/// -------------------------------------------------------------------------------------------------
		/// <summary>
		/// 	Removes all connection check rows.
		/// </summary>
		private void clearConnectionCheck()
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

			try
			{
				logger.LogEnter(MethodName);

				using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
				{
					IQueryable<CONNECTION_CHECK> connectionChecks = from connectionCheck in context.CONNECTION_CHECK
						select connectionCheck;

					// With an empty table the method returns early and SaveChanges is not called.
					if (connectionChecks.Any() == false)
					{
						logger.LogExit(MethodName);
						return;
					}

					// Each row is marked for deletion here, and all of them are removed together
					// by the single SaveChanges below.
					foreach (CONNECTION_CHECK connectionCheck in connectionChecks)
					{
						context.Delete(connectionCheck);
					}

					context.SaveChanges();
				}

				logger.LogExit(MethodName);
			}
			catch (Exception exception)
			{
				logger.LogExit(MethodName);

				throw;
			}
		}

		private void addConnectionCheck()
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

			try
			{
				logger.LogEnter(MethodName);

				using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
				{
					CONNECTION_CHECK connectionCheck = new CONNECTION_CHECK();

					// readConnectionCheck compares against this same resource value, so the two
					// must stay in step.
					connectionCheck.DUMMY_FIELD = Resources.DummyValue;

					context.Add(connectionCheck);

					// SaveChanges commits the insert before this context is disposed, which lets
					// the separate context in readConnectionCheck see the row.
					context.SaveChanges();
				}

				logger.LogExit(MethodName);
			}
			catch (Exception exception)
			{
				logger.LogExit(MethodName);

				throw;
			}
		}

		/// -------------------------------------------------------------------------------------------------
		/// <summary>
		/// 	Reads the single connection check row and compares it with the dummy value.
		/// </summary>
		/// <returns>	true if the row holds the dummy value, false if not or if it cannot be read. </returns>
		private bool readConnectionCheck()
		{
			string MethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, MethodBase.GetCurrentMethod().Name);

			try
			{
				logger.LogEnter(MethodName);

				using (DataServerContext context = new DataServerContext(databaseConnection, databaseConfiguration, new DataServerContextMetadataSource()))
				{
					// Single() throws when the table holds no rows or more than one, and both
					// cases end in the catch with false.
					CONNECTION_CHECK connectionCheck =
						(from entity in context.CONNECTION_CHECK
						 select entity).Single();

					logger.LogExit(MethodName);
					return connectionCheck.DUMMY_FIELD.Equals(Resources.DummyValue);
				}
			}
			catch (Exception exception)
			{
				logger.LogExit(MethodName);
				// Every failure is reported as false rather than thrown, including a missing row
				// and a null DUMMY_FIELD, where the Equals call throws.
				return false;
			}
		}
	}
}
