/*
 * Read-only queries over the THEORETICAL_PARTS and THEORETICAL_BINARIES tables. They cover
 * existence checks, ID lookups, part metadata with an attached IMAGE binary, and raw binary
 * content selected by name, binary ID or binary type. Every public query method has the same
 * shape: it builds a method label by reflection, logs entry, composes a LINQ query against the
 * context reached through the base repository, and logs exit on each return path. On any exception
 * it logs exit and rethrows unchanged. The metadata methods copy projected columns into new entity
 * objects. Missing data is reported as false, as null, or as a DataServerException with Warning
 * status, depending on the method.
 */
using DataServerCommon;
using DataServerDataContracts;
using DataServerResources.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
// The entities live in TheoreticalPartsDomain; the qualified names below use this alias.
using TheoreticalPartsDomainObjects = TheoreticalPartsDomain;


namespace TheoreticalPartsDomain
{
    /// <summary>
    /// The context and logger used by every method here are not declared in this class, so they
    /// come from TheoreticalPartsRepositoryCore.
    /// </summary>
    public class TheoreticalPartsRepository : TheoreticalPartsRepositoryCore
    {
        /// <summary>
        /// The context is only handed to the base class; this class keeps no state of its own.
        /// </summary>
        public TheoreticalPartsRepository(ITheoreticalPartsContext contextVal) : base(contextVal)
        {

        }

        /*
         *  Method determines if a Part exists in the Database
         */
        public Boolean partExists(String partName, String revision)
        {
            // The label is the declaring type's full name plus the method name, fed through the
            // shared DataServerAPIBaseFormat pattern; if ReflectedType is null, the empty string
            // stands in for the type name.
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {

                // This is an exact match on both NAME and REVISION with no MASTER filter, so a row
                // of any kind counts as existing.
                TheoreticalPartsDomainObjects.THEORETICAL_PARTS theoreticalParts = context.THEORETICAL_PARTS.FirstOrDefault(v => v.NAME == partName && v.REVISION == revision);

                if (theoreticalParts == null)
                {
                    logger.LogExit(logEnterMethodName);
                    return false;
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    return true;
                }
            }
            catch (Exception)
            {
                // The bare throw keeps the original exception and stack trace, and logging exit
                // here keeps LogEnter and LogExit paired when the query fails.
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /*
         * Method determines if a binary exists for a particluar part
         */
        public Boolean theoreticalBinaryExists(long id, String binaryName)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // The id is a THEORETICAL_PARTS.ID, not a binary ID, and the binary is matched by
                // exact NAME regardless of its BINARY_TYPE.
                TheoreticalPartsDomainObjects.THEORETICAL_BINARIES theoreticalBinaries = context.THEORETICAL_BINARIES.FirstOrDefault(v => v.THEORETICAL_PARTS_ID == id && v.NAME == binaryName);

                if (theoreticalBinaries == null)
                {
                    logger.LogExit(logEnterMethodName);
                    return false;
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    return true;
                }
            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /*
         * Method determines if the passed in ID is of a master part
         */
        public Boolean isMaster(long id)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // The result is true only when the row with this ID has MASTER equal to 89, the
                // same value every master-filtered query in this class uses. Projecting just the
                // ID lets Any() answer without materialising the row.
                var theoreticalParts = context.THEORETICAL_PARTS.Where(recordset => recordset.ID == id && recordset.MASTER == 89).Select(recordset => new { recordset.ID });

                if (theoreticalParts.Any())
                {
                    logger.LogExit(logEnterMethodName);
                    return true;
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    return false;
                }
            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /*
         * Method returns a list of THEORETICAL_PARTS for master parts based on the partName filter
         */
        public List<TheoreticalPartsDomainObjects.THEORETICAL_PARTS> getMasterPartMetadata(String partName, Boolean includeImage, Boolean usePartNameSubstring = false)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // The query is only composed here and nothing runs until Any() below. Rows are
                // ordered by NAME, then REVISION, and the returned list keeps that order. When
                // includeImage is false, binaries is the constant null, so no binary lookup is
                // part of the projection.
                var theoreticalParts = from recordset in context.THEORETICAL_PARTS
                                       where (recordset.MASTER == 89)
                                       orderby recordset.NAME, recordset.REVISION
                                       select new
                                       {
                                           // Only ID, NAME and REVISION are read from the part.
                                           // The image subquery compares BINARY_TYPE through
                                           // ToUpper, so 'image' or 'Image' also qualify, and
                                           // SingleOrDefault expects at most one IMAGE binary per
                                           // part.
                                           recordset.ID,
                                           recordset.NAME,
                                           recordset.REVISION,
                                           binaries = (includeImage == false) ? null :
                                           (from recordsetBinary in context.THEORETICAL_BINARIES where (recordsetBinary.THEORETICAL_PARTS_ID == recordset.ID) && (recordsetBinary.BINARY_TYPE.ToUpper() == "IMAGE")
                                            select new { recordsetBinary.NAME, recordsetBinary.BINARY_IMAGE }).SingleOrDefault()

                                       };

                // A null or empty partName skips filtering and returns every master part.
                // Otherwise usePartNameSubstring chooses between Contains (for example, 'BR'
                // matches 'BRACKET-1') and exact equality.
                if (!String.IsNullOrEmpty(partName))
                {
                    theoreticalParts = (usePartNameSubstring ? theoreticalParts.Where(c => c.NAME.Contains(partName)) : theoreticalParts.Where(c => c.NAME == partName));
                }
                
                // An empty result returns null rather than an empty list, so callers must check
                // for null. Any() and the foreach below each execute the query against the
                // database.
                if (!theoreticalParts.Any())
                {
                    logger.LogExit(logEnterMethodName);
                    return null;
                }
                else
                {
                    List<TheoreticalPartsDomainObjects.THEORETICAL_PARTS> theoreticalPartsList = new List<TheoreticalPartsDomainObjects.THEORETICAL_PARTS>();

                    foreach (var theoreticalPart in theoreticalParts)
                    {
                        // A new entity is built for each row, and ID, NAME and REVISION are the
                        // only part fields set on it.
                        var theparts = new TheoreticalPartsDomainObjects.THEORETICAL_PARTS()
                        {
                            ID = theoreticalPart.ID,
                            NAME = theoreticalPart.NAME,
                            REVISION = theoreticalPart.REVISION
                        };

                        if (includeImage)
                        {
                            // A part with no IMAGE binary still appears in the list; it just has
                            // nothing added to THEORETICAL_BINARIES.
                            if (theoreticalPart.binaries != null)
                            {
                                var thebin = new TheoreticalPartsDomainObjects.THEORETICAL_BINARIES()
                                {
                                    NAME = theoreticalPart.binaries.NAME,
                                    BINARY_IMAGE = theoreticalPart.binaries.BINARY_IMAGE
                                };

                                // Only NAME and BINARY_IMAGE are carried over, and BINARY_TYPE
                                // stays unset here, unlike in getPartMetadataWithImage and
                                // findPartListImages.
                                theparts.THEORETICAL_BINARIES.Add(thebin);
                            }
                        }

                        theoreticalPartsList.Add(theparts);
                    }


                    logger.LogExit(logEnterMethodName);
                    return theoreticalPartsList;
                }

            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /*
         * Method returns Part metadata along with image.
         */
        public TheoreticalPartsDomainObjects.THEORETICAL_PARTS getPartMetadataWithImage(long id)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // The lookup is by primary ID with no MASTER filter, so non-master parts are
                // returned too. The outer SingleOrDefault yields null when no row has this ID.
                var theoreticalPart = context.THEORETICAL_PARTS
                    .Where(recordset => recordset.ID == id)
                    .Select(recordset => new 
                    { 
                        recordset.NAME, 
                        recordset.REVISION,
                        binaries = (from recordsetBinary 
                                    in context.THEORETICAL_BINARIES 
                                    where (recordsetBinary.THEORETICAL_PARTS_ID == recordset.ID)  && (recordsetBinary.BINARY_TYPE.ToUpper() == "IMAGE")
                                    select new 
                                    { 
                                        recordsetBinary.NAME, 
                                        recordsetBinary.BINARY_TYPE,
                                        recordsetBinary.BINARY_IMAGE 
                                    }).SingleOrDefault()
                    }).SingleOrDefault();

                if (theoreticalPart != null)
                {
                    // ID is taken from the parameter, which equals the matched row's ID because
                    // the filter required it.
                    var theparts = new TheoreticalPartsDomainObjects.THEORETICAL_PARTS()
                            {
                                ID = id,
                                NAME = theoreticalPart.NAME,
                                REVISION = theoreticalPart.REVISION
                            };
                            if (theoreticalPart.binaries != null)
                            {
                                var thebin = new TheoreticalPartsDomainObjects.THEORETICAL_BINARIES()
                                {
                                    NAME = theoreticalPart.binaries.NAME,
                                    BINARY_TYPE = theoreticalPart.binaries.BINARY_TYPE,
                                    BINARY_IMAGE = theoreticalPart.binaries.BINARY_IMAGE
                                };

                                theparts.THEORETICAL_BINARIES.Add(thebin);
                            }

                    logger.LogExit(logEnterMethodName);
                    return theparts;
                }
                else
                {
                    // An unknown ID gives null, not an exception.
                    logger.LogExit(logEnterMethodName);
                    return null;
                }
            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /*
         * Method returns Part image.
         */
        public List<TheoreticalPartsDomainObjects.THEORETICAL_PARTS> findPartListImages(String partName)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // This is the same master-only projection, ordered by NAME and REVISION, as
                // getMasterPartMetadata. Here the IMAGE binary, including BINARY_TYPE, is always
                // fetched.
                var theoreticalParts = from recordset in context.THEORETICAL_PARTS
                                        where (recordset.MASTER == 89)
                                        orderby recordset.NAME, recordset.REVISION
                                        select new
                                        {
                                            recordset.ID,
                                            recordset.NAME,
                                            recordset.REVISION,
                                            binaries = 
                                            (from recordsetBinary in context.THEORETICAL_BINARIES where (recordsetBinary.THEORETICAL_PARTS_ID == recordset.ID) && (recordsetBinary.BINARY_TYPE.ToUpper() == "IMAGE")
                                            select new { recordsetBinary.NAME, recordsetBinary.BINARY_TYPE, recordsetBinary.BINARY_IMAGE }).SingleOrDefault()
                                            
                                        };

                // The name filter here is always a substring match, and a null or empty partName
                // returns images for all master parts.
                if (!String.IsNullOrEmpty(partName))
                {
                    theoreticalParts = theoreticalParts.Where(a => a.NAME.Contains(partName));
                }

                List<TheoreticalPartsDomainObjects.THEORETICAL_PARTS> theoreticalPartsList = new List<TheoreticalPartsDomainObjects.THEORETICAL_PARTS>();

                // The query executes once, here, and each row becomes a new entity with an image
                // attached only when one exists.
                foreach (var theoreticalPart in theoreticalParts)
                {
                    var theparts = new TheoreticalPartsDomainObjects.THEORETICAL_PARTS()
                            {
                                ID = theoreticalPart.ID,
                                NAME = theoreticalPart.NAME,
                                REVISION = theoreticalPart.REVISION
                            };

                    if (theoreticalPart.binaries != null)
                    {
                        var thebin = new TheoreticalPartsDomainObjects.THEORETICAL_BINARIES()
                        {
                            NAME = theoreticalPart.binaries.NAME,
                            BINARY_TYPE = theoreticalPart.binaries.BINARY_TYPE,
                            BINARY_IMAGE = theoreticalPart.binaries.BINARY_IMAGE
                        };

                        theparts.THEORETICAL_BINARIES.Add(thebin);
                    }
                    theoreticalPartsList.Add(theparts);
                }
                // An empty list becomes null before returning, matching the empty-result
                // convention of getMasterPartMetadata.
                if(theoreticalPartsList.Any() == false)
                {
                    theoreticalPartsList = null;
                }
                logger.LogExit(logEnterMethodName);
                return theoreticalPartsList;
            }
            catch (Exception)
            {

                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /*
         * Method returns a master Theoretical Part record based on the input part name and revision.
         */
        public TheoreticalPartsDomainObjects.THEORETICAL_PARTS getTheoreticalPartMetaData(String partName, String revision)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // The row must be a master with an exact NAME. A blank or whitespace revision
                // disables the REVISION condition, so revision ' ' matches revisions 'A', 'B' or
                // null alike. If that leaves more than one master row, the SingleOrDefault below
                // throws InvalidOperationException.
                var theoreticalParts = from recordset in context.THEORETICAL_PARTS
                                        where (recordset.NAME == partName) && (recordset.REVISION == revision || (revision.Trim().Length == 0)) && (recordset.MASTER == 89)
                                       select new
                                       {
                                           // Besides the image binary, only ID and MASTER are read
                                           // from the row; NAME and REVISION are filled from the
                                           // arguments further down.
                                           id = recordset.ID,
                                           master = recordset.MASTER,
                                           binaries =
                                           (from recordsetBinary
                                             in context.THEORETICAL_BINARIES
                                            where (recordsetBinary.THEORETICAL_PARTS_ID == recordset.ID) && (recordsetBinary.BINARY_TYPE.ToUpper() == "IMAGE")
                                            select new { id = recordsetBinary.ID, name = recordsetBinary.NAME, type = recordsetBinary.BINARY_TYPE, binaryImage = recordsetBinary.BINARY_IMAGE, theoreticalPartsID = recordsetBinary.THEORETICAL_PARTS_ID }).SingleOrDefault()

                                       };

                var results = theoreticalParts.SingleOrDefault();
                if(results != null)
                {
                    // NAME and REVISION echo the caller's arguments, so with a blank revision the
                    // returned REVISION is that blank string, not the stored value.
                    var theParts = new TheoreticalPartsDomainObjects.THEORETICAL_PARTS()
                    {
                        ID = results.id,
                        NAME = partName,
                        REVISION = revision,
                        MASTER = results.master
                    };

                    if (results.binaries != null)
                    {
                        // This is the only method here that copies the binary's ID and
                        // THEORETICAL_PARTS_ID along with its content.
                        var theBinaries = new TheoreticalPartsDomainObjects.THEORETICAL_BINARIES()
                        {
                            ID = results.binaries.id,
                            NAME = results.binaries.name,
                            BINARY_TYPE = results.binaries.type,
                            BINARY_IMAGE = results.binaries.binaryImage,
                            THEORETICAL_PARTS_ID = results.binaries.theoreticalPartsID
                        };

                        theParts.THEORETICAL_BINARIES.Add(theBinaries);
                    }

                    logger.LogExit(logEnterMethodName);
                    return theParts;
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    return null;
                }

            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /*
         * Method returns binary for a master Theoretical Part based on the part name, revision and the binaryName 
         */
        public Byte[] getTheoreticalBinary(String partName, String revision, String binaryName, ref String binaryType)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // Binaries are joined to their parts, and the query requires a master part with an
                // exact NAME and an exact binary NAME. Unlike getTheoreticalPartMetaData, a blank
                // revision here matches only parts whose REVISION is null: revision '' finds a
                // part stored with a null revision but not one stored as 'A'.
                var theoreticalBinaryList = from theoreticalBinary in context.THEORETICAL_BINARIES
                                              join theoreticalPart in context.THEORETICAL_PARTS on
                          theoreticalBinary.THEORETICAL_PARTS_ID equals theoreticalPart.ID
                                              where (theoreticalPart.NAME == partName) && (theoreticalPart.REVISION == revision || (revision.Trim().Length == 0
                                                                                       && theoreticalPart.REVISION == null))
                                               && (theoreticalPart.MASTER == 89) && (theoreticalBinary.NAME == binaryName)
                                               select new { theoreticalBinary.BINARY_IMAGE, theoreticalBinary.BINARY_TYPE };

                // More than one matching binary makes SingleOrDefault throw; no match falls
                // through to the not-found exception.
                var results = theoreticalBinaryList.SingleOrDefault();

                if(results != null)
                {
                    // binaryType is written only on success; on the not-found path the caller's
                    // value is left as it was passed in.
                    binaryType = results.BINARY_TYPE;
                    logger.LogExit(logEnterMethodName);
                    return results.BINARY_IMAGE;
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    // This exception is raised inside the try, so it passes through the catch
                    // below, which rethrows it unchanged.
                    throw new DataServerCommon.DataServerException(Resources.DataServerTheoreticalBinaryNotFound, DataServerFaultStatus.Warning);
                }
               

            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /*
         * Method retrieves the binary image given the theoretical binaries table ID
         */
        public Byte[] getTheoreticalBinaryByID(long theoreticalBinaryID)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // The lookup is by the binary's primary ID with no type or part check.
                // FirstOrDefault means duplicates cannot throw here.
                var theoreticalBinaryList = from theoreticalBinary in context.THEORETICAL_BINARIES
                                            where (theoreticalBinary.ID == theoreticalBinaryID)
                                            select new { theoreticalBinary.BINARY_IMAGE };

                var results = theoreticalBinaryList.FirstOrDefault();

                if (results != null)
                {
                    logger.LogExit(logEnterMethodName);
                    return results.BINARY_IMAGE;
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    // Not found is an exception with Warning status, using the same resource
                    // message as getTheoreticalBinary.
                    throw new DataServerCommon.DataServerException(Resources.DataServerTheoreticalBinaryNotFound, DataServerFaultStatus.Warning);
                }


            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }


        /*
         * Method retrieves the ID of the Theoretical Part for the requested part name and revision.
         */
        public long getTheoreticalPartsID(String partName, String revision)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // formatRevision maps a null or whitespace-only revision to null, and that null is
                // what enables the blank-revision branch in the query below.
                string modifiedRevision = formatRevision(revision);

                // There is no MASTER filter. A non-blank revision must match exactly, while a
                // blank one also accepts rows whose REVISION is null or whitespace-only: revision
                // '' matches stored null, '' or '  ' but not 'A'. With several matches,
                // FirstOrDefault returns one with no defined order.
                TheoreticalPartsDomainObjects.THEORETICAL_PARTS theoreticalParts = context.THEORETICAL_PARTS.FirstOrDefault(v => v.NAME == partName &&
                    (v.REVISION == revision || (modifiedRevision == null && (v.REVISION == null || v.REVISION.Trim().Length == 0))));

                if (theoreticalParts == null)
                {
                    logger.LogExit(logEnterMethodName);
                    // There is no sentinel return value; a missing part always ends in
                    // DataServerTheoreticalPartNotFound with Warning status.
                    throw new DataServerCommon.DataServerException(Resources.DataServerTheoreticalPartNotFound, DataServerFaultStatus.Warning);
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    return theoreticalParts.ID;
                }
            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /// <summary>
        /// Returns ID from TheoreticalParts table that corresponds to the guid of the input Database Branch
        /// </summary>
        /// <param name="guid">Database Branch guid</param>
        /// <returns>TheoreticalParts Database ID</returns>
        public long getTheoreticalPartIdByGuid(Guid guid)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // The GUID column is compared with guid.ToString(), the lowercase hyphenated
                // 36-character form, so stored values must be in that text form to match.
                TheoreticalPartsDomainObjects.THEORETICAL_PARTS theoreticalParts = context.THEORETICAL_PARTS.FirstOrDefault(v => v.GUID == guid.ToString());

                if (theoreticalParts == null)
                {
                    logger.LogExit(logEnterMethodName);
                    throw new DataServerCommon.DataServerException(Resources.DataServerTheoreticalPartNotFound, DataServerFaultStatus.Warning);
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    return theoreticalParts.ID;
                }
            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /*
         * Method to turn a blank revision into null
         */
        private static String formatRevision(String revision)
        {
            // For example, null gives null, '   ' gives null, and 'A' is returned untouched, since
            // non-blank values are not trimmed. In this class only getTheoreticalPartsID calls it.
            return revision == null || revision.Trim().Length == 0 ? null : revision;
        }

        /// <summary>
        /// Method retrieves theoretical metadata ID
        /// </summary>
        public long getCadMetaDataID(long theoreticalPartsID, ref String name, Boolean useCompressedData)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                String binaryTypeToRetrieve;

                // useCompressedData picks which of two BINARY_TYPE strings to look for. The match
                // below is an exact string comparison, without the ToUpper used for IMAGE lookups.
                if (useCompressedData)
                {
                    binaryTypeToRetrieve = "ZIP-VOD";
                }
                else
                {
                    binaryTypeToRetrieve = "JSON-VOD";
                }

                // Any binary of the chosen type on this part is accepted; when there are several,
                // FirstOrDefault takes one with no defined order.
                var theoreticalBinaryList = from theoreticalBinary in context.THEORETICAL_BINARIES
                                            where ((theoreticalBinary.THEORETICAL_PARTS_ID == theoreticalPartsID) 
                                            && (theoreticalBinary.BINARY_TYPE == binaryTypeToRetrieve))
                                            select
                                                new { id = theoreticalBinary.ID, name = theoreticalBinary.NAME };

                var results = theoreticalBinaryList.FirstOrDefault();

                if (results != null)
                {
                    logger.LogExit(logEnterMethodName);
                    // name is set only on success. The returned value is the binary's own ID, not
                    // the part ID, so it fits getTheoreticalBinaryByID for fetching the content.
                    name = results.name;
                    return results.id;
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    throw new DataServerCommon.DataServerException(Resources.DataServerTheoreticalBinaryNotFound, DataServerFaultStatus.Warning);
                }

            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /// <summary>
        /// Method to retrieve a cad file
        /// </summary>
        public Byte[] getCadFile(long theoreticalPartsID)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // This looks for a binary of this part whose type is exactly 'CAD'. If there is
                // none, the method returns null instead of throwing, unlike getCadMetaDataID.
                var theoreticalBinaryList = from theoreticalBinary in context.THEORETICAL_BINARIES
                                            where ((theoreticalBinary.THEORETICAL_PARTS_ID == theoreticalPartsID) && (theoreticalBinary.BINARY_TYPE == "CAD"))
                                            select new { theoreticalBinary.BINARY_IMAGE };

                var results = theoreticalBinaryList.FirstOrDefault();

                if (results != null)
                {
                    logger.LogExit(logEnterMethodName);
                    return results.BINARY_IMAGE;
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    return null;
                }
            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }

        /// <summary>
        /// Method to retrieve an obj file
        /// </summary>
        public Byte[] getObjFile(long theoreticalPartsID)
        {
            String logEnterMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType != null ? System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName : String.Empty, System.Reflection.MethodBase.GetCurrentMethod().Name);
            logger.LogEnter(logEnterMethodName);

            try
            {
                // This works like getCadFile but looks for BINARY_TYPE 'CTN'; a part without such
                // a binary gives null.
                var theoreticalBinaryList = from theoreticalBinary in context.THEORETICAL_BINARIES
                                            where ((theoreticalBinary.THEORETICAL_PARTS_ID == theoreticalPartsID) && (theoreticalBinary.BINARY_TYPE == "CTN"))
                                            select new { theoreticalBinary.BINARY_IMAGE };

                var results = theoreticalBinaryList.FirstOrDefault();

                if (results != null)
                {
                    logger.LogExit(logEnterMethodName);
                    return results.BINARY_IMAGE;
                }
                else
                {
                    logger.LogExit(logEnterMethodName);
                    return null;
                }
            }
            catch (Exception)
            {
                logger.LogExit(logEnterMethodName);
                throw;
            }
        }
    }
}
