/*
 * Integration tests that drive DataServerBusinessLogic against a live database reached through the
 * connection name "Oracle". They cover reading, updating and deleting GENERAL_PARAMETERS and
 * CONNECTION_CHECK rows, the version lookup, raw scripts, the server type strings and a connection
 * that fails. Each test creates rows with GUID-based values and deletes them again, because the
 * rows outlive the test. Refused operations are expected to surface as DataServerException, except
 * a failed connection, which surfaces as the data store's own exception.
 */
using System;
using System.Linq;
using DataServerCommon;
using DataServerDomain;
using Xunit;

namespace DataServerDomain.Tests
{
    /// <summary>The data-server jobs of DataServerBusinessLogic on the MariaDB named "Oracle" in App.config.</summary>
    public class DataServerBusinessLogicTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test gets its own logic
        /// object, but all of them share the same database.
        /// </summary>
        private readonly DataServerBusinessLogic logic = new DataServerBusinessLogic("Oracle");

        /// <summary>
        /// The GUID-based name keeps repeated runs from clashing on the name. Callers rely on
        /// addGeneralParameter writing the generated ID back into the passed object, as the first
        /// test checks with ID &gt; 0.
        /// </summary>
        private GENERAL_PARAMETERS AddParameter(string value)
        {
            var parameter = new GENERAL_PARAMETERS { GENERAL_PARAMETER_NAME = "test-" + Guid.NewGuid().ToString("N"), VALUE = value };
            logic.addGeneralParameter(parameter);
            return parameter;
        }

        [Fact]
        public void AddedParameterIsListedAndReadById()
        {
            var added = AddParameter("42");
            Assert.True(added.ID > 0);

            // The row must show up both in the full listing and in the lookup by ID.
            Assert.Contains(logic.getGeneralParameters(), p => p.ID == added.ID && p.GENERAL_PARAMETER_NAME == added.GENERAL_PARAMETER_NAME);
            Assert.Equal("42", logic.getGeneralParameter(added.ID).VALUE);

            logic.deleteGeneralParameterByID(added.ID);
        }

        [Fact]
        public void UpdateStoresTheNewValueOfADetachedParameter()
        {
            var added = AddParameter("old");
            // The copy is built by hand rather than read through the logic, so the update must
            // locate the stored row by its ID alone.
            var copy = new GENERAL_PARAMETERS { ID = added.ID, GENERAL_PARAMETER_NAME = added.GENERAL_PARAMETER_NAME, VALUE = "new" };

            logic.updateGeneralParameter(copy);

            Assert.Equal("new", logic.getGeneralParameter(added.ID).VALUE);
            logic.deleteGeneralParameterByID(added.ID);
        }

        [Fact]
        public void DeleteAndDeleteByIdRemoveTheParameter()
        {
            var first = AddParameter("1");
            var second = AddParameter("2");

            // Removes one row by object and one by ID. The later reads then return null rather
            // than throwing.
            logic.deleteGeneralParameter(first);
            logic.deleteGeneralParameterByID(second.ID);

            Assert.Null(logic.getGeneralParameter(first.ID));
            Assert.Null(logic.getGeneralParameter(second.ID));
        }

        [Fact]
        public void UnknownOrExistingIdsAreRefused()
        {
            // An ID of -1 is used as one that no row has. Reading it gives null, while updating or
            // deleting it is refused with an exception.
            var missing = new GENERAL_PARAMETERS { ID = -1, GENERAL_PARAMETER_NAME = "missing", VALUE = "x" };
            Assert.Null(logic.getGeneralParameter(-1));
            Assert.Throws<DataServerException>(() => logic.updateGeneralParameter(missing));
            Assert.Throws<DataServerException>(() => logic.deleteGeneralParameter(missing));
            Assert.Throws<DataServerException>(() => logic.deleteGeneralParameterByID(-1));
            // A null parameter is refused with the same exception type, not with a null reference
            // error.
            Assert.Throws<DataServerException>(() => logic.addGeneralParameter(null));

            var added = AddParameter("dup");
            // Adding a second object that reuses an existing ID is refused, even though its name
            // differs.
            Assert.Throws<DataServerException>(() => logic.addGeneralParameter(new GENERAL_PARAMETERS { ID = added.ID, GENERAL_PARAMETER_NAME = "dup", VALUE = "dup" }));
            logic.deleteGeneralParameterByID(added.ID);
        }

        [Fact]
        public void VersionComesFromTheNewestVersionsRow()
        {
            // The eight GUID characters make the row unique, so a match proves that getVersion
            // read this freshly inserted row and not an older one.
            var row = new VERSIONS { DATASERVER_VERSION = "ds-" + Guid.NewGuid().ToString("N").Substring(0, 8), DATABASE_VERSION = "db-test" };
            // The row is inserted through a DataServerContext of its own, which is disposed once
            // SaveChanges has stored it and assigned row.ID.
            using (var context = new DataServerContext())
            {
                context.Add(row);
                context.SaveChanges();
            }
            try
            {
                var version = logic.getVersion();
                Assert.Equal(row.DATASERVER_VERSION, version.DataServerVersion);
                Assert.Equal("db-test", version.DatabaseVersion);
            }
            finally
            {
                // A fresh context looks the row up again by the ID assigned on insert. The finally
                // block removes it even when an assertion above fails.
                using (var context = new DataServerContext())
                {
                    context.Delete(context.VERSIONS.Single(v => v.ID == row.ID));
                    context.SaveChanges();
                }
            }
        }

        [Fact]
        public void ChangesOfARunScriptAreKept()
        {
            var added = AddParameter("script-before");
            try
            {
                // The script matches rows by their value, so any other row holding 'script-before'
                // would change too. Reading the new value back shows that the change was kept.
                logic.runScript("update GENERAL_PARAMETERS set VALUE = 'script-after' where VALUE = 'script-before'");
                Assert.Equal("script-after", logic.getGeneralParameter(added.ID).VALUE);
            }
            finally
            {
                logic.deleteGeneralParameterByID(added.ID);
            }
        }

        [Fact]
        public void DataServerTypeFollowsTheCentralOption()
        {
            // centralDataServer true maps to "Master" and false to "Local". Default options still
            // report "Oracle" as the RDBMS type.
            Assert.Equal("Master", logic.getDataServerType(new ServiceOptions { centralDataServer = true }));
            Assert.Equal("Local", logic.getDataServerType(new ServiceOptions { centralDataServer = false }));
            Assert.Equal("Oracle", logic.getRdbmsType(new ServiceOptions()));
        }

        [Fact]
        public void ConnectionCheckRowIsWrittenReadAndRemoved()
        {
            var check = new CONNECTION_CHECK { DUMMY_FIELD = "check-" + Guid.NewGuid().ToString("N") };
            logic.addConnectionCheck(check);

            // addConnectionCheck fills in check.ID, which the later reads and deletes use.
            Assert.Equal(check.DUMMY_FIELD, logic.getConnectionCheck(check.ID).DUMMY_FIELD);
            logic.updateConnectionCheck(new CONNECTION_CHECK { ID = check.ID, DUMMY_FIELD = "changed" });
            Assert.Equal("changed", logic.getConnectionCheck(check.ID).DUMMY_FIELD);

            logic.deleteConnectionCheckByID(check.ID);
            Assert.Null(logic.getConnectionCheck(check.ID));
            // A second delete of the same ID throws, whereas a read of it gives null.
            Assert.Throws<DataServerException>(() => logic.deleteConnectionCheckByID(check.ID));
        }

        [Fact]
        public void FailedConnectionIsReported()
        {
            // Record.Exception captures the failure, and IsType requires the data store exception
            // type exactly, so it must not be wrapped in DataServerException.
            var unreachable = new DataServerBusinessLogic("Unreachable");
            Assert.IsType<Telerik.OpenAccess.Exceptions.DataStoreException>(Record.Exception(() => unreachable.getConnectionCheck()));
        }
    }
}
