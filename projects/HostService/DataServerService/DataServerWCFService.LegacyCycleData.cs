/*
 * Exposes the older service operations of DataServerWCFService as thin wrappers. Query and CTN
 * calls each build a fresh LegacyAPI from serviceOptions and eventBus and pass their arguments
 * straight through. The XML cycle calls wrap their text in a DataInfo and hand it to this class's
 * transaction methods: startTransaction, addTransactionData, endTransaction and
 * addDataWithStreamingMode. Every method brackets its work with paired enter and exit log calls
 * keyed by a name built through reflection. Failures take one of two shapes: most methods turn
 * exceptions into a FaultException<DataServerFault>, while the XML calls, deleteMeasurementCycle
 * and sendCtn return a StatusInformation with errorStatus set to 1; none of this code keeps state
 * between calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.ServiceModel;
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;
using Legacy;
using Legacy.CoreView;
using Legacy.CoreView.ResultFile;
using RenvatecDataImporter;
using RenvatecEventManager;

namespace DataServerService
{
  public partial class DataServerWCFService : IDataServerWCFService
  {
    #region Legacy Methods

    /// <summary>
    /// Returns the ResultFile that LegacyAPI builds for the given cycle. On success the out status
    /// is whatever LegacyAPI assigned; on failure the method throws, so status needs no value on
    /// that path.
    /// </summary>
    public ResultFile getFeaturesObject(CycleInfo cycleInfo, out StatusInformation status)
    {
      // Builds the log key from the reflected type's full name and the method name. For this
      // method the format receives "DataServerService.DataServerWCFService" and
      // "getFeaturesObject". If ReflectedType were null, an empty string takes the type's place,
      // so the format call still gets both arguments.
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
          MethodBase.GetCurrentMethod().ReflectedType != null
              ? MethodBase.GetCurrentMethod().ReflectedType.FullName
              : String.Empty, MethodBase.GetCurrentMethod().Name);
      // Each return or throw below is preceded by LogServiceAPIExit and LogExit, so the enter and
      // exit entries stay paired; a new exit path must write both.
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        // A new LegacyAPI is built on every call, so that object carries no state from one request
        // to the next. The out status is handed through for LegacyAPI to fill in.
        var result = new LegacyAPI(serviceOptions, this.eventBus).getFeaturesObject(cycleInfo, out status);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        // DataServerException is caught before the general Exception; C# rejects the reverse order
        // because the general clause would make this one unreachable. Its message and status are
        // copied into the fault unchanged, so the client sees the server's own reason and status
        // code.
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        // When a fault is thrown, WCF sends no normal reply, so the out status filled in by
        // LegacyAPI does not reach the client. Only the message and status in the fault do.
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        // Any other exception is logged in full here, but the client only gets two resource texts
        // joined by one space and the fixed status TerminatedWithError. The exception's message
        // never leaves the server.
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        // The "{0} {1}" pattern joins the two resource strings, so texts "A" and "B" give "A B";
        // CurrentCulture is used because this text is for the client, not the log.
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }

    /// <summary>
    /// Returns one named feature of the cycle as a string, taken from LegacyAPI.getFeature.
    /// featureName follows the out parameter in the signature and is passed through in the same
    /// position.
    /// </summary>
    public string getFeature(CycleInfo cycleInfo, out StatusInformation status, string featureName)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
        MethodBase.GetCurrentMethod().ReflectedType != null
          ? MethodBase.GetCurrentMethod().ReflectedType.FullName
          : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        // Arguments go to LegacyAPI unchanged; this layer does no null or empty check on cycleInfo
        // or featureName, so their handling depends on LegacyAPI.
        var result = new LegacyAPI(serviceOptions, this.eventBus).getFeature(cycleInfo, out status, featureName);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }

    /// <summary>
    /// Same lookup as getFeature, but the result comes back as a ResultFile object rather than a
    /// string. Error handling and logging match the other fault-throwing wrappers.
    /// </summary>
    public ResultFile getFeatureObject(CycleInfo cycleInfo, out StatusInformation status, string featureName)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
        MethodBase.GetCurrentMethod().ReflectedType != null
          ? MethodBase.GetCurrentMethod().ReflectedType.FullName
          : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        // A separate LegacyAPI instance serves this call, even when a client calls getFeature and
        // getFeatureObject back to back.
        var result = new LegacyAPI(serviceOptions, this.eventBus).getFeatureObject(cycleInfo, out status, featureName);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }

    /// <summary>
    /// Takes no input and returns LegacyAPI's VersionInfo; a LegacyAPI is still constructed with
    /// the options and event bus, the same way as in every other wrapper.
    /// </summary>
    public VersionInfo getVersion()
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
        MethodBase.GetCurrentMethod().ReflectedType != null
          ? MethodBase.GetCurrentMethod().ReflectedType.FullName
          : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        // Even this argument-free call can fail. Its failures follow the same two fault shapes as
        // the data calls.
        var result = new LegacyAPI(serviceOptions, this.eventBus).getVersion();
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }

    /// <summary>
    /// Returns statistics for one cycle, computed by LegacyAPI in the given StatisticsMode; the out
    /// status comes from LegacyAPI as well.
    /// </summary>
    public CycleStatistics getStatistics(CycleInfo cycleInfo, StatisticsMode mode, out StatusInformation status)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
        MethodBase.GetCurrentMethod().ReflectedType != null
          ? MethodBase.GetCurrentMethod().ReflectedType.FullName
          : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        // Inputs are logged before the LegacyAPI call, so they appear in the log even if that call
        // throws. Each line is "label: value", with the label from resources and the value from
        // the argument's string form, formatted through the invariant culture.
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerCycleInfo, cycleInfo));
        // The mode is written through its string form, so an enum value shows its name, or its
        // number if it has no name.
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerStatisticsMode, mode));
        var result = new LegacyAPI(serviceOptions, this.eventBus).getStatistics(cycleInfo, mode, out status);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }

    /// <summary>
    /// Takes a whole measurement cycle in one call. Full passes the data through the same path
    /// as the step-by-step calls and ends it in the same request. This method and the step methods
    /// report failure through the returned StatusInformation and never throw a fault.
    /// </summary>
    public StatusInformation insertXmlAfterMeasurement(string completeCycleXml)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
 MethodBase.GetCurrentMethod().ReflectedType != null
          ? MethodBase.GetCurrentMethod().ReflectedType.FullName
          : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        // The raw XML is wrapped in a DataInfo named Resources.XMLSource; startSend, addFeature
        // and sendEnd wrap their XML in the same way before handing it on.
        var dataInfo = new DataInfo();
        dataInfo.Data = completeCycleXml;
        dataInfo.Name = Resources.XMLSource;
        // StreamingMode.Full is the only thing that sets this call apart from the three step
        // calls.
        this.addDataWithStreamingMode(dataInfo, StreamingMode.Full);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        // Success is signalled by a freshly constructed StatusInformation. Only the failure branch
        // sets errorStatus to 1, and callers tell the two outcomes apart that way.
        return new StatusInformation();
      }
      catch (Exception e)
      {
        // This branch writes only LogExit; the error itself goes to the caller through the
        // returned status rather than to the log.
        StatusInformation status = new StatusInformation();
        status.errorStatus = 1;
        // errorCode is the caught exception's GetHashCode written in invariant digits, so it is a
        // number tied to that exception object, not a code looked up from the kind of error.
        status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
        // The exception's message goes to the caller here, unlike in the generic fault path of the
        // fault-throwing methods.
        status.detailedErrorInformation = e.Message;
        logger.LogExit(mn);
        return status;
      }
    }

    /// <summary>
    /// Step call that opens a transaction from its XML through startTransaction. Errors come back
    /// as a status with errorStatus 1.
    /// </summary>
    public StatusInformation startSend(string startSendXml)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
        MethodBase.GetCurrentMethod().ReflectedType != null
          ? MethodBase.GetCurrentMethod().ReflectedType.FullName
          : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        var dataInfo = new DataInfo();
        dataInfo.Data = startSendXml;
        dataInfo.Name = Resources.XMLSource;
        // startTransaction receives the wrapped XML. This method adds nothing else, so any check
        // on the XML's content happens there.
        this.startTransaction(dataInfo);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return new StatusInformation();
      }
      catch (Exception e)
      {
        StatusInformation status = new StatusInformation();
        status.errorStatus = 1;
        status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
        status.detailedErrorInformation = e.Message;
        logger.LogExit(mn);
        return status;
      }
    }

    /// <summary>
    /// Step call that passes feature XML to addTransactionData. Like startSend, it reports failure
    /// in the returned status and does not throw.
    /// </summary>
    public StatusInformation addFeature(string addFeatureXml)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
 MethodBase.GetCurrentMethod().ReflectedType != null
          ? MethodBase.GetCurrentMethod().ReflectedType.FullName
          : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        var dataInfo = new DataInfo();
        dataInfo.Data = addFeatureXml;
        dataInfo.Name = Resources.XMLSource;
        // Nothing here checks that startSend ran first; this method holds no transaction state, so
        // any such check lies in addTransactionData.
        this.addTransactionData(dataInfo);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return new StatusInformation();
      }
      catch (Exception e)
      {
        StatusInformation status = new StatusInformation();
        status.errorStatus = 1;
        status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
        status.detailedErrorInformation = e.Message;
        logger.LogExit(mn);
        return status;
      }
    }

    /// <summary>
    /// Step call that closes the transaction through endTransaction, built from the end XML the
    /// same way as the other step calls.
    /// </summary>
    public StatusInformation sendEnd(string sendEndXml)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
        MethodBase.GetCurrentMethod().ReflectedType != null
          ? MethodBase.GetCurrentMethod().ReflectedType.FullName
          : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        var dataInfo = new DataInfo();
        dataInfo.Data = sendEndXml;
        dataInfo.Name = Resources.XMLSource;
        // endTransaction receives its XML in the same DataInfo wrapping as the earlier steps.
        this.endTransaction(dataInfo);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return new StatusInformation();
      }
      catch (Exception e)
      {
        // As with the other step calls, the status carries errorStatus 1, the hash-based errorCode
        // and the exception message.
        StatusInformation status = new StatusInformation();
        status.errorStatus = 1;
        status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
        status.detailedErrorInformation = e.Message;
        logger.LogExit(mn);
        return status;
      }
    }

    /// <summary>
    /// Stores a binary for a model and version through LegacyAPI.sendCtn and returns LegacyAPI's
    /// status. It is the only LegacyAPI pass-through here that answers both error kinds with a
    /// status rather than a fault.
    /// </summary>
    public StatusInformation sendCtn(Byte[] binary, String model, String version)
    {
      string mn = String.Format(CultureInfo.InvariantCulture,
          LogStrings.DataServerAPIBaseFormat,
          MethodBase.GetCurrentMethod().ReflectedType != null
              ? MethodBase.GetCurrentMethod().ReflectedType.FullName
              : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        // model is logged under the part-name label and version under the revision label. The
        // binary itself is never written to the log.
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerPartName, model));
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerRevision, version));
        var result = new LegacyAPI(serviceOptions, this.eventBus).sendCtn(binary, model, version);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        // Both catch blocks log the error and build the same kind of status. The
        // DataServerException's own status field is not carried over; only its message and hash
        // code are.
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        // The object initializer fills the same three fields as the explicit assignments in the
        // XML methods, so callers can read failures the same way.
        var status = new StatusInformation
                         {
                             errorStatus = 1,
                             errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture),
                             detailedErrorInformation = e.Message,
                         };
        logger.LogExit(mn);
        return status;
      }
      catch (Exception e)
      {
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        var status = new StatusInformation
                         {
                             errorStatus = 1,
                             errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture),
                             detailedErrorInformation = e.Message
                         };
        logger.LogExit(mn);
        return status;
      }
    }

    /// <summary>
    /// Passes the delete XML straight to LegacyAPI as a string, without the DataInfo wrapping used
    /// by the step calls. A successful result is LegacyAPI's own status, returned as is.
    /// </summary>
    public StatusInformation deleteMeasurementCycle(string deleteHeaderXml)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
MethodBase.GetCurrentMethod().ReflectedType != null
          ? MethodBase.GetCurrentMethod().ReflectedType.FullName
          : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        var result = new LegacyAPI(serviceOptions, this.eventBus).deleteMeasurementCycle(deleteHeaderXml);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (Exception e)
      {
        // Any exception, DataServerException included, becomes a status with errorStatus 1. Only
        // LogExit is written on this path.
        StatusInformation status = new StatusInformation();
        status.errorStatus = 1;
        status.errorCode = e.GetHashCode().ToString(CultureInfo.InvariantCulture);
        status.detailedErrorInformation = e.Message;
        logger.LogExit(mn);
        return status;
      }
    }

    /// <summary>
    /// Returns the stored binary for a model and version. Unlike sendCtn, which stores it, failures
    /// here throw faults rather than returning a status.
    /// </summary>
    public Byte[] getCtn(String model, String version, out StatusInformation status)
    {
      string mn = String.Format(CultureInfo.InvariantCulture,
          LogStrings.DataServerAPIBaseFormat,
          MethodBase.GetCurrentMethod().ReflectedType != null
              ? MethodBase.GetCurrentMethod().ReflectedType.FullName
              : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        // Same part-name and revision logging as sendCtn, so a store and a later fetch of one
        // model and version can be matched in the log.
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerPartName, model));
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerRevision, version));
        var result = new LegacyAPI(serviceOptions, this.eventBus).getCtn(model, version, out status);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }

    /// <summary>
    /// Asks LegacyAPI whether a binary exists for the model and version. The Boolean and the out
    /// status both come from LegacyAPI.
    /// </summary>
    public Boolean checkCtn(String model, String version, out StatusInformation status)
    {
      string mn = String.Format(CultureInfo.InvariantCulture,
             LogStrings.DataServerAPIBaseFormat,
             MethodBase.GetCurrentMethod().ReflectedType != null
                 ? MethodBase.GetCurrentMethod().ReflectedType.FullName
                 : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerPartName, model));
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerRevision, version));
        // Any exception here ends in a fault, so a client can tell a missing binary (false) from a
        // failed check (fault).
        var result = new LegacyAPI(serviceOptions, this.eventBus).checkCtn(model, version, out status);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }

    /// <summary>
    /// Lists the CTN entries LegacyAPI holds for one model. Only the model is logged, because no
    /// version is involved.
    /// </summary>
    public System.Collections.Generic.List<CtnInfo> listCtns(string model, out StatusInformation status)
    {
      string mn = String.Format(CultureInfo.InvariantCulture,
          LogStrings.DataServerAPIBaseFormat,
          MethodBase.GetCurrentMethod().ReflectedType != null
              ? MethodBase.GetCurrentMethod().ReflectedType.FullName
              : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerPartName, model));

        // The returned list is LegacyAPI's own object, handed to WCF for the reply unchanged.
        var result = new LegacyAPI(serviceOptions, this.eventBus).listCtns(model, out status);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }

    /// <summary>
    /// Attaches a binary to a cycle under a description and data type. Although it returns a
    /// StatusInformation, its failures become faults, unlike sendCtn.
    /// </summary>
    public StatusInformation sendExternalData(Byte[] binary, CycleInfo cycleInfo, String description, DataType dataType)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
          MethodBase.GetCurrentMethod().ReflectedType != null
              ? MethodBase.GetCurrentMethod().ReflectedType.FullName
              : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);

      try
      {
        // The cycle, description and data type are logged; the binary is not.
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerCycleInfo, cycleInfo));
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerDescription, description));
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerDataType, dataType));
        var result = new LegacyAPI(serviceOptions, this.eventBus).sendExternalData(binary, cycleInfo, description, dataType);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }

    /// <summary>
    /// Returns the external data stored for a cycle under the given description. dataType is an out
    /// parameter, so LegacyAPI can send back the stored type.
    /// </summary>
    public Byte[] getExternalData(CycleInfo cycleInfo, String description, out StatusInformation status, out DataType dataType)
    {
      string mn = String.Format(CultureInfo.InvariantCulture, LogStrings.DataServerAPIBaseFormat,
          MethodBase.GetCurrentMethod().ReflectedType != null
              ? MethodBase.GetCurrentMethod().ReflectedType.FullName
              : String.Empty, MethodBase.GetCurrentMethod().Name);
      logger.LogEnter(mn);
      logger.LogServiceAPIEnter(mn);
      // C# does not allow an out parameter to be read before it is assigned, and the logging below
      // reads dataType, so it gets its default value first. The logged data type is therefore that
      // default, not the stored type.
      dataType = default(DataType);

      try
      {
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerCycleInfo, cycleInfo));
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerDescription, description));
        logger.LogParameters(String.Format(CultureInfo.InvariantCulture, "{0}: {1}", Resources.DataServerDataType, dataType));
        // LegacyAPI assigns both out parameters here, replacing the default set above on the
        // success path.
        var result = new LegacyAPI(serviceOptions, this.eventBus).getExternalData(cycleInfo, description, out status, out dataType);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        return result;
      }
      catch (DataServerException e)
      {
        // If this call throws, WCF sends no normal reply, so neither out parameter reaches the
        // client; only the fault's message and status do.
        logger.LogError(e.Message, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = e.Message;
        errorInfo.Status = e.status;
        throw new FaultException<DataServerFault>(errorInfo);
      }
      catch (Exception e)
      {
        logger.LogError(Resources.DataServerUnableToCompleteRequest, e);
        logger.LogServiceAPIExit(mn);
        logger.LogExit(mn);
        DataServerFault errorInfo = new DataServerFault();
        errorInfo.Message = String.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DataServerUnableToCompleteRequest, Resources.DataServerSeeLogFile);
        errorInfo.Status = DataServerFaultStatus.TerminatedWithError;
        throw new FaultException<DataServerFault>(errorInfo);
      }
    }
    #endregion
  }
}
