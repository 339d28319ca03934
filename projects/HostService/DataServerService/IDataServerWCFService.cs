/*
 * Declares the WCF contract through which clients reach the data server. It covers general
 * parameters, theoretical and measured part records with their binaries, multi-call data uploads,
 * a block of cycle, comment, statistics and Ctn operations that report a StatusInformation result,
 * and sensor hub readings, settings and events. Every member is an operation, and none is marked
 * one-way, so each call, void ones included, waits for a reply. All operations except
 * getServiceStatus and getVersion declare DataServerFault, so a client can catch
 * FaultException<DataServerFault> for those. Out parameters travel back as extra parts of the same
 * reply message.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DataServerDataContracts;
using DataServerDataContracts.Pulse;
using DataServerDomain;
using Legacy.CoreView;
using Legacy.CoreView.ResultFile;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;

namespace DataServerService
{
    /// <summary>
    /// Operation names, parameter order and types form the published contract. Renaming, reordering
    /// or retyping any of them breaks client proxies built from the earlier shape until those
    /// proxies are regenerated.
    /// </summary>
    [ServiceContract]
    public interface IDataServerWCFService
    {
        #region Service status

        /// <summary>
        /// This operation declares no typed fault, so a server-side failure here cannot reach the
        /// client as DataServerFault. It arrives as an untyped fault instead.
        /// </summary>
        [OperationContract]
        bool getServiceStatus();

        #endregion

        #region General Parameters

        /// <summary>
        /// The whole parameter set comes back in one reply, so its size counts against the
        /// binding's message size limit.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<GENERAL_PARAMETERS> getGeneralParameters();

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        GENERAL_PARAMETERS getGeneralParameter(long id);

        /// <summary>
        /// Takes the full GENERAL_PARAMETERS object rather than a key, so the client must send
        /// every field it wants kept, not only the changed ones.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void updateGeneralParameter(GENERAL_PARAMETERS generalParameter);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void addGeneralParameter(GENERAL_PARAMETERS generalParameter);

        /// <summary>
        /// Deletion is offered twice: this form serializes the whole object, while
        /// deleteGeneralParameterByID below sends only the long key.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void deleteGeneralParameter(GENERAL_PARAMETERS generalParameter);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void deleteGeneralParameterByID(long id);

        #endregion

        // Service version and service type
        // When modifying any of WCF contracts make sure to update this value accordingly

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        VersionInformation getDataServerVersion();
        
         /// <summary>
         /// Returns a plain string, separate from the structured VersionInformation that
         /// getDataServerVersion returns.
         /// </summary>
         [OperationContract]
       [FaultContract(typeof (DataServerFault))]
        string getDataServerType();

        #region Theoretical Parts

        /// <summary>
        /// Looks up the attribute names for one theoretical part by its long key. Such string lists
        /// are the shape that getTransactionData later takes as partAttributes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<string> getPartAttributes(long theoreticalPartID);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        THEORETICAL_PARTS getTheoreticalData(long id);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void updateTheoreticalData(THEORETICAL_PARTS theoreticalPart);

        /// <summary>
        /// Unlike updateTheoreticalData, which returns nothing, adding returns a long to the
        /// caller.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        long addTheoreticalData(THEORETICAL_PARTS theoreticalPart);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void deleteTheoreticalData(long id);

        /// <summary>
        /// The binary goes inline as a byte[] in the request. Its size is therefore bounded by the
        /// binding's maxReceivedMessageSize and the reader quota maxArrayLength on the server.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void addTheoreticalBinary(string partName, string revision, byte[] binary, string binaryName, string binaryType);

        /// <summary>
        /// Finds the binary by part name, revision and binary name. binaryType is filled through an
        /// out parameter in the same reply, not by a second call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        byte[] getTheoreticalBinary(string partName, string revision, string binaryName, out string binaryType);

        /// <summary>
        /// Key-based alternative to getTheoreticalBinary. It returns the bytes alone, without the
        /// type string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        byte[] getTheoreticalBinaryByID(long theoreticalBinaryID);

        /// <summary>
        /// includeImage lets the caller choose whether image data is requested in the list. Asking
        /// for images makes the reply larger.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<PartInfo> getPartInfoList(string partName, bool includeImage);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        PartInfo getPartInfoImageByID(long id);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<PartInfo> getPartInfoByName(string partName);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<PartInfo> getPartListImages(string partName);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void updatePartImage(PartInfo partInfo);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void deletePartImage(long id);

        /// <summary>
        /// Looks up by part name and revision and returns a DataServerBinary rather than a raw
        /// byte[].
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        DataServerBinary getPartImage(string partName, string revision);

        /// <summary>
        /// Takes the GUID as a string and returns the long key used by the ID-based theoretical
        /// part operations.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        long getTheoreticalPartIdByGuid(string guid);

        #endregion

        #region Measured Parts

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        MEASURED_PARTS getMeasuredData(long id);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void deleteMeasuredData(long id);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        long addMeasuredData(MEASURED_PARTS measuredPart);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void updateMeasuredData(MEASURED_PARTS measuredPart);

        /// <summary>
        /// Single-call counterpart to the startTransaction, addTransactionData and endTransaction
        /// sequence below.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        long addData(DataInfo dataInfo);

        /// <summary>
        /// startTransaction, addTransactionData and endTransaction are independent request-reply
        /// operations. The contract sets no SessionMode, IsInitiating or IsTerminating, so WCF does
        /// not enforce their order. Anything linking the calls must travel in DataInfo or be held
        /// by the server.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        long startTransaction(DataInfo dataInfo);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void addTransactionData(DataInfo dataInfo);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        long endTransaction(DataInfo dataInfo);

        /// <summary>
        /// numTransactions is a plain int, and the contract sets no bound on it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<MEASURED_FEATURES> getFeatureTrendList(string featureName, int numTransactions, string cell);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<TransactionInfo> getTransactionInfo(TransactionCriteria transactionParams);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<RENVATECSource> getApplicationSources();

        /// <summary>
        /// Both lists are sent in full in the request. Long ID or attribute lists add to the
        /// request's message size.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<RENVATECTransaction> getTransactionData(List<long> transactionIDs, List<string> partAttributes);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        TransactionInfo getLastTransaction(string cell);

        /// <summary>
        /// Takes and returns the same TransactionInfo type, so a caller can pass each result back
        /// in to step through transactions one at a time. getNextTransaction works the same way in
        /// the other direction.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        TransactionInfo getPreviousTransaction(TransactionInfo info);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        TransactionInfo getNextTransaction(TransactionInfo info);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void addMeasuredBinary(long measuredPartID, byte[] binary, string binaryName, string binaryType);

        /// <summary>
        /// Same out-parameter pattern as getTheoreticalBinary, keyed by the measured part's long
        /// key.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        byte[] getMeasuredBinary(long measuredPartID, string binaryName, out string binaryType);

        /// <summary>
        /// The check is by part name, revision and binary type, not by measured part key.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        bool binaryDataExists(string partName, string revision, string binaryType);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        byte[] getMeasuredBinaryByID(long measuredBinaryID);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        VodMetaData getVodMetaData(VodCriteria vodCriteria);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<MEASURED_RAW_DATA> getMeasuredRawData(long measuredFeatureID);

        #endregion

        #region legacy

        /// <summary>
        /// DateTimeOffset keeps the offset, so the start and end bounds are carried with their time
        /// zone. Results come with an out StatusInformation as well as the fault channel, so
        /// callers must check both.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<MeasurementCycle> freeTextSearch(
            string cell, string searchText, DateTimeOffset startDateTime, DateTimeOffset endDateTime,
            out StatusInformation status);

        /// <summary>
        /// Each ByBundle variant repeats its base operation with partName and bundleSetup added as
        /// extra filters.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<MeasurementCycle> freeTextSearchByBundle(
            string cell, string searchText, DateTimeOffset startDateTime, DateTimeOffset endDateTime,
            string partName, string bundleSetup,
            out StatusInformation status);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<Comment> getComments(CycleInfo cycleInfo, out StatusInformation status);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        StatusInformation addComment(CycleInfo cycleInfo, string comment);

        /// <summary>
        /// Returns the latest cycle for a cell. getCyclePriorTo and getCyclePostTo then take a
        /// CycleInfo to step backward or forward from it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        CycleInfo getCycleLast(string cellInformation, out StatusInformation status);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        CycleInfo getCyclePriorTo(CycleInfo cycleInfo, out StatusInformation status);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        CycleInfo getCyclePostTo(CycleInfo cycleInfo, out StatusInformation status);

        /// <summary>
        /// Returns the features as a string. getFeaturesObject is the same request returning a
        /// ResultFile object.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        string getFeatures(CycleInfo cycleInfo, out StatusInformation status);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        ResultFile getFeaturesObject(CycleInfo cycleInfo, out StatusInformation status);

        /// <summary>
        /// The out status sits before featureName here. Positional callers must follow this order,
        /// which differs from operations where status comes last.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        string getFeature(CycleInfo cycleInfo, out StatusInformation status, string featureName);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        ResultFile getFeatureObject(CycleInfo cycleInfo, out StatusInformation status, string featureName);

        /// <summary>
        /// Has no FaultContract, like getServiceStatus, and returns VersionInfo rather than the
        /// VersionInformation of getDataServerVersion.
        /// </summary>
        [OperationContract]
        VersionInfo getVersion();

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        CycleStatistics getStatistics(CycleInfo cycleInfo, StatisticsMode mode, out StatusInformation status);

        // Insert the measured data

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        StatusInformation insertXmlAfterMeasurement(string completeCycleXml);

        /// <summary>
        /// startSend, addFeature and sendEnd each take one XML string and return a status. As with
        /// the transaction calls above, the contract does not enforce their order across calls.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        StatusInformation startSend(string startSendXml);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        StatusInformation addFeature(string addFeatureXml);


        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        StatusInformation sendEnd(string sendEndXml);

        /// <summary>
        /// The Ctn bytes go inline, subject to the same message size quotas as other binary
        /// uploads, and are keyed by model and version. getCtn and checkCtn read them back with the
        /// same pair.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        StatusInformation sendCtn(byte[] binary, string model, string version);

        // Delete a measurement cycle including features

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        StatusInformation deleteMeasurementCycle(string deleteHeaderXml);

        // request for Ctn

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        byte[] getCtn(string model, string version, out StatusInformation status);

        /// <summary>
        /// Returns a bool for whether the Ctn exists, plus status, without moving the bytes as
        /// getCtn does.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        bool checkCtn(string model, string version, out StatusInformation status);

        //request for list of CTN's available for a model

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<CtnInfo> listCtns(string model, out StatusInformation status);

        //Extra binary data

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        StatusInformation sendExternalData(byte[] binary, CycleInfo cycleInfo, string description, DataType dataType);

        /// <summary>
        /// Returns two out values, status and dataType, beside the bytes. The bytes are found by
        /// cycle and description, the same pair sendExternalData takes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        byte[] getExternalData(CycleInfo cycleInfo, string description, out StatusInformation status, out DataType dataType);

        // get Cycle Statistics

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        CycleStatistics getHistoricalStatistics(string cellInformation, HistoricalStatisticsMode mode, out int numCycles,
                                                out StatusInformation status);

        /// <summary>
        /// numCycles is an out value returned by the server, placed before the filter parameters
        /// partName and bundleSetup.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        CycleStatistics getHistoricalStatisticsByBundle(string cellInformation, HistoricalStatisticsMode mode,
                                                        out int numCycles, string partName, string bundleSetup,
                                                        out StatusInformation status);

        // get Ranked Statistic

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<RankedStatistic> getRankedStatistics(string cellName, string partName, StatisticsMode mode,
                                                  StatisticFocus statisticFocus, int numberOfCycles,
                                                  int numberOfStatistics, out StatusInformation status, string featureName);

        /// <summary>
        /// featureName comes before bundleSetup and status here, while getRankedStatistics puts it
        /// last, after status. Callers must match each signature's own order.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<RankedStatistic> getRankedStatisticsByBundle(string cellName, string partName, StatisticsMode mode,
                                                          StatisticFocus statisticFocus, int numberOfCycles,
                                                          int numberOfStatistics, string featureName, string bundleSetup,
                                                          out StatusInformation status);

        // get Measurement Trend

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<TrendData> getMeasurementTrend(TrendRequest trendRequest, string cellInformation, out int numCycle,
                                            out StatusInformation status);

        /// <summary>
        /// numCycle is returned to the caller, not sent as a limit.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<TrendData> getMeasurementTrendByBundle(TrendRequest trendRequest, string cellInformation, out int numCycle,
                                                    string partName, string bundleSetup, out StatusInformation status);

        // get Top Statistics

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<TopStatistic> getTopStatistics(string cell, StatisticsMode mode, CycleStatus statusType, out int numCycle,
                                            out int topNum, out StatusInformation status);

        /// <summary>
        /// numCycle and topNum are both out values. The caller supplies no count, and the server
        /// reports both in the reply.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<TopStatistic> getTopStatisticsByBundle(string cell, StatisticsMode mode, CycleStatus statusType,
                                                    out int numCycle, out int topNum, string partName, string bundleSetup,
                                                    out StatusInformation status);

        /// <summary>
        /// Connection state comes back as StatusInformation. The operation still declares
        /// DataServerFault, so a failure can surface through either channel.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        StatusInformation checkDataServerConnection();
        #region Pulse

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void loadHubs(List<HubData> hubData); 

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void addPulseMeasurement(PulseMeasurement pulseMeasurement);

        /// <summary>
        /// Sends the whole batch in one request and returns an int to the caller. A large batch can
        /// exceed the binding's message size limit.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        int addPulseMeasurementBatch(List<PulseMeasurement> pulseMeasurements);

        /// <summary>
        /// Uses DateTime rather than DateTimeOffset, so the offset of the bounds is not carried
        /// with the values.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<PulseMeasurement> getSensorData(System.Guid sensorGuid, System.DateTime startDate, System.DateTime endDate);

        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        SensorSettings getSensorSettings(System.Guid sensorGuid);

        /// <summary>
        /// Despite the name, the parameter is a hub GUID, and a list of SensorSettings is returned.
        /// getSensorSettings above takes a single sensor GUID.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<SensorSettings> getSensorSettingsByID(System.Guid hubGuid);

        /// <summary>
        /// The events are tied to one hub through hubGuid, not through any field inside the list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        void addPulseEvents(System.Guid hubGuid, List<RENVATECPulseEvent> events);

        /// <summary>
        /// numEvents is an int count. Hubs and event kinds are filtered by the two lists.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<HubPulseEvent> getLatestHubEvents(List<System.Guid> hubIDs, List<int> eventIDs, int numEvents);

        /// <summary>
        /// Both date bounds are nullable, so either may be sent as null.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]
        List<HubPulseEvent> getHubEventsByDate(List<System.Guid> hubIDs, List<int> eventIDs, System.DateTime? startDate,
                                               System.DateTime? endDate);

        /// <summary>
        /// Takes a list of sensor GUIDs and returns a list of SensorState.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (DataServerFault))]               
        List<SensorState> getSensorStates(List<System.Guid> sensorGuids);

        [OperationContract]
        [FaultContract(typeof(DataServerFault))]
        List<HubData> getHubs();        

        [OperationContract]
        [FaultContract(typeof(DataServerFault))]
        List<PulseLastTransaction> getHubLastUpdateData(List<System.Guid> hubIDs);

        /// <summary>
        /// Takes one MachineData. getMachineHubs reads the assignments back for a list of machine
        /// GUIDs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DataServerFault))]
        void setMachineHubs(MachineData machineData);

        [OperationContract]
        [FaultContract(typeof(DataServerFault))]
        List<MachineData> getMachineHubs(List<System.Guid> machineIDs);

        /// <summary>
        /// Returns strings rather than GUIDs or HubData, unlike the other hub queries.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DataServerFault))]
        List<string> getAssignedHubs();

        #endregion
        #endregion
    }
}
