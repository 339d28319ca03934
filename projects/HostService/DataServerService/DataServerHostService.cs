/*
 * Runs a WCF data service inside a Windows service, with an optional event bus connection. OnStart
 * creates the logger and loads the service options. If the options enable the event bus, it
 * initializes and connects the bus. It then builds a ServiceHost around one DataServerWCFService
 * instance, passing it the options and the bus or null, and opens the host. OnStop disconnects the
 * bus and closes the host. The logger exists only after OnStart has begun, so OnStop and the
 * private helpers rely on that order. Any start failure disconnects a created bus, is logged and
 * is rethrown, so the start fails.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using DataServerCommon;
using DataServerService.Properties;
using RenvatecEventManager;
using TelnoTro;
using LogStrings = DataServerResources.Properties.LogStrings;

namespace DataServerService
{
    public class DataServerHostService : ServiceBase
    {
        /// <summary>
        /// Null until the first OnStart; a host left from an earlier start is closed before it is
        /// replaced.
        /// </summary>
        private ServiceHost serviceHost;
        /// <summary>
        /// Created in OnStart; loadServiceOptions, licenseCheck and OnStop call it without a null
        /// check, so they need OnStart to have run.
        /// </summary>
        private DataServerLogger logger;
        /// <summary>
        /// Stays null when the event bus is disabled; OnStop and the start failure path treat null
        /// as "nothing to disconnect".
        /// </summary>
        private EventBus eventBus;
        /// <summary>
        /// Filled by loadServiceOptions; its eventBusEnabled flag chooses how the WCF service is
        /// constructed.
        /// </summary>
        private ServiceOptions serviceOptions;
        /// <summary>
        /// Dispose releases this only when it is non-null.
        /// </summary>
        private IContainer components;

        public DataServerHostService()
        {
            InitializeComponent();
            eventBus = null;
        }

        /// <summary>
        ///     Loads the service options
        /// </summary>
        private void loadServiceOptions()
        {
            // Builds the "type.method" label for the enter and exit log lines with the format
            // resource; a null reflected type gives an empty type part. OnStart and OnStop repeat
            // this pattern.
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            String methodName = String.Format(LogStrings.DataServerAPIBaseFormat,
                                              reflectedType != null
                                                  ? reflectedType.FullName
                                                  : String.Empty,
                                              MethodBase.GetCurrentMethod()
                                                        .Name);

            logger.LogEnter(methodName);
            try
            {
                logger.LogInfo("Reading service options.");
                serviceOptions = new ServiceOptions();
                // Initialize must finish before OnStart reads eventBusEnabled from these options.
                serviceOptions.Initialize();

                logger.LogExit(methodName);
            }
            catch (Exception)
            {
                // The exit is logged on failure as well, and the exception is rethrown unchanged
                // so that OnStart's catch logs it and fails the start.
                logger.LogExit(methodName);
                throw;
            }
        }

        protected override void OnStart(String[] args)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            String methodName = String.Format(LogStrings.DataServerAPIBaseFormat,
                                              reflectedType != null
                                                  ? reflectedType.FullName
                                                  : String.Empty,
                                              MethodBase.GetCurrentMethod()
                                                        .Name);
            try
            {
                // A new logger is made on every start. It is the first thing created, so the catch
                // block's null checks matter only if this constructor itself throws.
                logger = new DataServerLogger();
                logger.LogEnter(methodName);

                logger.LogInfo(Resources.StartingService);

                if (serviceHost != null)
                {
                    logger.LogInfo(Resources.CloseExistingService);
                    serviceHost.Close();
                }

                // Load service options.
                loadServiceOptions();

                logger.LogInfo(Resources.CreatingServiceHost);

                if (serviceOptions.eventBusEnabled)
                {
                    //Start the eventbus and connect to it
                    eventBus = new EventBus();
                    logger.LogInfo("Initializing the EventBus.");
                    // The field is assigned before init and connect, so if either throws, the
                    // catch block still finds the bus and disconnects it.
                    eventBus.init();

                    logger.LogInfo("Attempting to connect to the EventBus.");
                    eventBus.connect();

                    // start the dataserverwcfservice
                    serviceHost = new ServiceHost(new DataServerWCFService(serviceOptions, eventBus));
                }
                else // no event bus :(
                {
                    // start the dataserverwcfservice
                    serviceHost = new ServiceHost(new DataServerWCFService(serviceOptions, null));
                }
                // The service runs no message loop: a dialog that the SPF adapter opens on a WCF
                // thread must not leave the WinForms synchronization context on that pooled thread,
                // where later calls would post their work to a loop that never runs and hang.
                System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
                // Runs only after AutoInstall is switched off, so WCF calls made once the host is
                // open follow that setting.
                serviceHost.Open();

                logger.LogInfo(Resources.RunningService);
                logger.LogExit(methodName);
            }
            catch (Exception ex)
            {
                if (eventBus != null)
                {
                    if(logger != null)
                    {
                        logger.LogInfo("Attempting to disconnect from the EventBus.");
                    }

                    eventBus.disconnect();

                    if(logger != null)
                    {
                        logger.LogInfo("Successfully disconnected from the EventBus.");
                    }
                }

                if (logger != null)
                {
                    logger.LogError("Error starting the service.", ex);
                    logger.LogExit(methodName);
                }

                // Rethrowing reports the failure to the service controller, and the service does
                // not enter the running state.
                throw;
            }
        }

        /// <summary>
        /// Returns true only when the checker reports a valid license. An invalid result or any
        /// exception is logged and gives false, so the method never throws to its caller.
        /// </summary>
        private bool licenseCheck()
        {
            try
            {
                //feature(product), version, vendor, 
                //licenseDuration, licenseServerURL

                //If license server is connected and valid, then a pass status will be returned by the license check.

                //license check
                String feature = "DSVR_Option.DataServer";
                String version = "1.0";
                String vendor = "RENVATEC";
                const string licenseDuration = "2014.0312";
                const string licenseServerURL = "https://licensing.vendor.example/flexnet/services";

                var licenser = new LicenseChecker();

                Boolean isValid;
                isValid = licenser.licenseCheck(feature, version, vendor, licenseDuration, licenseServerURL);

                //If server is connected and valid, then a pass status will be returned by the license check.
                if (isValid)
                {
                    return true;
                }

                logger.LogInfo(LogStrings.DataServerInvalidLicense);
                return false;
            }
            catch (Exception ex)
            {
                logger.LogError(Resources.LicenseCheckError, ex);
                return false;
            }
        }

        /// <summary>
        /// Disconnects the event bus before closing the host. If either step throws, the error is
        /// logged and rethrown.
        /// </summary>
        protected override void OnStop()
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            String methodName = String.Format(LogStrings.DataServerAPIBaseFormat,
                                              reflectedType != null
                                                  ? reflectedType.FullName
                                                  : String.Empty,
                                              MethodBase.GetCurrentMethod()
                                                        .Name);

            logger.LogEnter(methodName);
            try
            {
                if (eventBus != null)
                {
                    logger.LogInfo("Attempting to disconnect from the EventBus.");
                    eventBus.disconnect();
                    logger.LogInfo("Successfully disconnected from the EventBus.");
                }

                logger.LogInfo(Resources.ClosingService);

                // Null when OnStart never reached host creation, so there is nothing to close.
                if (serviceHost != null)
                {
                    serviceHost.Close();
                }

                logger.LogInfo(Resources.Exiting);
                logger.LogExit(methodName);
            }
            catch (Exception ex)
            {
                logger.LogError("Error stopping the service.", ex);
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Standard ServiceBase disposal: releases the component container when disposing, then
        /// lets the base class clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the ServiceName, which is the name that ServiceBase.Run registers this service
        /// under with the service controller.
        /// </summary>
        private void InitializeComponent()
        {
            ServiceName = "DataServerService";
        }
    }
}
