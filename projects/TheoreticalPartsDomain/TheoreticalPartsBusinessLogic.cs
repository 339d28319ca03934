/*
 * Exposes read operations on theoretical parts: attribute lists, existence and master checks, part
 * listings, images, binaries, CAD and geometry files, and XML deserialization of a part record.
 * Most public methods follow one pattern: build a log label, log entry, open a new
 * TheoreticalPartsContext from the inherited databaseConnection and databaseConfiguration, wrap it
 * in a TheoreticalPartsRepository, and delegate a single query. Most of them also log the SQL text
 * the context collected. Context and repository live only for that call inside nested using
 * blocks, so no query state is carried between calls. Part entities are mapped to PartInfo through
 * convertToPartInfo, and on any exception the catch block logs exit and rethrows the original
 * exception unchanged.
 */
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace TheoreticalPartsDomain
{
    /// <summary>
    /// Class implementing the Theoretical Parts Business Logic.
    /// **********************************************
    /// *** Business Logic extensions are done here ***
    /// **********************************************
    /// </summary>
    public class TheoreticalPartsBusinessLogic : TheoreticalPartsBusinessLogicCore
    {
        #region Constructors ****************************************
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="databaseValue">Database determined by the property Database in the base class (TheoreticalPartsBusinessLogicCore).</param>
        public TheoreticalPartsBusinessLogic(string databaseValue) : base(databaseValue)
        {
        }
        #endregion

        #region Helpers ---------------------------------------------

        /// <summary>
        /// Converts a THEORETICAL_PARTS object to a PartInfo object.
        /// This method is called by a lambda in select statements.
        /// </summary>
        /// <param name="theoreticalPart"></param>
        /// <returns>PartInfo object.</returns>
        private PartInfo convertToPartInfo(THEORETICAL_PARTS theoreticalPart)
        {
            // Builds the log label from the declaring type's full name and the method name through
            // the shared format string; ReflectedType is checked for null, so the label falls back
            // to an empty type part instead of throwing.
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            // The mapping copies NAME, ID and REVISION and turns each THEORETICAL_BINARIES row
            // into a DataServerBinary. SingleOrDefault leaves Image null when the part has no
            // binary, and throws InvalidOperationException when it has more than one, which
            // reaches the catch below.
            try
            {
                //  Convert to PartInfo.
                PartInfo returnData = new PartInfo
                {
                    Name = theoreticalPart.NAME,
                    ID = theoreticalPart.ID,
                    Revision = theoreticalPart.REVISION,
                    Image = theoreticalPart.THEORETICAL_BINARIES.Select(
                        a => new DataServerBinary()
                        {
                            Name = a.NAME,
                            Binary = a.BINARY_IMAGE
                        }).SingleOrDefault()
                };

                logger.LogExit(methodName);

                return returnData;
            }
            catch (Exception)
            {
                // Logging exit here keeps every LogEnter paired with a LogExit even on failure;
                // the bare throw rethrows the caught exception with its original stack trace.
                logger.LogExit(methodName);
                throw;
            }
        }
        #endregion
        #region API Methods (Common)

        /// <summary>
        /// Find the Part Attributes by Part ID
        /// </summary>
        /// <param name="theoreticalPartID">Theoretical Part ID</param>
        /// <returns>list of part attributes</returns>
        public List<string> getPartAttributes(long theoreticalPartID)
        {
            // Every public method repeats this label construction, so log lines from the API share
            // one format keyed by class and method name.
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            try
            {
                // Declared before the using blocks so the result outlives the context and
                // repository and can be returned after they are disposed.
                List<string> attributeList;
                // A new context is created per call from the connection and configuration held by
                // the base class; the using block disposes it when the method leaves, including
                // when an exception is thrown.
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    // The repository is built on the context just opened and is disposed first,
                    // because its using block is nested inside the context's.
                    using (TheoreticalPartsRepository theoreticalPartRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // The lookup is delegated entirely to the repository; the list is returned
                        // as the repository produced it, with no filtering or copying here.
                        attributeList = theoreticalPartRepository.getPartAttributes(theoreticalPartID);

                        // The context's Log holds the SQL text gathered while the repository ran;
                        // it is written out inside the using block, while the context is still
                        // open.
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());
                    }
                }

                logger.LogExit(methodName);
                return attributeList;
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Validates that the part exists already in the database.
        /// Searches using name and revision only.
        /// </summary>
        /// <param name="partName">Part Name.</param>
        /// <param name="revision">Revision.</param>
        /// <returns>true if part exists already in the database.</returns>
        public bool partExists(string partName, string revision)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (TheoreticalPartsRepository theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // Only the name and revision are passed to the repository, so no other
                        // field of a part can affect whether it is reported as existing.
                        var returnData = theoreticalPartsRepository.partExists(partName, revision);
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());

                        // Exit is logged and the value returned from inside both using blocks; the
                        // repository and context are disposed as control leaves them, after the
                        // result has been computed.
                        logger.LogExit(methodName);
                        return returnData;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Checks if a Theoretical Part is a Master Part.
        /// </summary>
        /// <param name="id">Theoretical Part ID.</param>
        /// <returns>true if theoretical part is master.</returns>
        public bool isMaster(long id)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (TheoreticalPartsRepository theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // Whether a part is a master is decided by the repository from the id
                        // alone; no range check on the id is made here, unlike getPartInfoByID.
                        var returnData = theoreticalPartsRepository.isMaster(id);
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());

                        logger.LogExit(methodName);
                        return returnData;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Get a list of PartInfo for the Master Theoretical Parts.
        /// </summary>
        /// <param name="partName">Part Name to search for.</param>
        /// <returns>List of PartInfo.</returns>
        public List<PartInfo> getPartInfoListByName(string partName)
        {
            var returnData = new List<PartInfo>();
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            try
            {
                List<THEORETICAL_PARTS> theoreticalParts;
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (TheoreticalPartsRepository theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // Both flags passed here are false, whereas getPartInfoList passes
                        // includeImage and true in the same positions; partName is forwarded as
                        // given.
                        theoreticalParts = theoreticalPartsRepository.getMasterPartMetadata(partName, false, false);
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());

                        // A null from the repository is handed back to the caller as null rather
                        // than as an empty list.
                        if (theoreticalParts == null)
                        {
                            return null;
                        }
                    }
                }

                // Conversion runs after both using blocks have ended, with one convertToPartInfo
                // call per returned entity, keeping the repository's order.
                returnData = theoreticalParts.Select(convertToPartInfo).ToList();

                logger.LogExit(methodName);

                return returnData;
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Get a list of PartInfo for the Master Theoretical Parts.
        /// </summary>
        /// <param name="includeImage">If true include part image.</param>
        /// <param name="partName">Optional.</param>
        /// <returns>List of PartInfo.</returns>
        public List<PartInfo> getPartInfoList(bool includeImage, string partName = null)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            try
            {
                using (var theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // The includeImage flag is forwarded, and the last argument is true here
                        // but false in getPartInfoListByName; partName defaults to null when the
                        // caller omits it and is passed through unchanged.
                        List<THEORETICAL_PARTS> theoreticalParts = theoreticalPartsRepository.getMasterPartMetadata(partName, includeImage, true);
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());
                        // Null from the repository is logged as exit and returned as null, so
                        // callers must tell a null result apart from an empty list.
                        if (theoreticalParts == null)
                        {
                            logger.LogExit(methodName);
                            return null;
                        }

                        //  Convert to PartInfo.
                        List<PartInfo> returnData = theoreticalParts.Select(convertToPartInfo).ToList();

                        // Unlike getPartInfoListByName, the mapping to PartInfo happens here while
                        // the context and repository are still open.
                        logger.LogExit(methodName);

                        return returnData;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Gets a PartInfo object by id.
        /// </summary>
        /// <param name="id">ID of Theoretical Part.</param>
        /// <returns>PartInfo object.</returns>
        /// <exception cref="DataServerException">Exception thrown if input parameter is invalid.</exception>
        public PartInfo getPartInfoByID(long id)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            // Ids below 1 are rejected before any database work. For id 0, the message joins the
            // invalid-id text, the input-parameter text, the value 0 and the is-invalid text, and
            // the fault status is a warning.
            if (id < 1)
            {
                // This check sits outside the try block, so its exit is logged here rather than by
                // the catch.
                logger.LogExit(methodName);
                throw new DataServerException(string.Format("{0}. {1} {2} {3}.", Resources.DataServerInvalidID, Resources.DataServerInputParameter, id, Resources.DataServerIsInvalid), DataServerFaultStatus.FAULT_DATASERVER_WARNING);
            }

            try
            {
                THEORETICAL_PARTS theoreticalPart;

                //  Fetch the Theoretical Part Data From Database.
                using (var theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // getPartMetadataWithImage returns the single part for the id, or null;
                        // convertToPartInfo later fills Image from that part's binaries.
                        theoreticalPart = theoreticalPartsRepository.getPartMetadataWithImage(id);
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());
                        // A missing part yields null for the caller instead of an exception;
                        // getPartImage, by contrast, throws when the part is not found.
                        if (theoreticalPart == null)
                        {
                            return null;
                        }
                    }
                }

                //  Convert to PartInfo.
                PartInfo returnData = convertToPartInfo(theoreticalPart);

                logger.LogExit(methodName);

                return returnData;
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Returns PartInfo for the parts that the repository's findPartListImages reports, with
        /// the optional partName (null by default) forwarded as is. The result is mapped inside the
        /// using blocks, and a null result is returned as null after logging exit.
        /// </summary>
        public List<PartInfo> getPartListImages(string partName = null)
        {

            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new
                    TheoreticalPartsContext(databaseConnection, databaseConfiguration,
                    new TheoreticalPartsContextMetadataSource()))
                {
                    using (TheoreticalPartsRepository partsRepository =
                        new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        //  Fetch the Theoretical Parts Data From Database.
                        List<THEORETICAL_PARTS> theoreticalParts = partsRepository.findPartListImages(partName);
                        // SQL is logged before the null check, so the query text is recorded even
                        // when nothing is found.
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());

                        if (theoreticalParts == null)
                        {
                            logger.LogExit(methodName);
                            return null;
                        }

                        //  Convert to PartInfo.
                        List<PartInfo> dataserverParts = theoreticalParts.Select(convertToPartInfo).ToList();

                        logger.LogExit(methodName);

                        return dataserverParts;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Gets the thoeretical part image.
        /// </summary>
        /// <param name="partName">Part Name.</param>
        /// <param name="revision">Revision.</param>
        /// <returns>Binary image.</returns>
        /// <exception cref="DataServerException">Exception thrown if input parameter is invalid.</exception>
        public DataServerBinary getPartImage(string partName, string revision)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            // Only partName is validated: null or empty throws a warning-level DataServerException
            // before any database access, while revision is passed on unchecked and may be null.
            if (string.IsNullOrEmpty(partName))
            {
                logger.LogExit(methodName);
                throw new DataServerException(Resources.DataServerInvalidImageParameter, DataServerFaultStatus.FAULT_DATASERVER_WARNING);
            }

            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // The part is looked up by name and revision; no SQL text is logged for
                        // this query.
                        THEORETICAL_PARTS theoreticalPart = theoreticalPartsRepository.getTheoreticalPartMetaData(partName, revision);
                        if (theoreticalPart != null)
                        {
                            // A part with no binary gives a null image; a part with more than one
                            // makes SingleOrDefault throw InvalidOperationException, which goes
                            // through the catch below.
                            var partImage = theoreticalPart.THEORETICAL_BINARIES
                                .Select(a => new DataServerBinary()
                                {
                                    Name = a.NAME,
                                    Binary = a.BINARY_IMAGE
                                })
                                .SingleOrDefault(); //  Only one binary per part.
                            logger.LogExit(methodName);

                            return partImage;
                        }
                        else
                        {
                            logger.LogExit(methodName);
                            // Unlike getPartInfoByID, a part that is not found is reported as a
                            // resource-not-found fault rather than a null result.
                            throw new DataServerException(Resources.DataServerPartNotFound, DataServerFaultStatus.FAULT_RESOURCE_NOT_FOUND);
                        }
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Looks up the database id of a part from its Guid and returns the repository's value
        /// straight from inside the using blocks; no SQL text is logged for this call.
        /// </summary>
        public long getTheoreticalPartIdByGuid(Guid guid)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        return theoreticalPartsRepository.getTheoreticalPartIdByGuid(guid);
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }


        /// <summary>
        /// Turns an XML string into a THEORETICAL_PARTS object with DataContractSerializer. The
        /// text is encoded as UTF-8 into a memory stream and read back through a text
        /// XmlDictionaryReader, without touching the database.
        /// </summary>
        public THEORETICAL_PARTS deserializeTheoreticalPart(string xmlString)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            try
            {
                // A null xmlString makes GetBytes throw ArgumentNullException, which is rethrown
                // by the catch below after exit is logged.
                var stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString));
                // A fresh XmlDictionaryReaderQuotas carries default limits on string length, array
                // length and nesting depth; XML that exceeds them makes ReadObject throw.
                XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(stream, new XmlDictionaryReaderQuotas());
                DataContractSerializer serializer = new DataContractSerializer(typeof(THEORETICAL_PARTS));
                // Passing true makes the serializer check that the root element matches the data
                // contract name and namespace of THEORETICAL_PARTS before reading.
                THEORETICAL_PARTS theoreticalPart = (THEORETICAL_PARTS)serializer.ReadObject(reader, true);
                // The reader is closed once the object has been read; ReadObject has already built
                // the whole object, so the returned part does not depend on the stream afterwards.
                reader.Close();

                logger.LogExit(methodName);
                return theoreticalPart;
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }


        /// <summary>
        /// Gets the theoretical binary.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <param name="revision">The revision.</param>
        /// <param name="binaryName">Name of the binary (source or target).</param>
        /// <returns>binary</returns>
        public byte[] getTheoreticalBinary(string partName, string revision, string binaryName, ref string binaryType)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // binaryType is passed by reference, so any value the repository assigns
                        // to it is visible in the caller's variable after return; binaryName is
                        // forwarded together with the part name and revision.
                        byte[] binary = theoreticalPartsRepository.getTheoreticalBinary(partName, revision, binaryName, ref binaryType);
                        // This method and getTheoreticalBinaryByID log no SQL text, only entry and
                        // exit.
                        logger.LogExit(methodName);

                        return binary;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Fetches the bytes of one theoretical binary by its database id, delegating directly to
        /// the repository; no range check is applied to the id here.
        /// </summary>
        public byte[] getTheoreticalBinaryByID(long theoreticalBinaryID)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        byte[] binary = theoreticalPartsRepository.getTheoreticalBinaryByID(theoreticalBinaryID);
                        logger.LogExit(methodName);

                        return binary;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }
        }


        /// <summary>
        /// Gets the theoretical part ID given the part and revision.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <param name="revision">The revision.</param>
        /// <returns>id of the part in the database table.</returns>
        public long getTheoreticalPartsID(string partName, string revision)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // The part's row id is resolved from name and revision by the repository,
                        // and the SQL text is logged before the id is returned.
                        long id = theoreticalPartsRepository.getTheoreticalPartsID(partName, revision);
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());

                        logger.LogExit(methodName);
                        return id;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }
        }

        /// <summary>
        /// Gets the CAD meta data identifier.
        /// </summary>
        /// <param name="theoreticalPartsID">The theoretical parts identifier.</param>
        /// <param name="name">The name.</param>
        /// <returns>id of cad</returns>
        public long getCadMetaDataID(long theoreticalPartsID, ref string name, bool useCompressedData)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);
            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // name is passed by reference, so a value the repository assigns to it
                        // reaches the caller's variable; useCompressedData is forwarded unchanged.
                        long id = theoreticalPartsRepository.getCadMetaDataID(theoreticalPartsID, ref name, useCompressedData);
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());

                        logger.LogExit(methodName);

                        return id;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Gets the CAD file.
        /// </summary>
        /// <param name="theoreticalPartsID">The theoretical parts identifier.</param>
        /// <returns>cad file</returns>
        public byte[] getCadFile(long theoreticalPartsID)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // The CAD file bytes for the part are returned as the repository gives
                        // them, after the SQL text is logged.
                        byte[] cadFile = theoreticalPartsRepository.getCadFile(theoreticalPartsID);
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());

                        logger.LogExit(methodName);

                        return cadFile;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }

        /// <summary>
        /// Gets the uncompressed 3d geometry file.
        /// </summary>
        /// <param name="theoreticalPartsID">The theoretical parts identifier.</param>
        /// <returns>the geometry file</returns>
        public byte[] getObjFile(long theoreticalPartsID)
        {
            var methodName = string.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType == null ? string.Empty : MethodBase.GetCurrentMethod().ReflectedType.FullName,
                MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(methodName);

            try
            {
                using (TheoreticalPartsContext theoreticalPartsContext = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    using (var theoreticalPartsRepository = new TheoreticalPartsRepository(theoreticalPartsContext))
                    {
                        // Same flow as getCadFile, but the repository call for the geometry file
                        // is used instead.
                        byte[] objFile = theoreticalPartsRepository.getObjFile(theoreticalPartsID);
                        logger.LogSQL(theoreticalPartsContext.Log.ToString());

                        logger.LogExit(methodName);

                        return objFile;
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(methodName);
                throw;
            }

        }

        #endregion ---------------------------------------------
    }
}
