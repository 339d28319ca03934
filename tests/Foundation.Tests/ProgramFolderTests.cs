/*
 * Exercises DataServerLogger and ServiceOptions against the files they read from the program
 * folder. The constructor sends every NLog level to an in-memory target whose Logs list the tests
 * inspect in order. It also puts the shipped logger configuration in place and removes any options
 * file. Dispose deletes both again, including a directory left at the options path. Each test
 * writes, deletes or corrupts one of these files before it constructs or initializes the class
 * under test, so that step must come first.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DataServerCommon;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace Foundation.Tests
{
    /// <summary>
    /// DataServerLogger and ServiceOptions read their files from the program's folder (here the test
    /// output folder), so these tests share it and run one after another in this class.
    /// </summary>
    public class ProgramFolderTests : IDisposable
    {
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string LoggerConfig = Path.Combine(Dir, "DataServerLogger.config");
        /// <summary>
        /// The file name comes from LogStrings rather than a literal, and the assertions below
        /// expect the log messages to name this full path.
        /// </summary>
        private static readonly string OptionsFile = Path.Combine(Dir, DataServerResources.Properties.LogStrings.DataServerServiceOptionsFilename);
        /// <summary>
        /// This layout gives entries such as "Info|select 1", which are the exact strings the
        /// assertions compare.
        /// </summary>
        private readonly MemoryTarget log = new MemoryTarget { Layout = "${level}|${message}" };

        public ProgramFolderTests()
        {
            // This replaces the process-wide NLog configuration with a single rule that sends
            // Trace through Fatal to the memory target, so each test starts with an empty Logs
            // list.
            var config = new LoggingConfiguration();
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, log);
            LogManager.Configuration = config;
            // Overwrite is true, so a config left behind by an earlier test is replaced by the
            // copy from the shipped subfolder.
            File.Copy(Path.Combine(Dir, "shipped", "DataServerLogger.config"), LoggerConfig, true);
            // File.Delete does nothing when the file is absent, so each test starts with no
            // options file unless it creates one.
            File.Delete(OptionsFile);
        }

        public void Dispose()
        {
            File.Delete(LoggerConfig);
            // OptionsFileErrors leaves a directory at the options path, and File.Delete would fail
            // on it, so the directory is removed first.
            if (Directory.Exists(OptionsFile)) Directory.Delete(OptionsFile);
            File.Delete(OptionsFile);
        }

        /// <summary>
        /// Writes the options as DataContractSerializer XML, which DataServerLogger reads back as
        /// the first test shows. File.Create truncates any existing config.
        /// </summary>
        private static void WriteLoggerConfig(DataServerLoggerOptions options)
        {
            using (var stream = File.Create(LoggerConfig))
                new DataContractSerializer(typeof(DataServerLoggerOptions)).WriteObject(stream, options);
        }

        [Fact]
        public void LoggerWritesOnlyWhatItsFlagsAllow()
        {
            // Flags not set here stay false on this object, and the expected log shows that their
            // calls (info, pulse SQL, parameters, service enter, pulse error) write nothing.
            WriteLoggerConfig(new DataServerLoggerOptions { LogError = true, LogSQL = true, LogEnterExit = true, LogPulseParameters = true });
            var logger = new DataServerLogger();

            logger.LogInfo("info");
            logger.LogSQL("select 1");
            logger.LogPulseSQL("pulse sql");
            logger.LogParameters("param");
            logger.LogPulseParameters("pulse param");
            logger.LogEnter("Api.Call");
            logger.LogExit("Api.Call");
            logger.LogServiceAPIEnter("Service.Call");
            logger.LogError("failed", new Exception("outer", new Exception("inner")));
            logger.LogPulseError("pulse failed");

            // The order follows the calls. LogSQL writes the bare statement at Info,
            // LogPulseParameters adds the [PARAMETER] prefix, and LogEnter writes at Trace with
            // [ENTER].
            Assert.Equal(new[] { "Info|select 1", "Info|[PARAMETER] pulse param", "Trace|[ENTER] Api.Call" }, log.Logs.Take(3));
            // LogExit appends a total time whose value varies from run to run, so only the prefix
            // is compared.
            Assert.StartsWith("Trace|[EXIT] Api.Call [Total Time: ", log.Logs[3]);
            // LogError writes the message and then the exception messages joined outer first,
            // giving "outer, inner".
            Assert.Equal(new[] { "Error|failed", "Error|outer, inner" }, log.Logs.Skip(4).Take(2));
            Assert.Equal(7, log.Logs.Count); // the stack trace line; nothing for the pulse error
        }

        [Fact]
        public void LoggerWritesDefaultsWhenConfigMissingAndKeepsThemWhenUnreadable()
        {
            // Removes the config that the constructor copied in, so this logger must fall back to
            // its defaults.
            File.Delete(LoggerConfig);
            new DataServerLogger().LogSQL("select 1");
            // With no config present, the logger writes its default options to the file, and
            // LogServiceEnterExit true is one of them.
            Assert.Contains("<LogServiceEnterExit>true</LogServiceEnterExit>", File.ReadAllText(LoggerConfig));

            // This hand-written file fails to load, so the logger logs an error and keeps its
            // defaults.
            File.WriteAllText(LoggerConfig, "<DataServerLoggerOptions><LogInfo>true</LogInfo></DataServerLoggerOptions>");
            var logger = new DataServerLogger();
            logger.LogInfo("info");
            logger.LogSQL("select 2");

            // The error entry comes first. After it only "info" appears, so the defaults allow
            // LogInfo but not LogSQL. That is also why "select 1" from the first logger left no
            // entry.
            Assert.StartsWith("Error|Error initializing the Data Server logger: ", log.Logs[0]);
            Assert.Equal(new[] { "Info|info" }, log.Logs.Skip(1));
        }

        [Fact]
        public void ShippedOptionsFileIsRead()
        {
            // Copying without overwrite is fine here because the constructor already deleted the
            // options file.
            File.Copy(Path.Combine(Dir, "shipped", "DataServerServiceOptions.xml"), OptionsFile);
            var options = new ServiceOptions();
            options.Initialize();

            // These are the values in the shipped file: the database connection name, all three
            // integrations switched off, and the SPF host with its port.
            Assert.Equal("Oracle", options.databaseConnection);
            Assert.False(options.eventBusEnabled || options.SPFEnabled || options.QDASEnabled);
            Assert.Equal("127.0.0.1:8760", options.SPFServerHost);
            Assert.Contains("Info|DataServerServiceOptions.xml successfully read from " + OptionsFile, log.Logs);
            // After the path, Initialize logs each option on its own line, indented by four
            // spaces.
            Assert.Contains("Info|    DatabaseConnection: Oracle", log.Logs);
            Assert.DoesNotContain(log.Logs, l => l.StartsWith("Error"));
            // The NLog configuration shipped beside it loads and writes to a file.
            Assert.IsType<FileTarget>(new XmlLoggingConfiguration(Path.Combine(Dir, "shipped", "NLog.config")).FindTargetByName("file"));
        }

        [Fact]
        public void MissingOptionsFileIsSavedWithDefaultsAndReadBack()
        {
            // With no file on disk, the values set before Initialize are the ones that get saved.
            var options = new ServiceOptions { SPFServerHost = "127.0.0.1", QDASEnabled = true };
            options.Initialize();
            // A missing file is reported at Info rather than Error, and Initialize goes on to save
            // the file.
            Assert.Contains("Info|Unable to load DataServerServiceOptions.xml at " + OptionsFile + ".", log.Logs);

            // A fresh instance, so its values can only come from the file just saved.
            var reread = new ServiceOptions();
            reread.Initialize();
            // databaseConnection was never set on the first instance yet reads back with a value,
            // so the saved defaults include it.
            Assert.Equal("Oracle", reread.databaseConnection);
            Assert.Equal("127.0.0.1", reread.SPFServerHost);
            Assert.True(reread.QDASEnabled);
        }

        [Fact]
        public void OptionsFileErrors()
        {
            // Unreadable (a required member is missing): start-up stops.
            File.WriteAllText(OptionsFile, "<ServiceOptions><DatabaseConnection>Oracle</DatabaseConnection></ServiceOptions>");
            // Unlike a missing file, a file that fails to deserialize makes Initialize log the
            // error and then throw to the caller.
            Assert.Throws<SerializationException>(() => new ServiceOptions().Initialize());
            Assert.Contains("Error|Service options file is corrupt. Please re-install the service.", log.Logs);

            // Cannot be created: the failure is logged and the defaults stay in use.
            File.Delete(OptionsFile);
            // A directory at the options path makes creating the file fail.
            Directory.CreateDirectory(OptionsFile);
            var options = new ServiceOptions();
            options.Initialize();
            Assert.Equal("Oracle", options.databaseConnection);
            Assert.Contains("Error|Unable to create DataServerServiceOptions.xml at " + OptionsFile + ".", log.Logs);
        }
    }
}
