using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Globalization;
using Telerik.OpenAccess;
using DataServerDataContracts.Pulse;
using DataServerResources.Properties;
using DataServerCommon;


namespace Pulse
{
    public class PulseHelper
    {
        protected readonly DataServerLogger logger;
        protected ServiceOptions serviceOptions;
        protected readonly BackendConfiguration databaseConfiguration;
        protected readonly string databaseConnection;

        public PulseHelper(ServiceOptions options)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger = new DataServerLogger();
                logger.LogPulseEnter(methodName);

                serviceOptions = options;
                databaseConnection = options.databaseConnection;
                databaseConfiguration = new BackendConfiguration();
                // Any value other than exactly "Oracle" selects SQL Server. The same string check
                // chooses the SQL dialect in every method.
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

                logger.LogPulseExit(methodName);
            }
            catch (Exception)
            {
                if (logger != null)
                {
                    logger.LogPulseExit(methodName);
                }
                throw;
            }

        }

        internal void LoadHubs(List<HubData> hubData)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

               
                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {

                string query = "select max(TETEIL) from TEIL";

                    logger.LogPulseSQL(query);
                    // ToArray()[0] expects exactly one row. If TEIL is empty, max() returns NULL,
                    // and mapping that to int may throw.
                    int teil = context.ExecuteQuery<int>(query).ToArray()[0];
                    int hubNum = 0;
                    short sensorNum = 0;

                    foreach (HubData hub in hubData)
                    {
                        string hubGuid = getGuidForDatabase(hub.hubGuid);
                        query = "select count(*) from TEIL where TEGUID = '" + hubGuid + "'";
                        logger.LogPulseSQL(query);
                        int itemExists = context.ExecuteQuery<int>(query).ToArray()[0];

                        if (itemExists == 0)
                        {
                            // New part numbers come from max(TETEIL)+1, read once before the loop
                            // and then incremented in memory. Two calls running at the same time
                            // can pick the same number. For example, max 41 gives 42 to the first
                            // new hub and 43 to the next one.
                            teil++;
                            query = "insert into TEIL (TETEIL, TETEILNR, TEBEZEICH, TEGUID, TETYP) values (" 
                                    + teil + ", '" + escapeSqlValue(hub.briefDescription) + "', '" + escapeSqlValue(hub.description) + "', '" + hubGuid + "', 'Pulse')";
                            logger.LogPulseSQL(query);
                            context.ExecuteQuery<int>(query);
                            // A brand-new hub has no sensors yet, so its sensor numbers restart at
                            // 1 for the first sensor inserted under it.
                            sensorNum = 0;
                            hubNum = teil;
                        }
                        else
                        {
                            query = "update TEIL set TETEILNR = '" + escapeSqlValue(hub.briefDescription) + "', TEBEZEICH = '" + escapeSqlValue(hub.description) + "' where TEGUID = '" + hubGuid + "'";
                            logger.LogPulseSQL(query);
                            context.ExecuteQuery<int>(query);

                            query = "select teteil from TEIL where TEGUID = '" + hubGuid + "'";
                            logger.LogPulseSQL(query);
                            hubNum = context.ExecuteQuery<int>(query).ToArray()[0];

                            query = "select max(MEMERKMAL) from MERKMAL where METEIL = " + hubNum;
                            logger.LogPulseSQL(query);
                            // For an existing hub, new sensors continue after the highest
                            // MEMERKMAL already stored for that hub. A hub with no sensors yet
                            // returns NULL here.
                            sensorNum = context.ExecuteQuery<Int16>(query).ToArray()[0];
                        }

                        foreach (SensorSettings sensor in hub.sensorData)
                        {
                            string sensorGuid = getGuidForDatabase(sensor.sensorGuid);
                            query = "select count(*) from MERKMAL where MEGUID = '" + sensorGuid + "'";
                            logger.LogPulseSQL(query);
                            int itemCount = context.ExecuteQuery<int>(query).ToArray()[0];

                            if (itemCount == 0)
                            {
                                // MEMERKMAL is a short, so the sensor number is kept per hub and
                                // counted up in memory in the same way as the part number.
                                sensorNum++;
                                // The new sensor is stored with the critical tolerance as its
                                // lower and upper limits. MEARTUGW and MEARTOGW are set to 1.
                                query = "insert into MERKMAL (METEIL, MEMERKMAL, MEMERKNR, MEMERKBEZ, MENENNMAS, MEGUID, MEUGW, MEOGW, MEARTUGW, MEARTOGW) values (" 
                                        + hubNum + ", " + sensorNum + ", '" 
                                        + escapeSqlValue(sensor.sensorType) + "', '"
                                        + escapeSqlValue(sensor.sensorId) + "', '"
                                        + sensor.nominalValue.ToString(CultureInfo.InvariantCulture) + "', '"
                                        + sensorGuid + "', '"
                                        + sensor.criticalTolerance.LowValue.ToString(CultureInfo.InvariantCulture) + "', '"
                                        + sensor.criticalTolerance.HighValue.ToString(CultureInfo.InvariantCulture) + "' , 1, 1)";
                                logger.LogPulseSQL(query);
                                context.ExecuteQuery<int>(query);
                            }
                            else
                            {
                                // In the update, MENENNMAS, MEUGW and MEOGW are written without
                                // quotes, while the insert above quotes them. Numbers are
                                // formatted with InvariantCulture so the decimal separator is
                                // always a dot.
                                query = "update MERKMAL set MEMERKNR = '" 
                                        + escapeSqlValue(sensor.sensorType) + "', MEMERKBEZ = '"
                                        + escapeSqlValue(sensor.sensorId) + "', MENENNMAS = "
                                        + sensor.nominalValue.ToString(CultureInfo.InvariantCulture) + ", MEUGW = "
                                        + sensor.criticalTolerance.LowValue.ToString(CultureInfo.InvariantCulture) + ", MEOGW = "
                                        + sensor.criticalTolerance.HighValue.ToString(CultureInfo.InvariantCulture) + " where MEGUID = '"
                                        + sensorGuid + "'";
                                logger.LogPulseSQL(query);
                                context.ExecuteQuery<int>(query);                              
                            }
                            // Changes are saved before reading MEMERKMAL back, so a sensor
                            // inserted just before is visible to the select below.
                            context.SaveChanges();

                            query = "select memerkmal from MERKMAL where MEGUID = '" + sensorGuid + "'";
                            logger.LogPulseSQL(query);
                            // The sensor number is read back from the database, not taken from
                            // sensorNum, because an existing sensor keeps the number it already
                            // has.
                            Int16 newSensorNum = context.ExecuteQuery<Int16>(query).ToArray()[0];
                            // Every sensor, new or existing, is run through band versioning. A new
                            // EG_AEND row is added only when the bands differ from the latest
                            // stored row.
                            this.updateSensorBands(sensor, hubNum, newSensorNum);
                        }
                    }
                    
                }



                logger.LogPulseExit(methodName);
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }



        public List<HubData> getHubs()
        {
               string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                List<HubData> hubs;

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {

                   string query = "select teteil, teteilnr, tebezeich, teguid from teil where tetyp = 'Pulse'";

                    logger.LogPulseSQL(query);
                    List<HubDBRecordSet> currentHubs = context.ExecuteQuery<HubDBRecordSet>(query).ToList();

                    if (currentHubs.Count == 0)
                    {
                        // With no Pulse hubs, the result is null, not an empty list.
                        return null;
                    }

                    hubs = new List<HubData>();

                    this.getHubDetailData(currentHubs, context, hubs);
                }


                logger.LogPulseExit(methodName);

                return hubs;
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Builds one HubData with its sensors and three tolerance bands for each record, appending
        /// to hubs. Exit is logged only on failure.
        /// </summary>
        private void getHubDetailData(List<HubDBRecordSet> currentHubs, MeasuredPartsDomain.MeasuredPartsContext context, List<HubData> hubs, int machineID = 0)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                foreach (HubDBRecordSet hubData in currentHubs)
                {
                    HubData hubItem = new HubData
                    {
                        hubGuid = hubData.TEGUID,
                        description = hubData.TEBEZEICH,
                        briefDescription = hubData.TETEILNR
                    };

                    // METEIL is compared with a quoted literal, so the database converts it
                    // implicitly.
                    string query = "select memerkbez, memerknr, meguid from MERKMAL where METEIL = '" + hubData.TETEIL + "'";
                    logger.LogPulseSQL(query);

                    List<SensorDBRecordSet> sensors = context.ExecuteQuery<SensorDBRecordSet>(query).ToList();
                    // A hub without sensors is skipped entirely and never added to the result
                    // list.
                    if (sensors.Count == 0)
                    {
                        continue;
                    }

                    hubItem.sensorData = new List<SensorSettings>();

                    foreach (SensorDBRecordSet sensorData in sensors)
                    {

                        SensorSettings sensorItem = new SensorSettings
                        {
                            sensorId = sensorData.MEMERKBEZ,
                            sensorType = sensorData.MEMERKNR,
                            sensorGuid = sensorData.MEGUID
                        };

                        // Each sensor opens its own database context inside retrieveLatestBands,
                        // separate from the context passed in.
                        EG_AEND_RecordSet bands = this.retrieveLatestBands(sensorData.MEGUID);
                        if (bands == null)
                        {
                            // A listed sensor must have at least one band row; otherwise the whole
                            // listing fails.
                            throw new Exception("[ERROR] Hub Sensor data found with no limits. Hub: " + hubData.TEGUID + ", Sensor: " + sensorData.MEGUID);
                        }
                        

                        sensorItem.criticalTolerance = new PulseTolerance
                        {
                            LowValue = bands.egLagueg,
                            HighValue = bands.egLagoeg
                        };

                        sensorItem.warningTolerance = new PulseTolerance
                        {
                            LowValue = bands.egStruwg,
                            HighValue = bands.egStrowg
                        };

                        sensorItem.swingTolerance = new PulseTolerance
                        {
                            LowValue = bands.egStrueg,
                            HighValue = bands.egStroeg
                        };

                        sensorItem.sensorSelected = false;
                        string sensorGuid = getGuidForDatabase(sensorData.MEGUID);

                        // Selection flags are looked up only when a machine id is given. With the
                        // default of 0, every sensor is reported as not selected.
                        if (machineID > 0)
                        {
                            query = "select count(*) from PULSE_MACHINE_SENSORS where SENSOR_GUID = '" + sensorGuid + 
                                    "' and MACHINE_ID = " + machineID;
                            logger.LogPulseSQL(query);
                            int itemCount = context.ExecuteQuery<int>(query).ToArray()[0];

                            if (itemCount > 0)
                            {
                                query = "select SELECTED from PULSE_MACHINE_SENSORS where SENSOR_GUID = '" + sensorGuid + 
                                        "' and MACHINE_ID = " + machineID;
                                logger.LogPulseSQL(query);
                                string selected = context.ExecuteQuery<string>(query).ToArray()[0];
                                // Only the exact value "Y" counts as selected; any other stored
                                // value means not selected.
                                if (selected == "Y")
                                {
                                    sensorItem.sensorSelected = true;
                                }
                            }
                        }


                        hubItem.sensorData.Add(sensorItem);
                    }
                    hubs.Add(hubItem);
                }

            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        public List<PulseLastTransaction> getHubLastUpdateData(List<Guid> hubIDs)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                List<PulseLastTransaction> hubData =  new List<PulseLastTransaction>();
                string query;

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    int itemCount;

                    foreach (Guid hubID in hubIDs)
                    {
                        string hubGuidString = getGuidForDatabase(hubID);
                        query = "select count(*) from TEIL where TEGUID = '" + hubGuidString + "' and TETYP = 'Pulse'";
                        logger.LogPulseSQL(query);
                        itemCount = context.ExecuteQuery<int>(query).ToArray()[0];
                        if (itemCount > 0)
                        {
                            query = "select TETEIL as id, TETEILNR as name from TEIL where TEGUID = '" + hubGuidString + "' and TETYP = 'Pulse'";
                            logger.LogPulseSQL(query);
                            hubRecordSet hub = context.ExecuteQuery<hubRecordSet>(query).ToArray()[0];
                            // A hub with a null TETEILNR is left out, as is any hub that has no
                            // readings in WERTEVAR.
                            if (hub.name != null)
                            {                            
                                query = "select count(*) from WERTEVAR where WVTEIL = " + hub.id;
                                logger.LogPulseSQL(query);
                                itemCount = context.ExecuteQuery<int>(query).ToArray()[0];
                                if (itemCount > 0)
                                {
                                    PulseLastTransaction pulseData = new PulseLastTransaction();
                                    pulseData.UID = hubID;
                                    pulseData.ID = hub.id;
                                    pulseData.Name = hub.name;
                                    query = "select max(WVDATZEIT) as timeStamp from WERTEVAR where WVTEIL = " + hub.id;
                                    logger.LogPulseSQL(query);
                                    dateTimeRecordSet dt = context.ExecuteQuery<dateTimeRecordSet>(query).ToArray()[0];
                                    pulseData.LastDataReceived = dt.timeStamp;
                                    hubData.Add(pulseData);
                                }
                            }
                        }
                    }
                }

                logger.LogPulseExit(methodName);

                // Callers get null rather than an empty list when no hub has any data.
                if (hubData.Count > 0)
                {
                    return hubData;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        internal void addPulseMeasurement(PulseMeasurement pulseMeasurement)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {

                    string sensorGuid = getGuidForDatabase(pulseMeasurement.sensorGuid);
                    string query = "select count(*) from MERKMAL where MEGUID = '" + sensorGuid + "'";
                    logger.LogPulseSQL(query);
                    int itemCount = context.ExecuteQuery<int>(query).ToArray()[0];
                    if (itemCount > 0)
                    {
                        query = "select memerkmal as merkmal, meteil as teil from MERKMAL where MEGUID = '" + sensorGuid + "'";
                        logger.LogPulseSQL(query);
                        IdRecordSet tryMerkmal = context.ExecuteQuery<IdRecordSet>(query).ToArray()[0];
                        query = "select max(wvwertnr) from WERTEVAR where WVTEIL = " + tryMerkmal.teil + " and WVMERKMAL = " + tryMerkmal.merkmal;
                        logger.LogPulseSQL(query);
                        // The next reading number is max(wvwertnr)+1 for the part and sensor pair.
                        // With no readings yet, max() is NULL, and that int mapping may throw.
                        // Concurrent writers can produce duplicate numbers.
                        int maxNum = context.ExecuteQuery<int>(query).ToArray()[0];
                        if (this.databaseConnection == "Oracle")
                        {
                            // The timestamp is built from separate fields for TO_TIMESTAMP. The date and
                            // time fields are not zero-padded, and the milliseconds are padded to three
                            // digits because ff3 reads them as a fraction. Millisecond
                            // precision makes the duplicate check exact to the millisecond.
                            query = "select count(*) from WERTEVAR where WVTEIL = " + tryMerkmal.teil + " and WVMERKMAL = " + tryMerkmal.merkmal +
                                " and WVDATZEIT = TO_TIMESTAMP('" +
                                    pulseMeasurement.measurementTime.Year.ToString(CultureInfo.InvariantCulture) + "/" +
                                    pulseMeasurement.measurementTime.Month.ToString(CultureInfo.InvariantCulture) + "/" +
                                    pulseMeasurement.measurementTime.Day.ToString(CultureInfo.InvariantCulture) + " " +
                                    pulseMeasurement.measurementTime.Hour.ToString(CultureInfo.InvariantCulture) + ":" +
                                    pulseMeasurement.measurementTime.Minute.ToString(CultureInfo.InvariantCulture) + ":" +
                                    pulseMeasurement.measurementTime.Second.ToString(CultureInfo.InvariantCulture) + ":" +
                                    pulseMeasurement.measurementTime.Millisecond.ToString("000", CultureInfo.InvariantCulture) +
                                    "', 'yyyy/mm/dd hh24:mi:ss:ff3')";
                        }
                        else
                        {
                            // SQL Server receives a 12-hour, invariant-culture string with AM/PM,
                            // such as "03/07/2024 02:05:09.120 PM". The server's language and date
                            // settings must accept this form.
                            query = "select count(*) from WERTEVAR where WVTEIL = " + tryMerkmal.teil + " and WVMERKMAL = " + tryMerkmal.merkmal + 
                                " and WVDATZEIT = '" + pulseMeasurement.measurementTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt", CultureInfo.InvariantCulture) + "'";
                        }
                        logger.LogPulseSQL(query);
                        int measurementExists = context.ExecuteQuery<int>(query).ToArray()[0];
                        // A reading with the same sensor and exact timestamp is rejected, so the
                        // same reading sent twice causes an exception here.
                        if (measurementExists == 0)
                        {
                            maxNum++;
                            // The state is stored wrapped in parentheses, for example 3 becomes
                            // "(3)". decodeSensorState depends on this form.
                            string sensorState = "(" + pulseMeasurement.sensorState.ToString(CultureInfo.InvariantCulture).Trim() + ")";
                            if (this.databaseConnection == "Oracle")
                            {
                                query = "insert into WERTEVAR (WVTEIL, WVMERKMAL, WVWERT, WVDATZEIT, WVWERTNR, WV0005, WVUNTERS, WVATTRIBUT) values (" 
                                    + tryMerkmal.teil + ", " + tryMerkmal.merkmal + ", "
                                    + pulseMeasurement.measuredValue.ToString(CultureInfo.InvariantCulture) + ", TO_TIMESTAMP('"
                                    + pulseMeasurement.measurementTime.Year.ToString(CultureInfo.InvariantCulture) + "/" +
                                    pulseMeasurement.measurementTime.Month.ToString(CultureInfo.InvariantCulture) + "/" +
                                    pulseMeasurement.measurementTime.Day.ToString(CultureInfo.InvariantCulture) + " " +
                                    pulseMeasurement.measurementTime.Hour.ToString(CultureInfo.InvariantCulture) + ":" +
                                    pulseMeasurement.measurementTime.Minute.ToString(CultureInfo.InvariantCulture) + ":" +
                                    pulseMeasurement.measurementTime.Second.ToString(CultureInfo.InvariantCulture) + ":" +
                                    pulseMeasurement.measurementTime.Millisecond.ToString("000", CultureInfo.InvariantCulture) +
                                    "', 'yyyy/mm/dd hh24:mi:ss:ff3')," + maxNum + ", '" +
                                    sensorState + "', 0, 0)"; 
                            }
                            else
                            {
                                query = "insert into WERTEVAR (WVTEIL, WVMERKMAL, WVWERT, WVDATZEIT, WVWERTNR, WV0005, WVUNTERS, WVATTRIBUT) values (" +
                                        tryMerkmal.teil + ", " + tryMerkmal.merkmal + ", "
                                        + pulseMeasurement.measuredValue.ToString(CultureInfo.InvariantCulture) + ", '"
                                        + pulseMeasurement.measurementTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt", CultureInfo.InvariantCulture) + "'," + maxNum + ", '"
                                        + sensorState + "', 0, 0)";
                            }
                            logger.LogPulseSQL(query);
                            context.ExecuteQuery<int>(query);
                            context.SaveChanges();
                        }
                        else
                        {
                            string exceptionPulseMeasurement = string.Format("{0}: {1}: {2}",
                            Resources.DataServerPulseMeasurementAlreadyExists,
                            pulseMeasurement.sensorGuid,
                            pulseMeasurement.measurementTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt", CultureInfo.InvariantCulture));
                            throw new DataServerException(exceptionPulseMeasurement);
                        }
                    }
                    else
                    {
                        string exceptionGuid = string.Format("{0}: {1}", Resources.GuidDoesNotExist, pulseMeasurement.sensorGuid);
                        throw new DataServerException(exceptionGuid);
                    }

                }

                logger.LogPulseExit(methodName);
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Same flow as addPulseMeasurement, except that a bad GUID or a duplicate is logged and
        /// counted instead of thrown. It returns the number of rejected readings, so 0 means all
        /// were stored. Each accepted reading is saved on its own, so earlier ones stay even if a
        /// later one throws.
        /// </summary>
        internal int addPulseMeasurementBatch(List<PulseMeasurement> pulseMeasurements)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);
                int errors = 0;

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {

                    foreach (PulseMeasurement measurement in pulseMeasurements)
                    {
                        string sensorGuid = getGuidForDatabase(measurement.sensorGuid);
                        string query = "select count(*) from MERKMAL where MEGUID = '" + sensorGuid + "'";
                        logger.LogPulseSQL(query);
                        int itemCount = context.ExecuteQuery<int>(query).ToArray()[0];
                        if (itemCount > 0)
                        {
                            query = "select memerkmal as merkmal, meteil as teil from MERKMAL where MEGUID = '" + sensorGuid + "'";
                            logger.LogPulseSQL(query);
                            IdRecordSet tryMerkmal = context.ExecuteQuery<IdRecordSet>(query).ToArray()[0];
                            query = "select max(wvwertnr) from WERTEVAR where WVTEIL = " + tryMerkmal.teil + " and WVMERKMAL = " + tryMerkmal.merkmal;
                            logger.LogPulseSQL(query);
                            int maxNum = context.ExecuteQuery<int>(query).ToArray()[0];
                            if (this.databaseConnection == "Oracle")
                            {
                                query = "select count(*) from WERTEVAR where WVTEIL = " + tryMerkmal.teil + " and WVMERKMAL = " + tryMerkmal.merkmal +
                                " and WVDATZEIT = TO_TIMESTAMP('" +
                                    measurement.measurementTime.Year.ToString(CultureInfo.InvariantCulture) + "/" +
                                    measurement.measurementTime.Month.ToString(CultureInfo.InvariantCulture) + "/" +
                                    measurement.measurementTime.Day.ToString(CultureInfo.InvariantCulture) + " " +
                                    measurement.measurementTime.Hour.ToString(CultureInfo.InvariantCulture) + ":" +
                                    measurement.measurementTime.Minute.ToString(CultureInfo.InvariantCulture) + ":" +
                                    measurement.measurementTime.Second.ToString(CultureInfo.InvariantCulture) + ":" +
                                    measurement.measurementTime.Millisecond.ToString("000", CultureInfo.InvariantCulture) +
                                    "', 'yyyy/mm/dd hh24:mi:ss:ff3')";
                            }
                            else
                            {
                                query = "select count(*) from WERTEVAR where WVTEIL = " + tryMerkmal.teil + " and WVMERKMAL = " + tryMerkmal.merkmal +
                                    " and WVDATZEIT = '" + measurement.measurementTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt", CultureInfo.InvariantCulture) + "'";
                            }
                            logger.LogPulseSQL(query);
                            int measurementExists = context.ExecuteQuery<int>(query).ToArray()[0];
                            if (measurementExists == 0)
                            {
                                maxNum++;
                                string sensorState = "(" + measurement.sensorState.ToString(CultureInfo.InvariantCulture).Trim() + ")";
                                if (this.databaseConnection == "Oracle")
                                {
                                    query = "insert into WERTEVAR (WVTEIL, WVMERKMAL, WVWERT, WVDATZEIT, WVWERTNR, WV0005, WVUNTERS, WVATTRIBUT) values (" 
                                        + tryMerkmal.teil + ", " + tryMerkmal.merkmal + ", "
                                        + measurement.measuredValue.ToString(CultureInfo.InvariantCulture) + ", TO_TIMESTAMP('"
                                        + measurement.measurementTime.Year.ToString(CultureInfo.InvariantCulture) + "/" +
                                        measurement.measurementTime.Month.ToString(CultureInfo.InvariantCulture) + "/" +
                                        measurement.measurementTime.Day.ToString(CultureInfo.InvariantCulture) + " " +
                                        measurement.measurementTime.Hour.ToString(CultureInfo.InvariantCulture) + ":" +
                                        measurement.measurementTime.Minute.ToString(CultureInfo.InvariantCulture) + ":" +
                                        measurement.measurementTime.Second.ToString(CultureInfo.InvariantCulture) + ":" +
                                        measurement.measurementTime.Millisecond.ToString("000", CultureInfo.InvariantCulture) +
                                        "', 'yyyy/mm/dd hh24:mi:ss:ff3')," + maxNum + ", '" +
                                        sensorState + "', 0, 0)"; 
                                }
                                else
                                {
                                    query = "insert into WERTEVAR (WVTEIL, WVMERKMAL, WVWERT, WVDATZEIT, WVWERTNR, WV0005, WVUNTERS, WVATTRIBUT) values (" +
                                            tryMerkmal.teil + ", " + tryMerkmal.merkmal + ", "
                                            + measurement.measuredValue.ToString(CultureInfo.InvariantCulture) + ", '"
                                            + measurement.measurementTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt", CultureInfo.InvariantCulture) + "'," + maxNum + ", '"
                                            + sensorState + "', 0, 0)";
                                }
                                logger.LogPulseSQL(query);
                                context.ExecuteQuery<int>(query);
                                context.SaveChanges();
                            }
                            else
                            {
                                string exceptionPulseMeasurement = string.Format("{0}: {1}: {2}",
                                    Resources.DataServerPulseMeasurementAlreadyExists,
                                    measurement.sensorGuid,
                                    measurement.measurementTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt", CultureInfo.InvariantCulture));
                                logger.LogPulseError(exceptionPulseMeasurement, null);
                                errors++;
                            }
                        }
                        else
                        {
                            string exceptionGuid = string.Format("{0}: {1}", Resources.GuidDoesNotExist, measurement.sensorGuid);
                            logger.LogPulseError(exceptionGuid, null);
                            errors++;
                        }
                    }

                }

                logger.LogPulseExit(methodName);
                return errors;
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        internal List<PulseMeasurement> getSensorData(Guid sensorGuid, DateTime startDate, DateTime endDate)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                List<PulseMeasurement> sensorValues = new List<PulseMeasurement>();

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    string sensorGuid_String = getGuidForDatabase(sensorGuid);
                    string query = "select count(*) from MERKMAL where MEGUID = '" + sensorGuid_String + "'";
                    logger.LogPulseSQL(query);
                    int itemCount = context.ExecuteQuery<int>(query).ToArray()[0];
                    if (itemCount > 0)
                    {
                        query = "select meteil from MERKMAL where MEGUID = '" + sensorGuid_String + "'";
                        logger.LogPulseSQL(query);
                        long teil = context.ExecuteQuery<long>(query).ToArray()[0];
                        query = "select memerkmal from MERKMAL where MEGUID = '" + sensorGuid_String + "'";
                        logger.LogPulseSQL(query);
                        Int16 merkmal = context.ExecuteQuery<Int16>(query).ToArray()[0];
                        if (this.databaseConnection == "Oracle")
                        {
                            query = "select WVDATZEIT as timeStamp, WVWERT as sensorValue, WV0005 as sensorState from WERTEVAR where WVMERKMAL = " + merkmal + " and WVTEIL = " + teil +
                                    " and WVDATZEIT >= TO_TIMESTAMP('" +
                                    startDate.Year.ToString(CultureInfo.InvariantCulture) + "/" +
                                    startDate.Month.ToString(CultureInfo.InvariantCulture) + "/" +
                                    startDate.Day.ToString(CultureInfo.InvariantCulture) + " " +
                                    startDate.Hour.ToString(CultureInfo.InvariantCulture) + ":" +
                                    startDate.Minute.ToString(CultureInfo.InvariantCulture) + ":" +
                                    startDate.Second.ToString(CultureInfo.InvariantCulture) + ":" +
                                    startDate.Millisecond.ToString("000", CultureInfo.InvariantCulture) +
                                    "', 'yyyy/mm/dd hh24:mi:ss:ff3') and WVDATZEIT <= TO_TIMESTAMP('" +
                                    endDate.Year.ToString(CultureInfo.InvariantCulture) + "/" +
                                    endDate.Month.ToString(CultureInfo.InvariantCulture) + "/" +
                                    endDate.Day.ToString(CultureInfo.InvariantCulture) + " " +
                                    endDate.Hour.ToString(CultureInfo.InvariantCulture) + ":" +
                                    endDate.Minute.ToString(CultureInfo.InvariantCulture) + ":" +
                                    endDate.Second.ToString(CultureInfo.InvariantCulture) + ":" +
                                    endDate.Millisecond.ToString("000", CultureInfo.InvariantCulture) +
                                    "', 'yyyy/mm/dd hh24:mi:ss:ff3') order by WVDATZEIT asc"; 
                        }
                        else
                        {
                            // Unlike the insert path, the SQL Server range uses DateTime.ToString
                            // with InvariantCulture, which drops milliseconds. Readings inside the
                            // last second of endDate can therefore be missed.
                            query = "select WVDATZEIT as timeStamp, WVWERT as sensorValue, WV0005 as sensorState from WERTEVAR where WVMERKMAL = " + merkmal + " and WVTEIL = " + teil +
                                    " and WVDATZEIT >= '" + startDate.ToString(CultureInfo.InvariantCulture) + 
                                    "' and WVDATZEIT <= '" + endDate.ToString(CultureInfo.InvariantCulture) + "' order by WVDATZEIT asc";
                        }
                        logger.LogPulseSQL(query);
                        List<SensorDataRecordSet> sensorData = context.ExecuteQuery<SensorDataRecordSet>(query).ToList();
                        // No readings in the range gives null, not an empty list.
                        if (sensorData.Count == 0)
                        {
                            logger.LogPulseExit(methodName);
                            return null;
                        }

                        foreach (SensorDataRecordSet data in sensorData)
                        {
                            PulseMeasurement measurement = new PulseMeasurement
                            {
                                sensorGuid = sensorGuid,
                                measuredValue = data.sensorValue,
                                measurementTime = data.timeStamp,
                                sensorState = this.decodeSensorState(data.sensorState)
                            };
                            sensorValues.Add(measurement);
                        }
                        logger.LogPulseExit(methodName);
                        return sensorValues;
                    }
                    else
                    {
                        logger.LogPulseExit(methodName);
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        internal SensorSettings getSensorSettings(Guid sensorGuid)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                SensorSettings sensorData = new SensorSettings();

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    string sensorGuid_String = getGuidForDatabase(sensorGuid);
                    string query = "select count(*) from MERKMAL where MEGUID = '" + sensorGuid_String + "'";
                    logger.LogPulseSQL(query);
                    int itemCount = context.ExecuteQuery<int>(query).ToArray()[0];

                   
                    if (itemCount > 0)
                    {
                        query = "select METEIL as teil, MEMERKMAL as merkmal, MEMERKNR as sensorType, MEMERKBEZ as sensorId, MENENNMAS as nominalValue, MEGUID as sensorGuid from MERKMAL where MEGUID = '" + sensorGuid_String + "'";
                        logger.LogPulseSQL(query);
                        SensorRecordSet merkmal = context.ExecuteQuery<SensorRecordSet>(query).ToArray()[0];
                        query = "select max(EGWERTNR) from EG_AEND where EGTEIL = " + merkmal.teil + " and EGMERKMAL = " + merkmal.merkmal;
                        logger.LogPulseSQL(query);
                        // With no band rows, max() may come back NULL or 0. When wertNum is not
                        // positive, egValues stays all-zero, so every tolerance is reported as 0.
                        int wertNum = context.ExecuteQuery<int>(query).ToArray()[0];
                        SensorSettingsRecordSet egValues = new SensorSettingsRecordSet();
                        if (wertNum > 0)
                        {
                            query = "select EGLAGUEG as lowCriticalTolerance, EGLAGOEG as highCriticalTolerance, EGSTRUWG as lowWarningTolerance, EGSTROWG as highWarningTolerance, EGSTRUEG as lowSwingTolerance, EGSTROEG as highSwingTolerance from EG_AEND where EGTEIL = " + merkmal.teil +
                                " and EGMERKMAL = " + merkmal.merkmal + " and EGWERTNR = " + wertNum;
                            logger.LogPulseSQL(query);
                            egValues = context.ExecuteQuery<SensorSettingsRecordSet>(query).ToArray()[0];
                        }
                        sensorData.sensorType = merkmal.sensorType;
                        sensorData.sensorId = merkmal.sensorId;
                        sensorData.nominalValue = merkmal.nominalValue;
                        sensorData.sensorGuid = merkmal.sensorGuid;
                        sensorData.criticalTolerance = new PulseTolerance();
                        sensorData.criticalTolerance.LowValue = egValues.lowCriticalTolerance;
                        sensorData.criticalTolerance.HighValue = egValues.highCriticalTolerance;
                        sensorData.warningTolerance = new PulseTolerance();
                        sensorData.warningTolerance.LowValue = egValues.lowWarningTolerance;
                        sensorData.warningTolerance.HighValue = egValues.highWarningTolerance;
                        sensorData.swingTolerance = new PulseTolerance();
                        sensorData.swingTolerance.LowValue = egValues.lowSwingTolerance;
                        sensorData.swingTolerance.HighValue = egValues.highSwingTolerance;

                    }
                    else
                    {
                        logger.LogInfo(LogStrings.GuidDoesNotExist);
                        logger.LogPulseExit(methodName);
                        return null;
                    }

                }

                logger.LogPulseExit(methodName);
                return sensorData;
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        internal List<SensorSettings> getSensorSettingsByID(Guid hubGuid)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                List<SensorSettings> sensorValues = new List<SensorSettings>();

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    string query;
                    string hubGuidString = getGuidForDatabase(hubGuid);

                    if (databaseConnection == "Oracle")
                    {
                        // Oracle returns the raw GUID as hex; setGuidFromDatabase turns it back
                        // into standard GUID text.
                        query = "select RAWTOHEX(MEGUID) from MERKMAL, TEIL where TEGUID = '" + hubGuidString + "' and METEIL = TETEIL and TETYP = 'Pulse'";
                        logger.LogPulseSQL(query);
                    }
                    else
                    {
                        query = "select convert(char(50), MEGUID) as guidString from MERKMAL, TEIL where TEGUID = '" + hubGuidString + "' and METEIL = TETEIL and TETYP = 'Pulse'";
                        logger.LogPulseSQL(query);
                    }

                    List<string> sensorGuids = context.ExecuteQuery<string>(query).ToList();

                    foreach (string resultGuidString in sensorGuids)
                    {
                        string checkString = setGuidFromDatabase(resultGuidString);
                        Guid resultGuid;
                        if (!Guid.TryParse(checkString, out resultGuid))
                        {
                            logger.LogInfo(LogStrings.GuidDoesNotExist);
                            continue;
                        }

                        // getSensorSettings can return null, and that null is added to the list as
                        // it is.
                        SensorSettings sensorItem = getSensorSettings(resultGuid);
                        sensorValues.Add(sensorItem);
                    }
                }

                logger.LogPulseExit(methodName);

                return sensorValues;
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        internal List<SensorState> getSensorStates(List<Guid> sensorGuids)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                var guidSensorStates = new List<SensorState>();

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    foreach (Guid guid in sensorGuids)
                    {
                        string sensorGuid_String = getGuidForDatabase(guid);
                        // The count guards the top-1 read below, which would otherwise index an
                        // empty result.
                        string query = "select count(*) from WERTEVAR, MERKMAL where MEGUID = '" + sensorGuid_String + "' and MEMERKMAL = WVMERKMAL and METEIL = WVTEIL";
                        logger.LogPulseSQL(query);
                        long itemCount = context.ExecuteQuery<long>(query).ToArray()[0];
                        if (itemCount > 0)
                        {
                            if (this.databaseConnection == "Oracle")
                            {
                                // Rows are ordered by time inside the subquery, then rownum = 1
                                // keeps the newest. Applying rownum in the same query level as the
                                // order by would pick an arbitrary row.
                                query = "(select * from (select WV0005 as sensorStateData from WERTEVAR, MERKMAL where MEGUID = '" + 
                                    sensorGuid_String + "' and MEMERKMAL = WVMERKMAL and METEIL = WVTEIL order by WVDATZEIT desc) where rownum = 1)";
                            }
                            else
                            {
                                query = "select top 1 WV0005 as sensorStateData from WERTEVAR, MERKMAL where MEGUID = '" + 
                                    sensorGuid_String + "' and MEMERKMAL = WVMERKMAL and METEIL = WVTEIL order by WVDATZEIT desc";
                            }
                            logger.LogPulseSQL(query);
                            string sensorStateData = context.ExecuteQuery<string>(query).ToArray()[0];
                            if (sensorStateData != null)
                            {
                                SensorState sensorStateItem = new SensorState
                                {
                                    sensorGuid = guid,
                                    sensorState = this.decodeSensorState(sensorStateData)
                                };
                                guidSensorStates.Add(sensorStateItem);
                            }
                        }
                    }
                }

                logger.LogPulseExit(methodName);
                if (guidSensorStates.Count > 0)
                {
                    return guidSensorStates;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        private int decodeSensorState(string sensorState)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                // Takes the digits between the first "(" and the first ")". For example, "(12)"
                // gives 12. Any malformed value, including null, decodes as 0.
                int startIndex = sensorState.IndexOf('(');
                int endIndex = sensorState.IndexOf(')');
                return Convert.ToInt32(sensorState.Substring(startIndex + 1, endIndex - startIndex - 1));
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                return 0;
            }
            
        }

        private EG_AEND_RecordSet retrieveLatestBands(Guid sensorGuid)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
            
                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    string sensorGuidString = getGuidForDatabase(sensorGuid);
                    string query = "select meteil from MERKMAL where MEGUID = '" + sensorGuidString + "'";
                    logger.LogPulseSQL(query);
                    long teil = context.ExecuteQuery<long>(query).ToArray()[0];
                    query = "select memerkmal from MERKMAL where MEGUID = '" + sensorGuidString + "'";
                    logger.LogPulseSQL(query);
                    Int16 merkmal = context.ExecuteQuery<Int16>(query).ToArray()[0];
                    query = "select max(egwertnr) from EG_AEND where EGTEIL = " + teil + " and EGMERKMAL = " + merkmal;
                    logger.LogPulseSQL(query);
                    int wertNum = context.ExecuteQuery<int>(query).ToArray()[0];
                    query = "select egTeil, egMerkmal, egWertnr, egLagueg, egLagoeg, egLagmitte, egStrueg, egStroeg, egLaguwg, egLagowg, egStruwg, egStrowg from EG_AEND where egTeil = "
                        + teil + " and egMerkmal = " + merkmal + " and egWertnr = " + wertNum;
                    logger.LogPulseSQL(query);
                    // If the sensor has no band rows, max() gives NULL and the indexing throws.
                    // The catch below turns this into a null return.
                    return context.ExecuteQuery<EG_AEND_RecordSet>(query).ToArray()[0];
                }
            }
            catch (Exception)
            {
                // Returns null on any failure. Callers read null as "no bands": getHubDetailData
                // throws, and updateSensorBands inserts new bands.
                logger.LogPulseExit(methodName);
                return null;
            }

        }

        private bool compareBands(EG_AEND_RecordSet sensorBands, SensorSettings sensorValues)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
              
                if (sensorBands.egLagueg != sensorValues.criticalTolerance.LowValue)
                {
                    return false;
                }
                if (sensorBands.egLagoeg != sensorValues.criticalTolerance.HighValue)
                {
                    return false;
                }
                if (sensorBands.egStrueg != sensorValues.swingTolerance.LowValue)
                {
                    return false;
                }
                if (sensorBands.egStroeg != sensorValues.swingTolerance.HighValue)
                {
                    return false;
                }
                if (sensorBands.egStruwg != sensorValues.warningTolerance.LowValue)
                {
                    return false;
                }
                if (sensorBands.egStrowg != sensorValues.warningTolerance.HighValue)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                return false;
            }
            
        }

        private void insertNewSensorBands(SensorSettings sensorValues, int teil, Int16 sensorNum)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    // The band midpoint is the mean of the critical limits. For example, low 2.0
                    // and high 8.0 give 5.0.
                    double nominalValue = (sensorValues.criticalTolerance.HighValue + sensorValues.criticalTolerance.LowValue)/2;
                    // The band version number is taken from max(wvwertnr)+1 in WERTEVAR, the
                    // readings table, not from EG_AEND. The band version is therefore tied to the
                    // index of the next reading: with 17 readings stored, the new band row gets
                    // EGWERTNR 18.
                    string query = "select max(wvwertnr) from WERTEVAR where WVTEIL = " + teil + " and WVMERKMAL = " + sensorNum;
                    logger.LogPulseSQL(query);
                    int maxNum = context.ExecuteQuery<int>(query).ToArray()[0];
                    maxNum++;
                    query = "select count(*) from EG_AEND where egTeil = " + teil + " and egMerkmal = " + sensorNum + " and egWertnr = " + maxNum;
                    logger.LogPulseSQL(query);
                    int itemCount = context.ExecuteQuery<int>(query).ToArray()[0];
                    // If a band row with that version already exists (no readings have arrived
                    // since the last change), it is overwritten instead of adding a second row
                    // with the same key.
                    if (itemCount > 0)
                    {
                        query = "update EG_AEND set egLagueg = " + 
                            sensorValues.criticalTolerance.LowValue.ToString(CultureInfo.InvariantCulture) + 
                            ", egLagoeg = " + sensorValues.criticalTolerance.HighValue.ToString(CultureInfo.InvariantCulture) + 
                            ", egLagmitte = " + nominalValue.ToString(CultureInfo.InvariantCulture) +
                            ", egStrueg = " + sensorValues.swingTolerance.LowValue.ToString(CultureInfo.InvariantCulture) +
                            ", egStroeg = " + sensorValues.swingTolerance.HighValue.ToString(CultureInfo.InvariantCulture) +
                            ", egStruwg = " + sensorValues.warningTolerance.LowValue.ToString(CultureInfo.InvariantCulture) +
                            ", egStrowg = " + sensorValues.warningTolerance.HighValue.ToString(CultureInfo.InvariantCulture) +
                            " where egTeil = " + teil + " and egMerkmal = " + sensorNum + " and egWertnr = " + maxNum;
                        logger.LogPulseSQL(query);
                        context.ExecuteQuery<int>(query);
                    }
                    else
                    {
                        query = "insert into EG_AEND (egTeil, egMerkmal, egWertnr, egLagueg, egLagoeg, egLagmitte,egStrueg, egStroeg, egStruwg, egStrowg) values ("
                            + teil + ", " + sensorNum + ", " + maxNum + ", "
                            + sensorValues.criticalTolerance.LowValue.ToString(CultureInfo.InvariantCulture) + ", "
                            + sensorValues.criticalTolerance.HighValue.ToString(CultureInfo.InvariantCulture) + ", "
                            + nominalValue.ToString(CultureInfo.InvariantCulture) + ", "
                            + sensorValues.swingTolerance.LowValue.ToString(CultureInfo.InvariantCulture) + ", "
                            + sensorValues.swingTolerance.HighValue.ToString(CultureInfo.InvariantCulture) + ", "
                            + sensorValues.warningTolerance.LowValue.ToString(CultureInfo.InvariantCulture) + ", "
                            + sensorValues.warningTolerance.HighValue.ToString(CultureInfo.InvariantCulture) + ")";
                        logger.LogPulseSQL(query);
                        context.ExecuteQuery<int>(query);
                    }
                    context.SaveChanges();

                    
                }
            }
            catch (Exception)
            {
                // Failures are passed on through updateSensorBands to LoadHubs and its caller.
                logger.LogPulseExit(methodName);
                throw;
            }
            
        }

        private void updateSensorBands(SensorSettings sensor, int teil, Int16 sensorNum)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                
                    EG_AEND_RecordSet currentBands = this.retrieveLatestBands(sensor.sensorGuid);
                    // A null result means no band row could be read, either because none exists
                    // yet or because retrieveLatestBands failed. Both cases lead to inserting a
                    // first band row.
                    if (currentBands == null)
                    {
                        this.insertNewSensorBands(sensor, teil, sensorNum);
                        return;
                    }
                    // The comparison uses exact double equality on all six limits. Any difference,
                    // however small, creates a new band version.
                    bool insertNewBands = !this.compareBands(currentBands, sensor);

                    if (insertNewBands)
                    {
                        this.insertNewSensorBands(sensor, teil, sensorNum);
                    }
                
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }
            
        }

        public void addPulseEvents(Guid hubGuid, List<RENVATECPulseEvent> events)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);
                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {

                    foreach (RENVATECPulseEvent pulseEvent in events)
                    {
                        // The event time is truncated to whole seconds: by TO_DATE on Oracle, by
                        // the invariant ISO 8601 text on SQL Server.
                        string hubGuidString = getGuidForDatabase(hubGuid);

                        string query;
                        if (this.databaseConnection == "Oracle")
                        {
                            query = "insert into PULSE_EVENTS (EVENTID, GUID, DATE_TIME, DESCRIPTION, PARAM0, PARAM1, PARAM2, PARAM3, PARAM4, PARAM5) values ("
                                + pulseEvent.EventID + ", '" + hubGuidString + "', TO_DATE('"
                                    + pulseEvent.TimeStamp.Year + "/" +
                                    pulseEvent.TimeStamp.Month + "/" +
                                    pulseEvent.TimeStamp.Day + " " +
                                    pulseEvent.TimeStamp.Hour + ":" +
                                    pulseEvent.TimeStamp.Minute + ":" +
                                    pulseEvent.TimeStamp.Second +
                                    "', 'yyyy/mm/dd hh24:mi:ss'), '"
                                + escapeSqlValue(pulseEvent.EventDescription) + "', '"
                                + escapeSqlValue(pulseEvent.Param0) + "', '"
                                + escapeSqlValue(pulseEvent.Param1) + "', '"
                                + escapeSqlValue(pulseEvent.Param2) + "', '"
                                + escapeSqlValue(pulseEvent.Param3) + "', '"
                                + escapeSqlValue(pulseEvent.Param4) + "', '"
                                + escapeSqlValue(pulseEvent.Param5) + "')"; 
                        }
                        else
                        {
                            query = "insert into PULSE_EVENTS (EVENTID, GUID, DATE_TIME, DESCRIPTION, PARAM0, PARAM1, PARAM2, PARAM3, PARAM4, PARAM5) values ("
                            + pulseEvent.EventID + ", '"
                            + hubGuidString + "', '"
                            + pulseEvent.TimeStamp.ToString("s", CultureInfo.InvariantCulture) + "', '"
                            + escapeSqlValue(pulseEvent.EventDescription) + "', '"
                            + escapeSqlValue(pulseEvent.Param0) + "', '"
                            + escapeSqlValue(pulseEvent.Param1) + "', '"
                            + escapeSqlValue(pulseEvent.Param2) + "', '"
                            + escapeSqlValue(pulseEvent.Param3) + "', '"
                            + escapeSqlValue(pulseEvent.Param4) + "', '"
                            + escapeSqlValue(pulseEvent.Param5) + "')"; 
                        }
                        logger.LogPulseSQL(query);
                        context.ExecuteQuery<int>(query);
                        // Events are saved one at a time, so a failure partway through leaves the
                        // earlier events stored.
                        context.SaveChanges();
                    }


                }
                logger.LogPulseExit(methodName);
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        public List<HubPulseEvent> getLatestHubEvents(List<Guid> hubIDs, List<int> eventIDs, int numEvents)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);
                List<HubPulseEvent> eventsList =  new List<HubPulseEvent>();
                string query;
                string eventQueryString = this.GetEventQueryString(eventIDs);

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    foreach (Guid hubID in hubIDs)
                    {
                        HubPulseEvent newEvent = new HubPulseEvent();
                        newEvent.hubGuid = hubID;
                        string hubGuidString = getGuidForDatabase(hubID);
                        if (this.databaseConnection == "Oracle")
                        {
                            // Ordering is done inside the subquery before rownum limits the result
                            // to numEvents. The eventQueryString is concatenated as SQL text.
                            query = "select * from (select EVENTID as EventID, DATE_TIME as TimeStamp, DESCRIPTION as EventDescription, PARAM0 as Param0, PARAM1 as Param1, PARAM2 as Param2, PARAM3 as Param3, PARAM4 as Param4, PARAM5 as Param5 from PULSE_EVENTS where GUID = '" + 
                                hubGuidString + "' " + eventQueryString + " order by DATE_TIME desc) where rownum <= " + numEvents.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            query = "select top " + numEvents.ToString(CultureInfo.InvariantCulture) + " EVENTID as EventID, DATE_TIME as TimeStamp, DESCRIPTION as EventDescription, PARAM0 as Param0, PARAM1 as Param1, PARAM2 as Param2, PARAM3 as Param3, PARAM4 as Param4, PARAM5 as Param5 from PULSE_EVENTS where GUID = '"
                                    + hubGuidString + "' " + eventQueryString + " order by DATE_TIME desc";
                        }
                        logger.LogPulseSQL(query);
                        List<RENVATECPulseEvent> eventsData = context.ExecuteQuery<RENVATECPulseEvent>(query).ToList();
                        // Hubs with no matching events are still returned, with pulseEventData
                        // left unset.
                        if (eventsData.Count > 0)
                        {
                            newEvent.pulseEventData = eventsData;
                        }
                        eventsList.Add(newEvent);
                    
                    }
                }

                logger.LogPulseExit(methodName);

                return eventsList;
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        public List<HubPulseEvent> getHubEventsByDate(List<Guid> hubIDs, List<int> eventIDs, DateTime? startDate, DateTime? endDate)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);
                List<HubPulseEvent> eventsList = new List<HubPulseEvent>();
                string query;
                string eventQueryString = this.GetEventQueryString(eventIDs);

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    foreach (Guid hubID in hubIDs)
                    {
                        HubPulseEvent newEvent = new HubPulseEvent();
                        newEvent.hubGuid = hubID;
                        string hubGuidString = getGuidForDatabase(hubID);
                        if (this.databaseConnection == "Oracle")
                        {
                            query = "select * from (select EVENTID as EventID, DATE_TIME as TimeStamp, DESCRIPTION as EventDescription, PARAM0 as Param0, PARAM1 as Param1, PARAM2 as Param2, PARAM3 as Param3, PARAM4 as Param4, PARAM5 as Param5 from PULSE_EVENTS where GUID = '" + 
                                hubGuidString + "' " + eventQueryString;
                            if (startDate.HasValue)
                            {
                                query += " and DATE_TIME >= TO_DATE('" +
                                    startDate.Value.Year.ToString(CultureInfo.InvariantCulture) + "/" +
                                    startDate.Value.Month.ToString(CultureInfo.InvariantCulture) + "/" +
                                    startDate.Value.Day.ToString(CultureInfo.InvariantCulture) + " " +
                                    startDate.Value.Hour.ToString(CultureInfo.InvariantCulture) + ":" +
                                    startDate.Value.Minute.ToString(CultureInfo.InvariantCulture) + ":" +
                                    startDate.Value.Second.ToString(CultureInfo.InvariantCulture) +
                                        "', 'yyyy/mm/dd hh24:mi:ss')"; 
                            }
                            if (endDate.HasValue)
                            {
                                query += " and DATE_TIME <= TO_DATE('" +
                                    endDate.Value.Year.ToString(CultureInfo.InvariantCulture) + "/" +
                                    endDate.Value.Month.ToString(CultureInfo.InvariantCulture) + "/" +
                                    endDate.Value.Day.ToString(CultureInfo.InvariantCulture) + " " +
                                    endDate.Value.Hour.ToString(CultureInfo.InvariantCulture) + ":" +
                                    endDate.Value.Minute.ToString(CultureInfo.InvariantCulture) + ":" +
                                    endDate.Value.Second.ToString(CultureInfo.InvariantCulture) +
                                        "', 'yyyy/mm/dd hh24:mi:ss')"; 
                            }
                            query += ") order by TimeStamp desc";
                        }
                        else
                        {
                            query = "select EVENTID as EventID, DATE_TIME as TimeStamp, DESCRIPTION as EventDescription, PARAM0 as Param0, PARAM1 as Param1, PARAM2 as Param2, PARAM3 as Param3, PARAM4 as Param4, PARAM5 as Param5 from PULSE_EVENTS where GUID = '" + 
                                hubGuidString + "' " + eventQueryString;
                            if (startDate.HasValue)
                            {
                                // Invariant ISO 8601 text, read the same under any culture.
                                query = query + " and DATE_TIME >= '" + startDate.Value.ToString("s", CultureInfo.InvariantCulture) + "'";
                            }
                            if (endDate.HasValue)
                            {
                                query = query + " and DATE_TIME <= '" + endDate.Value.ToString("s", CultureInfo.InvariantCulture) + "'";
                            }
                            query += " order by DATE_TIME desc";
                        }
                        logger.LogPulseSQL(query);
                        List<RENVATECPulseEvent> eventsData = context.ExecuteQuery<RENVATECPulseEvent>(query).ToList();
                        if (eventsData.Count > 0)
                        {
                            newEvent.pulseEventData = eventsData;
                        }
                        eventsList.Add(newEvent);

                    }
                }

                logger.LogPulseExit(methodName);

                return eventsList;
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Builds " and EVENTID in (1, 2) " from the ids. For null or empty input it returns "",
        /// which means no event filter at all.
        /// </summary>
        public string GetEventQueryString(List<int> eventIDs)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                string queryString = "";
                if (eventIDs != null)
                {
                    queryString = " and EVENTID in (";
                    bool first = true;
                    foreach (int id in eventIDs)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            queryString += ", ";
                        }
                        queryString += id;
                    }
                    if (first)
                    {
                        // There are no event IDs in the list
                        queryString = "";
                    }
                    else
                    {
                        queryString += ") ";
                    }
                }

                logger.LogPulseExit(methodName);
                return queryString;
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        public void setMachineHubs(MachineData machineData)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                 logger.LogPulseEnter(methodName);
                 string machineGuidString = getGuidForDatabase(machineData.machineGuid);

                 using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                 {
                     
                     // Assignments are replaced, not merged: the machine row is deleted first. An
                     // empty hub list therefore just removes the machine.
                     string query = "delete from PULSE_MACHINES where MACHINE_GUID = '" + machineGuidString + "'";
                     logger.LogPulseSQL(query);
                     context.ExecuteNonQuery(query);

                     if (machineData.hubData.Count == 0)
                     {
                         context.SaveChanges();
                         return;
                     }
                     query = "insert into PULSE_MACHINES (MACHINE_GUID, DESCRIPTION) values ('" + machineGuidString + "', '" + escapeSqlValue(machineData.machineDescription) + "')";
                     logger.LogPulseSQL(query);
                     context.ExecuteQuery<int>(query);

                     query = "select id from PULSE_MACHINES where MACHINE_GUID  = '" + machineGuidString + "'";
                     logger.LogPulseSQL(query);
                     // The id is read back by MACHINE_GUID, which assumes the row inserted just
                     // above is the only one for that GUID.
                     int newId = context.ExecuteQuery<int>(query).ToArray()[0];

                     foreach (HubData hub in machineData.hubData)
                     {
                         string hubGuidString = getGuidForDatabase(hub.hubGuid);
                         // The hub link is inserted before the TEIL check, so an unknown hub
                         // throws after some rows have been written. Only the SaveChanges at the
                         // end commits the work.
                         query = "insert into PULSE_MACHINE_HUBS (MACHINE_ID, HUB_GUID) values (" + newId + ", '" + hubGuidString + "')";
                         logger.LogPulseSQL(query);
                         context.ExecuteQuery<int>(query);
                         query = "select count(*) from TEIL where TEGUID = '" + hubGuidString + "'";
                         logger.LogPulseSQL(query);
                         int itemCount = context.ExecuteQuery<int>(query).ToArray()[0];
                         if (itemCount == 0)
                         {
                             throw new DataServerException("[ERROR] Hub GUID not found in pulse data: " + hub.hubGuid);
                         }

                         query = "select id from PULSE_MACHINE_HUBS where HUB_GUID  = '" + hubGuidString + "' and MACHINE_ID = " + newId;
                         logger.LogPulseSQL(query);
                         int newHubId = context.ExecuteQuery<int>(query).ToArray()[0];

                         foreach (SensorSettings sensor in hub.sensorData)
                         {
                             string sensorGuidString = getGuidForDatabase(sensor.sensorGuid);
                             query = "select count(*) from MERKMAL where MEGUID = '" + sensorGuidString + "'";
                             logger.LogPulseSQL(query);
                             itemCount = context.ExecuteQuery<int>(query).ToArray()[0];
                             if (itemCount == 0)
                             {
                                 throw new DataServerException("[ERROR] Sensor GUID not found in pulse data: " + sensor.sensorGuid);
                             }

                             string select;
                             if (sensor.sensorSelected)
                             {
                                 select = "Y";
                             }
                             else
                             {
                                 select = "N";
                             }

                             query = "insert into PULSE_MACHINE_SENSORS (MACHINE_ID, HUB_ID, SENSOR_GUID, SELECTED) values (" + newId + ", " + newHubId + ", '" + sensorGuidString + "', '" + select + "')";
                             logger.LogPulseSQL(query);
                             context.ExecuteQuery<int>(query);

                         }
                     }
                     
                     context.SaveChanges();
                 }


                logger.LogPulseExit(methodName);
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        public List<MachineData> getMachineHubs(List<Guid> machineIDs)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);
                List<MachineData> machines = new List<MachineData>();

                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {

                    foreach (Guid machineID in machineIDs)
                    {
                        string machineGuidString = getGuidForDatabase(machineID);
                        string query = "select id, machine_guid, description from pulse_machines where machine_guid = '" + machineGuidString + "'";
                        logger.LogPulseSQL(query);
                        List<MachineRecordSet> machinedb = context.ExecuteQuery<MachineRecordSet>(query).ToList();

                        if (machinedb.Count == 0)
                        {
                            continue;
                        }

                        MachineData machine = new MachineData();
                        machine.machineGuid = machineID;
                        machine.machineDescription = machinedb[0].description;

                        if (this.databaseConnection == "Oracle")
                        {
                            query = "select RAWTOHEX(hub_Guid) from PULSE_MACHINE_HUBS where MACHINE_ID = " + machinedb[0].id;
                        }
                        else
                        {
                            query = "select hub_Guid from PULSE_MACHINE_HUBS where MACHINE_ID = " + machinedb[0].id;
                        }
                        logger.LogPulseSQL(query);
                        List<string> machineHubs = context.ExecuteQuery<string>(query).ToList();

                        // A machine with no linked hubs is left out of the result.
                        if(machineHubs.Count == 0)
                        {
                            continue;
                        }

                        List<HubData> hubs = new List<HubData>();

                        foreach (string hubStringID in machineHubs)
                        {
                            query = "select teteil, teteilnr, tebezeich, teguid from teil where tetyp = 'Pulse' and teguid = '" + hubStringID + "'";
                            logger.LogPulseSQL(query);

                            List<HubDBRecordSet> hubData = context.ExecuteQuery<HubDBRecordSet>(query).ToList();
                            if (hubData.Count == 0)
                            {
                                throw new DataServerException("[ERROR] Hub GUID not found in pulse data: " + hubStringID);
                            }

                            // The machine's numeric id is passed so that each sensor's SELECTED
                            // flag is filled in.
                            this.getHubDetailData(hubData, context, hubs, machinedb[0].id);
                           
                        }
                        
                        machine.hubData = hubs;
                        machines.Add(machine);
                    }
                }

                logger.LogPulseExit(methodName);

                return machines;
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        public List<string> getAssignedHubs()
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);
                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    string query;
                    if (this.databaseConnection == "Oracle")
                    {
                        query = "select distinct RAWTOHEX(hub_guid) from pulse_machine_hubs order by RAWTOHEX(hub_guid) asc";
                    }
                    else
                    {
                        query = "select distinct hub_guid from pulse_machine_hubs order by hub_guid asc";
                    }
                    logger.LogPulseSQL(query);
                    List<string> guids = context.ExecuteQuery<string>(query).ToList();
                    List<string> hubList = new List<string>();
                    foreach (string guid in guids)
                    {
                        String checkString = setGuidFromDatabase(guid);
                        hubList.Add(checkString);
                    }
                    logger.LogPulseExit(methodName);
                    return hubList;
                }
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        public string getGuidForDatabase(Guid guid)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                // The context is opened only to follow the pattern of the other methods; the
                // conversion itself reads nothing from the database.
                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    string guidString;
                    if (this.databaseConnection == "Oracle")
                    {
                        // On Oracle a GUID is written as 32 hex digits of Guid.ToByteArray(),
                        // which puts the first three fields in little-endian order, so the text
                        // differs from Guid.ToString(). setGuidFromDatabase reverses this by
                        // parsing the hex back into bytes and passing them to new Guid(byte[]).
                        // Both sides have to keep using the same byte order or lookups by TEGUID
                        // or MEGUID will stop matching.
                        guidString = BitConverter.ToString(guid.ToByteArray()).Replace("-", "");
                    }
                    else
                    {
                        guidString = guid.ToString();
                    }
                    logger.LogPulseExit(methodName);
                    return guidString;
                }
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        public string setGuidFromDatabase(string guid)
        {

            string methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty,
                MethodBase.GetCurrentMethod().Name);
            try
            {
                logger.LogPulseEnter(methodName);

                // As in getGuidForDatabase, the context is not used for the conversion.
                using (var context = new MeasuredPartsDomain.MeasuredPartsContext(databaseConnection, databaseConfiguration, new MeasuredPartsDomain.MeasuredPartsContextMetadataSource()))
                {
                    string guidString;
                    if (this.databaseConnection == "Oracle")
                    {
                        // Oracle returns RAWTOHEX output, two hex characters per byte. A
                        // 32-character string gives 16 bytes, which is the length new Guid(byte[])
                        // requires; any other length makes the Guid constructor throw, and that
                        // exception is rethrown to the caller.
                        byte[] b = new byte[guid.Length / 2];
                        int i;
                        for (i = 0; i < b.Length; i++)
                        {
                            b[i] = Convert.ToByte(guid.Substring(i * 2, 2), 16);
                        }
                        Guid outputGuid = new Guid(b);
                        guidString = outputGuid.ToString();
                    }
                    else
                    {
                        // On SQL Server the value is passed through unchanged, so callers get the
                        // database's own text form. In getSensorSettingsByID it comes from
                        // convert(char(50), ...) and may carry trailing padding, which
                        // Guid.TryParse there has to tolerate.
                        guidString = guid;
                    }
                    logger.LogPulseExit(methodName);
                    return guidString;
                }
            }
            catch (Exception)
            {
                logger.LogPulseExit(methodName);
                throw;
            }

        }

        private static string escapeSqlValue(object value)
        {
            // Doubles single quotes so that text can sit inside a quoted SQL literal. Null passes
            // through as null, which the concatenation then writes as an empty string.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        private class HubDBRecordSet
        {
            public int TETEIL { get; set; }
            public string TETEILNR { get; set; }
            public string TEBEZEICH { get; set; }
            public Guid TEGUID { get; set; }
        }

        private class SensorDBRecordSet
        {
            public string MEMERKBEZ { get; set; }
            public string MEMERKNR { get; set; }
            public Guid MEGUID { get; set; }
        }

        private class hubRecordSet
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        private class dateTimeRecordSet
        {
            public DateTime timeStamp { get; set; }
        }

        private class IdRecordSet
        {
            public Int16 merkmal { get; set; }
            public int teil { get; set; }
        }

        private class SensorDataRecordSet
        {
            public DateTime timeStamp { get; set; }
            public double sensorValue { get; set; }
            public string sensorState { get; set; }
        }

        private class SensorRecordSet
        {
            public int teil { get; set; }
            public Int16 merkmal { get; set; }
            public string sensorType { get; set; }
            public string sensorId { get; set; }
            public double nominalValue { get; set; }
            public Guid sensorGuid { get; set; }
            public double lowCriticalTolerance { get; set; }
            public double highCriticalTolerance { get; set; }
            public double lowWarningTolerance { get; set; }
            public double highWarningTolerance { get; set; }
            public double lowSwingTolerance { get; set; }
            public double highSwingTolerance { get; set; }
        }

        private class SensorSettingsRecordSet
        {
            public double lowCriticalTolerance { get; set; }
            public double highCriticalTolerance { get; set; }
            public double lowWarningTolerance { get; set; }
            public double highWarningTolerance { get; set; }
            public double lowSwingTolerance { get; set; }
            public double highSwingTolerance { get; set; }
        }

        private class EG_AEND_RecordSet
        {
            public int egTeil { get; set; }
            public Int16 egMerkmal { get; set; }
            public int egWertnr { get; set; }
            public double egLagueg { get; set; }
            public double egLagoeg { get; set; }
            public double egLagmitte { get; set; }
            public double egStrueg { get; set; }
            public double egStroeg { get; set; }
            public double egLaguwg { get; set; }
            public double egLagowg { get; set; }
            public double egStruwg { get; set; }
            public double egStrowg { get; set; }
        }

        private class MachineRecordSet
        {
            public int id { get; set; }
            public string machineGUID { get; set; }
            public string description { get; set; }
        }

    }
}
