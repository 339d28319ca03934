/*
 * Exposes service operations for measured binaries, VOD metadata, raw measured data and legacy
 * measurement cycles, each as a thin wrapper that logs, delegates and translates failures. Every
 * operation builds an API name by reflection, logs entry and its parameters, and then calls one of
 * two things: the shared measuredPartsLogic and theoreticalPartsLogic members, or a fresh
 * LegacyAPI built from serviceOptions and an event bus. It then logs exit. A DataServerException
 * usually becomes a FaultException<DataServerFault> carrying its own message and status, and any
 * other exception becomes a fault with a generic message and status Other. binaryDataExists and
 * getVodMetaData depart from this by returning false or null on some failures. Exit logging is
 * repeated on every path so that each entry log has a matching exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Reflection;

using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;
using Legacy;
using Legacy.CoreView;
using MeasuredPartsDomain;
using TheoreticalPartsDomain;

using RenvatecEventManager;

namespace DataServerService
{
    public partial class DataServerWCFService : IDataServerWCFService
    {
        /// <summary>
        /// Stores a binary against a measured part by passing all four arguments unchanged to
        /// measuredPartsLogic; nothing is returned, so success is signalled only by the absence of
        /// a fault.
        /// </summary>
        public void addMeasuredBinary(Int64 measuredPartID, Byte[] binary, String binaryName, String binaryType)
        {
            // The API name joins the reflected type's full name and the current method's name
            // through LogStrings.DataServerAPIBaseFormat, and it labels every enter, exit and
            // error log line written during this call.
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            // ReflectedType can be null, so the name falls back to an empty string rather than
            // throwing before any logging has started.
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            // Entry logging sits outside the try, so the matching exit calls are made separately
            // in the success path and in each catch; any new return or throw added later needs
            // both exit calls as well.
            logger.LogServiceAPIEnter(apiName);

            // Everything after entry logging, parameter logging included, is inside the try, so a
            // failure while writing a parameter line is also reported to the client as a fault.
            try
            {
                // Only the part ID, name and type are logged; the binary bytes themselves are
                // never written to the log.
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerMeasuredPartId, measuredPartID));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerBinaryName, binaryName));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerBinaryType, binaryType));

                //Logic call
                measuredPartsLogic.addMeasuredBinary(measuredPartID, binary, binaryName, binaryType);

                // Exit is logged here only after the logic call has returned; if that call throws,
                // the catch blocks below log the exit instead.
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
            }
            catch (DataServerException dse)
            {
                // The DataServerException catch has to stay ahead of the general Exception catch,
                // because C# rejects a catch of a derived exception type placed after a catch of
                // its base type.
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                // A DataServerException keeps its own message and status in the fault.
                fault.Message = dse.Message;
                fault.Status = dse.status;

                // Throwing FaultException<DataServerFault> sends the fault object to the WCF
                // client as the detail of a fault, rather than letting the raw exception reach the
                // channel.
                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                // Any other exception reaches the client only as the two resource strings joined
                // by a space, so the real cause is visible only in the server log written just
                // above.
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                // Status Other marks a fault that did not come from a DataServerException; those
                // pass their own status through instead.
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Returns the stored binary for a part and name; the binary type is an out parameter so the
        /// logic layer can hand it back to the caller.
        /// </summary>
        public Byte[] getMeasuredBinary(Int64 measuredPartID, String binaryName, out String binaryType)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);
            // An out parameter must be assigned before a normal return, and a ref argument must be
            // definitely assigned before the call; setting binaryType to null here satisfies both
            // the return and the ref pass to the logic layer.
            binaryType = null;

            try
            {
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerMeasuredPartId, measuredPartID));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerBinaryName, binaryName));
                // This logs the type before the logic call has had a chance to set it.
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerBinaryType, binaryType));

                //Logic call
                var data = measuredPartsLogic.getMeasuredBinary(measuredPartID, binaryName, ref binaryType);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                // The array comes back exactly as the logic layer produced it, with no null check
                // in this wrapper.
                return data;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = dse.Message;
                fault.Status = dse.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }


        /// <summary>
        /// Answers whether binary data of a given type exists for a theoretical part identified by
        /// name and revision, using two lookups in order: first the part key, then the existence
        /// check against that key.
        /// </summary>
        public Boolean binaryDataExists(String partName, String revision, String binaryType)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerPartName, partName));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerRevision, revision));
                // Revision and binary type are logged as given; a null value simply appears as an
                // empty value after the colon, because String.Format writes null arguments as
                // empty text.
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerBinaryType, binaryType));

                // Get the part information 
                long theoreticalPartsKey = theoreticalPartsLogic.getTheoreticalPartsID(partName, revision);

                //Logic call
                Boolean binaryDataExists = measuredPartsLogic.binaryDataExists(theoreticalPartsKey, binaryType);
                
                // The existence check depends on the key from getTheoreticalPartsID; if that
                // lookup throws, the check is never made and control passes to one of the catches
                // below.
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                return binaryDataExists;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                // Unlike most operations here, a DataServerException is not sent to the client: it
                // is logged and turned into false, so a caller cannot tell a failed lookup from
                // data that is truly absent.
                return false;
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                // Any other exception is also mapped to false rather than to a fault; the error
                // log written above is the only record of it.
                return false;
            }
        }


        /// <summary>
        /// Fetches a binary by its own ID rather than by part and name, and returns only the bytes,
        /// with no name or type.
        /// </summary>
        public Byte[] getMeasuredBinaryByID(Int64 measuredBinaryID)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                // For measuredBinaryID 42 the logged line is the resource label, a colon and a
                // space, then 42.
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerBinaryId, measuredBinaryID));
                
                //Logic call
                Byte[] data = measuredPartsLogic.getMeasuredBinaryByID(measuredBinaryID);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                return data;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = dse.Message;
                fault.Status = dse.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }


        /// <summary>
        /// Builds VOD metadata for the part named in vodCriteria. It resolves the theoretical part
        /// key, asks measuredPartsLogic for the metadata, and then fills in the CAD metadata ID and
        /// name from theoreticalPartsLogic before deciding whether to return the object.
        /// </summary>
        public VodMetaData getVodMetaData(VodCriteria vodCriteria)
		{
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                // vodCriteria is formatted through its ToString. A null vodCriteria is logged as
                // empty and fails only when PartName is read next; the resulting
                // NullReferenceException is turned into a fault by the general catch.
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerVodCriteria, vodCriteria));
                //Logic call

                // Get the part information 
                long theoreticalPartsKey = theoreticalPartsLogic.getTheoreticalPartsID(vodCriteria.PartName, vodCriteria.PartVersion);

                // The same theoretical part key is passed to both logic objects, so the VOD
                // metadata and the CAD metadata refer to the same part.
                VodMetaData vodMetaData = measuredPartsLogic.getVodMetaData(vodCriteria, theoreticalPartsKey);

                // The CAD name starts as null and is filled in by getCadMetaDataID through the ref
                // argument, while the ID is the return value; UseCompressedData from the criteria
                // is passed along to that lookup, and both results are copied onto the metadata.
                string cadMetaDataName = null;
                vodMetaData.cadMetaDataID = theoreticalPartsLogic.getCadMetaDataID(theoreticalPartsKey, ref cadMetaDataName, vodCriteria.UseCompressedData);
                vodMetaData.cadMetaDataName = cadMetaDataName;

                // When the metadata has no frames, the caller gets null even though the CAD lookup
                // has already run. A null frames collection would make Any throw
                // ArgumentNullException, which the general catch reports as a fault.
                if(vodMetaData.frames.Any()== false)
                {
                    logger.LogServiceAPIExit(apiName);
                    logger.LogExit(apiName);
                    // This early return needs its own exit logging, because the exit calls further
                    // down are skipped.
                    return null;
                }

				logger.LogServiceAPIExit(apiName);
				logger.LogExit(apiName);
				return vodMetaData;
			}
			catch (DataServerException dse)
			{
				logger.LogError(dse.Message, dse); //Log the error
				logger.LogServiceAPIExit(apiName);
				logger.LogExit(apiName);
				// A DataServerException also yields null here rather than a fault, so null can
				// mean either no frames or a data-server failure; only other exceptions reach the
				// client as a fault.
				return null;
			}
			catch (Exception ex)
			{
				//Log the error
				logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
				logger.LogServiceAPIExit(apiName);
				logger.LogExit(apiName);

				//Send back to client
				DataServerFault fault = new DataServerFault();
				fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
				                              Resources.DataServerSeeLogFile);
				fault.Status = DataServerFaultStatus.Other;

				throw new FaultException<DataServerFault>(fault);
			}
		}

        /// <summary>
        /// Returns the raw measured data rows for one measured feature, passing the list straight
        /// back from measuredPartsLogic.
        /// </summary>
        public List<MEASURED_RAW_DATA> getMeasuredRawData(long measuredFeatureID)
		{
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                // This parameter label is a literal string rather than an entry from Resources,
                // unlike the labels used in the other operations.
                logger.LogParameters(String.Format("{0}: {1}", "Measured Feature ID ", measuredFeatureID));
                //Logic call

               List<MEASURED_RAW_DATA> data = measuredPartsLogic.getMeasuredRawData(measuredFeatureID);

                logger.LogServiceAPIExit(apiName);
				logger.LogExit(apiName);
				return data;
			}
			catch (DataServerException dse)
			{
				logger.LogError(dse.Message, dse); //Log the error
				logger.LogServiceAPIExit(apiName);
				logger.LogExit(apiName);

				//Send back to client
				DataServerFault fault = new DataServerFault();
				fault.Message = dse.Message;
				fault.Status = dse.status;

				throw new FaultException<DataServerFault>(fault);
			}
			catch (Exception ex)
			{
				//Log the error
				logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
				logger.LogServiceAPIExit(apiName);
				logger.LogExit(apiName);

				//Send back to client
				DataServerFault fault = new DataServerFault();
				fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
				                              Resources.DataServerSeeLogFile);
				fault.Status = DataServerFaultStatus.Other;

				throw new FaultException<DataServerFault>(fault);
			}
		}

        /// <summary>
        /// Searches the legacy system for measurement cycles in a cell that match the search text
        /// within a start and end time, returning the list and handing the legacy status back
        /// through the out parameter.
        /// </summary>
        public List<MeasurementCycle> freeTextSearch(String cell, String searchText,
            DateTimeOffset startDateTime, DateTimeOffset endDateTime, out StatusInformation status)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerCellInformation, cell));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerSearchText, searchText));
                // The DateTimeOffset values are formatted by String.Format with the current
                // culture, and their offset is included in the logged text.
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerStartDateTime, startDateTime));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerEndDateTime, endDateTime));

                //Logic call
                LegacyAPI legacyAPI = new LegacyAPI(serviceOptions, eventBus);
                // A new LegacyAPI is created for each call from serviceOptions and eventBus and is
                // dropped when the method ends; nothing from it is kept between calls.
                List<MeasurementCycle> result = legacyAPI.freeTextSearch(cell, searchText, startDateTime, endDateTime, out status);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                return result;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                // As in the measured-part methods, a DataServerException from the legacy side is
                // sent to the client as a fault that keeps its own message and status.
                fault.Message = dse.Message;
                fault.Status = dse.status;

                // Each catch ends in a throw, which is why C# accepts status being left unassigned
                // on these paths; only the legacy call sets it.
                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Runs the same search as freeTextSearch, narrowed by part name and bundle setup; both are
        /// logged and passed to the legacy call after the time range.
        /// </summary>
        public List<MeasurementCycle> freeTextSearchByBundle(String cell, String searchText,
            DateTimeOffset startDateTime, DateTimeOffset endDateTime,String partName, String bundleSetup, out StatusInformation status)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerCellInformation, cell));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerSearchText, searchText));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerStartDateTime, startDateTime));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerEndDateTime, endDateTime));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerPartName, partName));
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerBundleSetup, bundleSetup));

                //Logic call
                LegacyAPI legacyAPI = new LegacyAPI(serviceOptions, eventBus);
                // The argument order must match the legacy signature: cell, search text, start,
                // end, part name, bundle setup, then status.
                List<MeasurementCycle> result = legacyAPI.freeTextSearchByBundle(cell, searchText, startDateTime, endDateTime,partName,bundleSetup,  out status);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                return result;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = dse.Message;
                fault.Status = dse.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Reads the comments of one cycle from the legacy system; status comes back through the
        /// out argument.
        /// </summary>
        public List<Comment> getComments(CycleInfo cycleInfo, out StatusInformation status)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                // cycleInfo is logged through its ToString, so what the log shows depends on how
                // CycleInfo formats itself.
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerCycleInfo, cycleInfo));

                //Logic call
                LegacyAPI legacyAPI = new LegacyAPI(serviceOptions, eventBus);
                // The list and the status both come from the legacy call, and this wrapper does
                // not inspect the status. A non-success status therefore still returns normally,
                // with whatever list was produced.
                List<Comment> result = legacyAPI.getComments(cycleInfo, out status);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                return result;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = dse.Message;
                fault.Status = dse.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Adds a comment to a cycle and returns the legacy status directly instead of through an
        /// out argument.
        /// </summary>
        public StatusInformation addComment(CycleInfo cycleInfo, String comment)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerCycleInfo, cycleInfo));
                // The comment text is written to the log in full, next to the cycle it is attached
                // to.
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerComment, comment));

                //Logic call
                LegacyAPI legacyAPI = new LegacyAPI(serviceOptions, eventBus);
                // The status is returned as is, so a failure that the legacy layer reports through
                // the status, rather than as an exception, never becomes a fault here.
                StatusInformation status = legacyAPI.addComment(cycleInfo, comment);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                return status;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = dse.Message;
                fault.Status = dse.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Asks the legacy system for the last cycle of the given cell, returning it with the
        /// legacy status through the out parameter.
        /// </summary>
        public CycleInfo getCycleLast(String cellInformation, out StatusInformation status)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerCellInformation, cellInformation));

                //Logic call
                LegacyAPI legacyAPI = new LegacyAPI(serviceOptions, null);
                // Unlike most legacy wrappers here, the LegacyAPI for this call is created with
                // null in place of eventBus; how that null is handled is decided inside LegacyAPI.
                CycleInfo result = legacyAPI.getCycleLast(cellInformation, out status);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                return result;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = dse.Message;
                fault.Status = dse.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Asks the legacy system for the cycle prior to the given one, returning it with the
        /// legacy status through the out parameter.
        /// </summary>
        public CycleInfo getCyclePriorTo(CycleInfo cycleInfo, out StatusInformation status)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);
            logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerCycleInfo, cycleInfo));

            try
            {
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerCycleInfo, cycleInfo));

                //Logic call
                LegacyAPI legacyAPI = new LegacyAPI(serviceOptions, null);
                // As in getCycleLast, this LegacyAPI receives null instead of eventBus.
                CycleInfo result = legacyAPI.getCyclePriorTo(cycleInfo, out status);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                return result;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = dse.Message;
                fault.Status = dse.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Counterpart of getCyclePriorTo that asks for the cycle after the given one; its
        /// LegacyAPI, however, is built with eventBus rather than null.
        /// </summary>
        public CycleInfo getCyclePostTo(CycleInfo cycleInfo, out StatusInformation status)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);
            logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerCycleInfo, cycleInfo));

            try
            {
                logger.LogParameters(String.Format("{0}: {1}", Resources.DataServerCycleInfo, cycleInfo));

                //Logic call
                LegacyAPI legacyAPI = new LegacyAPI(serviceOptions, eventBus);
                // The returned CycleInfo has the same type as the argument, so it can be fed back
                // into getCyclePostTo or getCyclePriorTo to keep stepping through cycles.
                CycleInfo result = legacyAPI.getCyclePostTo(cycleInfo, out status);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                return result;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = dse.Message;
                fault.Status = dse.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }

        /// <summary>
        /// Returns the features of one cycle as a single string from the legacy system. No
        /// parameters are logged for this call, so the cycle does not appear in the log.
        /// </summary>
        public String getFeatures(CycleInfo cycleInfo, out StatusInformation status)
        {
            Type reflectedType = MethodBase.GetCurrentMethod().ReflectedType;
            string fullName = (reflectedType != null) ? reflectedType.FullName : string.Empty;
            string apiName = string.Format(LogStrings.DataServerAPIBaseFormat, fullName,
                MethodBase.GetCurrentMethod().Name);

            //logging
            logger.LogEnter(apiName);
            logger.LogServiceAPIEnter(apiName);

            try
            {
                //Logic call
                LegacyAPI legacyAPI = new LegacyAPI(serviceOptions, eventBus);
                // The string is passed back unparsed, so its layout is whatever
                // LegacyAPI.getFeatures produces.
                String result = legacyAPI.getFeatures(cycleInfo, out status);

                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);
                return result;
            }
            catch (DataServerException dse)
            {
                logger.LogError(dse.Message, dse); //Log the error
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                // As in the other legacy wrappers, a DataServerException keeps its own message and
                // status in the fault sent to the client.
                fault.Message = dse.Message;
                fault.Status = dse.status;

                throw new FaultException<DataServerFault>(fault);
            }
            catch (Exception ex)
            {
                //Log the error
                logger.LogError(Resources.DataServerUnableToCompleteRequest, ex);
                logger.LogServiceAPIExit(apiName);
                logger.LogExit(apiName);

                //Send back to client
                DataServerFault fault = new DataServerFault();
                fault.Message = string.Format("{0} {1}", Resources.DataServerUnableToCompleteRequest,
                                                    Resources.DataServerSeeLogFile);
                fault.Status = DataServerFaultStatus.Other;

                throw new FaultException<DataServerFault>(fault);
            }
        }
    }
}
