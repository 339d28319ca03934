/*
 * Wraps each theoretical-parts read and write in a short-lived unit of work. Each data-access
 * method builds a fresh TheoreticalPartsContext from the backend settings chosen once in the
 * constructor, wraps it in a TheoreticalPartsRepository, does one lookup or change, and disposes
 * both before returning. Callers get entities, ids or attribute values back. Failures surface as
 * DataServerException, whose fault status separates bad arguments, missing items and duplicates.
 * Every method brackets its work with logger enter and exit calls, and most methods that open a
 * context also log the SQL the context recorded. Some methods call others, so adding an attribute
 * loads the part and then saves it through two separate contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.OpenAccess;
using TheoreticalPartsDomain;
using DataServerCommon;
using System.Reflection;
using DataServerResources.Properties;
using DataServerDataContracts;

namespace TheoreticalPartsDomain
{
    /*
     * Business Logic class written for Theoretical Parts Component Service.
     */
    public class TheoreticalPartsBusinessLogicCore
    {
        /// <summary>
        /// Created in the constructor before any other step, so the catch there can test it for
        /// null. Every later method uses it without a null check.
        /// </summary>
        protected readonly DataServerLogger logger;

        // Database configuration variable intialized.
        public readonly BackendConfiguration databaseConfiguration;

        // Database Connection variabled intialized.
        public readonly string databaseConnection;
        /**
            * Constructor used to create a new TheoreticalPartsBusinessLogicCore object instance and initializes business logic components.
            * @param databaseValue Name of the database to be connected to.
            */
        public TheoreticalPartsBusinessLogicCore(String databaseValue)
        {
            // The log text names the declaring type and the method. When ReflectedType is null an
            // empty string takes its place, so the format call always gets a value. The same two
            // lines open every method below.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            try
            {
                logger = new DataServerLogger();
                logger.LogEnter(startText);
                // Only the exact, case-sensitive string "Oracle" selects the Oracle backend. Any
                // other value, including "oracle", null or an empty string, falls through to MsSql
                // with System.Data.SqlClient. The same string is kept here and passed unchanged as
                // the first argument to every TheoreticalPartsContext, so one value both picks the
                // backend and feeds the context.
                databaseConnection = databaseValue;
                // Built once and shared by every context created later. The field reference is
                // readonly, but Backend and ProviderName are plain properties that the branch
                // below sets.
                databaseConfiguration = new BackendConfiguration();

                // Configure the database configuration based on the input value.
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

                logger.LogExit(startText);
            }
            catch (Exception)
            {
                // The null check covers a failure inside the DataServerLogger constructor itself,
                // when no logger exists yet to write the exit line. The exception is then rethrown
                // unchanged.
                if (logger != null)
                {
                    logger.LogExit(startText);
                }

                throw;
            }
        }

        /**
            * Gets the part id associated with the specified name and revision combination.
            * @param partName Part name associated with the part that we are trying to search for.
            * @param revision Revision of the part that we are trying to search for.
            */
        public long? getPartID(string partName, string revision)
        {
            // Opens its own context and repository, asks the repository for the id that matches
            // the name and revision, logs the recorded SQL and returns the nullable id.
            // addTheoreticalPart calls this while its own context is still open, so that call runs
            // on a second, independent context.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                // The context is created first and then handed to the using statement. It is
                // therefore disposed when the block ends, whether by return or by exception, and
                // the nested repository is disposed before it.
                var context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());

                using (context)
                {
                    var repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        var returnValue =repository.getPartID(partName, revision);

                        // The SQL log is read before the return, while the context still exists;
                        // once the using blocks end, the context is disposed.
                        logger.LogSQL(context.Log.ToString());
                        logger.LogExit(startText);

                        return returnValue;
                    }
                }
            }
            catch (Exception)
            {
                // throw; rethrows the original exception with its stack trace, after the exit line
                // is written.
                logger.LogExit(startText);
                throw;
            }
        }
        /**
         * Gets all theoretical parts.
         */
        public List<THEORETICAL_PARTS> getTheoreticalParts()
        {
            // Returns the list that the repository's all property yields. The reference is
            // captured inside the using blocks and handed back after both the repository and the
            // context are disposed.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty; 
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);
            try
            {
                List<THEORETICAL_PARTS> returnValue;

                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());

                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        returnValue = repository.all;
                        logger.LogSQL(context.Log.ToString());
                    }
                }

                logger.LogExit(startText);
                return returnValue;
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /**
         * Gets the theoretical part with the specified id.
         */
        public THEORETICAL_PARTS getTheoreticalPart(long id)
        {
            // Returns whatever the repository's find yields for the id.
            // addTheoreticalPartAttribute and getTheoreticalPartAttribute treat a null result as a
            // missing part.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                // Ids below 1 are refused before any context opens. For id 0 the message is the
                // invalid-id text, a period, the input-parameter text, 0, the is-invalid text and
                // a closing period, with status InvalidArguments. Because this throw sits inside
                // the try, the catch writes a second exit line before rethrowing, as happens for
                // every throw placed inside a try in this class.
                if (id < 1)
                {
                    logger.LogExit(startText);
                    throw new DataServerException(string.Format("{0}. {1} {2} {3}.", Resources.DataServerInvalidID,Resources.DataServerInputParameter, id, Resources.DataServerIsInvalid), DataServerFaultStatus.InvalidArguments);
                }

                THEORETICAL_PARTS returnValue;

                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());
                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        returnValue = repository.find(id);
                        logger.LogSQL(context.Log.ToString());
                    }
                }

                logger.LogExit(startText);

                return returnValue;
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /**
         * Method to update part images.
         */
        public void updatePartImage(PartInfo partInfo)
        {
            // Replaces or adds the image of the part found by name and revision. The part must
            // already exist. The image is applied by updateBinaryImage to the entity loaded in
            // this context, and the whole part is then saved with repository.update.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            // Throw an exception if the input parameter is a null value.
            if (partInfo == null)
            {
                // These three checks run before the try, so each of their throws writes exactly
                // one exit line. All three use the same message, so a caller cannot tell which
                // field was missing. Revision is not checked and is passed on as given, including
                // null.
                logger.LogExit(startText);
                throw new DataServerException(Resources.DataServerInvalidImageParameterForUpdate, DataServerFaultStatus.InvalidArguments);
            }

            // Throw an exception if the input parameter's name or part image is a null value.
            if (string.IsNullOrEmpty(partInfo.Name) || partInfo.Image == null)
            {
                logger.LogExit(startText);
                throw new DataServerException(Resources.DataServerInvalidImageParameterForUpdate, DataServerFaultStatus.InvalidArguments);
            }

            // Throw an exception if the input parameter image's name or value is a null value.
            if (partInfo.Image.Binary == null || string.IsNullOrEmpty(partInfo.Image.Name))
            {
                // A zero-length byte array passes, because only a null Binary is refused, while an
                // empty image name is refused.
                logger.LogExit(startText);
                throw new DataServerException(Resources.DataServerInvalidImageParameterForUpdate, DataServerFaultStatus.InvalidArguments);
            }

            try
            {
                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());
                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        // The lookup is keyed on name plus revision through
                        // getTheoreticalPartMetaData, so any ID the caller may have set is not
                        // used here.
                        THEORETICAL_PARTS theoreticalPart = repository.getTheoreticalPartMetaData(partInfo.Name, partInfo.Revision);

                        if (theoreticalPart != null)
                        {
                            // The binary change is made on the entity loaded from this same
                            // context before update is called, so the update sees the replaced or
                            // new binary.
                            updateBinaryImage(theoreticalPart, partInfo);
                            repository.update(theoreticalPart);
                            logger.LogExit(startText);

                            return;
                        }
                        else
                        {
                            // Throw an exception if the part did not return a valid theoretical parts object.
                            logger.LogExit(startText);
                            throw new DataServerException(Resources.DataServerPartNotFound, DataServerFaultStatus.ComponentNotFound);
                        }
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }
        /**
        * Method to update part images.
        */
        private void updateBinaryImage(THEORETICAL_PARTS theoreticalPart, PartInfo partInfo)
        {
            // Changes the part's binaries collection in memory only and saves nothing. Its caller,
            // updatePartImage, must call repository.update afterwards for the change to reach the
            // database.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                // If a binary already exists, tokeep thing simple for now, we will only clear the first image and override only the first.
                if (theoreticalPart.THEORETICAL_BINARIES.Any())
                {
                    // Only the first binary is touched: its content and name are replaced, while
                    // its BINARY_TYPE and any further binaries stay as they are. A part holding
                    // three binaries keeps three, and the first now carries the new image.
                    theoreticalPart.THEORETICAL_BINARIES[0].BINARY_IMAGE = partInfo.Image.Binary;
                    theoreticalPart.THEORETICAL_BINARIES[0].NAME = partInfo.Image.Name;
                }
                else
                {
                    // There are no existing binaries, just add to the collection.
                    THEORETICAL_BINARIES binary = new THEORETICAL_BINARIES { NAME = partInfo.Image.Name, BINARY_TYPE = "IMAGE", BINARY_IMAGE = partInfo.Image.Binary, THEORETICAL_PARTS_ID = theoreticalPart.ID };

                    // Check for null condition due to graph not being materialized.
                    if (theoreticalPart.THEORETICAL_BINARIES != null)
                    {
                        // The new row gets the type "IMAGE" and the part's current ID as its part
                        // key, and is linked by adding it to the collection. When the collection
                        // is null, the Add is skipped, the binary goes nowhere and no error is
                        // raised.
                        theoreticalPart.THEORETICAL_BINARIES.Add(binary);
                    }
                }

                logger.LogExit(startText);
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /**
         * Method to add theoretical binary.
         */
        public void addTheoreticalBinary(String partName, String revision, Byte[] binary, String binaryName, String binaryType)
        {
            // Inserts a new binary row for the part found by name and revision, unlike
            // updatePartImage, which rewrites the first existing one. The pair of part id and
            // binary name must be unused. binaryType is stored as given and is not validated.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                // Only a null array or a null or empty name is refused; an empty array is
                // accepted.
                if (binary == null || string.IsNullOrEmpty(binaryName))
                {
                    logger.LogExit(startText);
                    throw new DataServerException(Resources.DataServerInvalidTheoreticalBinary, DataServerFaultStatus.InvalidArguments);
                }

                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());
                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        // getTheoreticalPartsID returns a plain long, not the nullable value
                        // getPartID returns, so this method has no not-found branch of its own.
                        long id = repository.getTheoreticalPartsID(partName, revision);

                        // The duplicate test uses only the part id and the binary name. Two
                        // binaries with the same name but different types therefore still count as
                        // duplicates.
                        if (repository.theoreticalBinaryExists(id, binaryName))
                        {
                            logger.LogExit(startText);
                            throw new DataServerException(Resources.DataServerTheoreticalBinaryAlreadyExists, DataServerFaultStatus.ItemAlreadyExists);
                        }

                        THEORETICAL_BINARIES image = new THEORETICAL_BINARIES { NAME = binaryName, BINARY_TYPE = binaryType, BINARY_IMAGE = binary, THEORETICAL_PARTS_ID = id };

                        // The binary is added as its own entity with the part key set directly,
                        // not through the part's collection. This method writes no SQL log on any
                        // path.
                        repository.add(image);
                        logger.LogExit(startText);
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /**
         * Method to delete part images.
         */
        public void deletePartImage(long id)
        {
            // Deletes one binary row chosen by the binary's own id, not by part id. Ids below 1
            // are refused before any context opens. A missing row is logged with its lookup SQL
            // and then reported as ComponentNotFound.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            if (id < 1)
            {
                logger.LogExit(startText);
                throw new DataServerException(string.Format("{0}. {1} {2} {3}.", Resources.DataServerInvalidID, Resources.DataServerInputParameter, id, Resources.DataServerIsInvalid), DataServerFaultStatus.InvalidArguments);
            }

            try
            {
                TheoreticalPartsContext context  = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());

                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        THEORETICAL_BINARIES image = repository.findTheoreticalPartBinary(id);

                        if (image != null)
                        {
                            repository.delete(image);
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            return;
                        }
                        else
                        {
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            throw new DataServerException(Resources.DataServerImageNotFound, DataServerFaultStatus.ComponentNotFound);
                        }
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /**
         * Method to update theoretical parts.
         */
        public void updateTheoreticalPart(THEORETICAL_PARTS theoreticalPart)
        {
            // Saves a whole part graph that must already exist, matched on its ID. Guids are
            // assigned before the existence check, so the caller's part, features and dimensions
            // gain guids even when the call then fails with ComponentNotFound.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            if (theoreticalPart == null)
            {
                logger.LogExit(startText);
                throw new DataServerException(Resources.DataServerInvalidPart, DataServerFaultStatus.InvalidArguments);
            }

            try
            {
                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());

                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        // Assign a guid for any child elements that need guids but were not provided.
                        assignGuids(theoreticalPart);

                        // If the part specified exists, save the part to the database.
                        if (repository.find(theoreticalPart.ID) != null)
                        {
                            // The object passed in is what gets saved. The entity find returned is
                            // used only as an existence test.
                            repository.update(theoreticalPart);
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            return;
                        }
                        else
                        {
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            throw new DataServerException(Resources.DataServerPartNotFound, DataServerFaultStatus.ComponentNotFound);
                        }
                    }
                }
            }
            catch (Exception)
            {                
                logger.LogExit(startText);
                throw;
            }
        }

        /**
         * Method to add theoretical parts.
         */
        public void addTheoreticalPart(THEORETICAL_PARTS theoreticalPart, bool saveTheoreticalEachTime)
        {
            // Adds a part under a master rule keyed on name plus revision. The first part with a
            // given pair is saved with MASTER 'Y'; later ones get 'N' and are saved only when
            // saveTheoreticalEachTime is true. An ID that already matches a stored part is refused
            // with ItemAlreadyExists.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            if (theoreticalPart == null)
            {
                logger.LogExit(startText);
                throw new DataServerException(Resources.DataServerInvalidPart, DataServerFaultStatus.InvalidArguments);
            }

            try
            {
                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());
                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        // Assign a guid for any child elements that need guids but were not provided.
                        assignGuids(theoreticalPart);

                        // If a part with the specified id was not found, save the part to the database.
                        if (repository.find(theoreticalPart.ID) == null)
                        {
                            // If the part with the specified name and revision is not present in the database.
                            if (!repository.partExists(theoreticalPart.NAME, theoreticalPart.REVISION))
                            {
                                // Set the master as yes.
                                theoreticalPart.MASTER = 'Y';
                                // Example: adding name A, revision 1 when no A/1 row exists stores
                                // it with MASTER 'Y'. A second A/1 with the flag false stores
                                // nothing and instead takes the first row's ID. With the flag
                                // true, it is stored as another row with MASTER 'N'.
                                repository.add(theoreticalPart);
                            }
                            else
                            {
                                // Set the master as no.
                                theoreticalPart.MASTER = 'N';

                                // Add theoretical part even if the part exists.
                                if (saveTheoreticalEachTime)
                                {
                                    // With the flag set, stored rows can share one name and
                                    // revision, and the later ones are marked 'N'.
                                    repository.add(theoreticalPart);
                                }
                                else
                                {
                                    // Do not add the theo part and set the id of the original input theoretical part.
                                    theoreticalPart.ID = Convert.ToInt64(getPartID(theoreticalPart.NAME, theoreticalPart.REVISION));                                    
                                }                                
                            }

                            // When nothing was added, the caller's object still carries MASTER 'N'
                            // and the existing part's ID, which getPartID read through a second
                            // context. If getPartID yields null, Convert.ToInt64 turns it into 0.
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            return;
                        }
                        else
                        {
                            // This exit throws without logging SQL, unlike the success path above.
                            logger.LogExit(startText);
                            throw new DataServerException(Resources.DataServerItemExists, DataServerFaultStatus.ItemAlreadyExists);
                        }
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /**
         * Assign guids for the object and all child objects that need guids.
         */
        public void assignGuids(THEORETICAL_PARTS theoreticalPart)
        {
            // Fills only GUIDs that are null, on the part and on each feature and dimension in its
            // collections; an empty string counts as present and is kept. guidAdded becomes true
            // once any guid is created and is never set back to false here. Part attributes,
            // binaries and feature dimensions are not visited. This method opens no context, and
            // both add and update call it before their existence checks.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                // If a guid is not assigned to a parent object, assign a new one.
                if (theoreticalPart.GUID == null)
                {
                    // Each guid is a fresh Guid.NewGuid() in its default ToString form: 36
                    // characters, hex digits in groups of 8-4-4-4-12 separated by hyphens.
                    theoreticalPart.GUID = System.Guid.NewGuid().ToString();
                    theoreticalPart.guidAdded = true;
                }

                // From the parent object, check all child relationship and assign a guid where necessary.
                foreach (THEORETICAL_FEATURES feature in theoreticalPart.THEORETICAL_FEATURES)
                {
                    if (feature.GUID == null)
                    {
                        feature.GUID = System.Guid.NewGuid().ToString();
                        theoreticalPart.guidAdded = true;
                    }
                }

                foreach (THEORETICAL_DIMENSIONS dimension in theoreticalPart.THEORETICAL_DIMENSIONS)
                {
                    if (dimension.GUID == null)
                    {
                        dimension.GUID = System.Guid.NewGuid().ToString();
                        theoreticalPart.guidAdded = true;
                    }
                }

                logger.LogExit(startText);
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }
        /**
         * Method to delete theoretical parts.
         */
        public void deleteTheoreticalPart(long id)
        {
            // Loads the part by id in its own context and deletes that loaded entity. Ids below 1
            // are refused before any context opens, and a missing id gives ComponentNotFound after
            // its lookup SQL is logged.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            if (id < 1)
            {
                logger.LogExit(startText);
                throw new DataServerException(string.Format("{0}. {1} {2} {3}.",Resources.DataServerInvalidID, Resources.DataServerInputParameter, id, Resources.DataServerIsInvalid), DataServerFaultStatus.InvalidArguments);
            }

            try
            {
                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());

                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {                    
                        THEORETICAL_PARTS theoreticalPart = repository.find(id);

                        if (theoreticalPart != null)
                        {
                            repository.delete(theoreticalPart);
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            return;
                        }
                        else
                        {
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            throw new DataServerException(Resources.DataServerPartNotFound, DataServerFaultStatus.ComponentNotFound);
                        }
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /*
         * Method to delete theoretical feature.
         */
        public void deleteTheoreticalFeature(THEORETICAL_FEATURES feature)
        {
            // Deletes the feature object the caller passes, without loading it first from the new
            // context. A null argument is reported as ComponentNotFound, not InvalidArguments.
            // That check runs only after a context and repository have been opened, so the
            // context's SQL log is still written.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());

                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        if (feature != null)
                        {
                            repository.delete(feature);
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            return;
                        }
                        else
                        {
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            throw new DataServerException(Resources.DataServerFeatureNotFound, DataServerFaultStatus.ComponentNotFound);
                        }
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /*
         * Method to delete theoretical dimension.
         */
        public void deleteTheoreticalDimension(THEORETICAL_DIMENSIONS dimension)
        {
            // Same shape as deleteTheoreticalFeature, for a dimension. The passed object is
            // deleted as given, and null yields ComponentNotFound with the dimension-not-found
            // message.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());

                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        if (dimension != null)
                        {
                            repository.delete(dimension);
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            return;
                        }
                        else
                        {
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            throw new DataServerException(Resources.DataServerDimensionNotFound, DataServerFaultStatus.ComponentNotFound);
                        }
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /*
         * Method to delete theoretical feature dimension.
         */
        public void deleteTheoreticalFeatureDimension(THEORETICAL_FEATURE_DIMENSIONS featureDimension)
        {
            // Same shape again, for a feature dimension. A null argument yields ComponentNotFound
            // with the feature-dimension-not-found message.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource());

                using (context)
                {
                    TheoreticalPartsRepository repository = new TheoreticalPartsRepository(context);

                    using (repository)
                    {
                        if (featureDimension != null)
                        {
                            repository.delete(featureDimension);
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            return;
                        }
                        else
                        {
                            logger.LogSQL(context.Log.ToString());
                            logger.LogExit(startText);
                            throw new DataServerException(Resources.DataServerFeatureDimensionNotFound, DataServerFaultStatus.ComponentNotFound);
                        }
                    }
                }
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /**
         * Add a new theoretical part attribute to the part represented by the specified id, with the name, value and type specified.
         */
        public void addTheoreticalPartAttribute(long theoreticalPartsID, String partAttributeName, String partAttributeValue, String partAttributeType)
        {
            // Adds the attribute to a part loaded by getTheoreticalPart, then saves the whole part
            // through updateTheoreticalPart. One call therefore opens two contexts in sequence:
            // one for the read, and one for find and update. Ids below 1 already fail inside
            // getTheoreticalPart with InvalidArguments, before the not-found check here runs.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                THEORETICAL_PARTS part = getTheoreticalPart(theoreticalPartsID);
                if (part == null)
                {
                    logger.LogExit(startText);
                    throw new DataServerException(Resources.DataServerPartNotFound, DataServerFaultStatus.ComponentNotFound);
                }
                // The new attribute gets only name, value and type, and is tied to the part by
                // adding it to the part's collection. Nothing here stops a second attribute with
                // the same name from being added.
                THEORETICAL_PART_ATTRIBUTES partAttribute = new THEORETICAL_PART_ATTRIBUTES { PART_ATTRIBUTE_NAME = partAttributeName, VALUE = partAttributeValue, ATTRIBUTE_TYPE = partAttributeType };

                part.THEORETICAL_PART_ATTRIBUTES.Add(partAttribute);
                // The save also runs assignGuids on the loaded part. Any feature or dimension
                // stored with a null guid receives one as a side effect of adding an attribute.
                updateTheoreticalPart(part);

                logger.LogExit(startText);
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }

        /**
         * Get a theoretical part attribute as specified by the parameters.
         */
        public String getTheoreticalPartAttribute(long theoreticalPartsID, String partAttributeName)
        {
            // Loads the part and scans its attributes in collection order. It returns the VALUE of
            // the first attribute whose name equals the given one by ordinal, case-sensitive
            // comparison. Null comes back both when nothing matches and when the match holds a
            // null value, so a caller cannot tell the two apart. A missing part throws
            // ComponentNotFound instead.
            string methodFullName = MethodBase.GetCurrentMethod().ReflectedType != null ? MethodBase.GetCurrentMethod().ReflectedType.FullName : string.Empty;
            string startText = string.Format(LogStrings.DataServerAPIBaseFormat, methodFullName, MethodBase.GetCurrentMethod().Name);

            logger.LogEnter(startText);

            try
            {
                THEORETICAL_PARTS part = getTheoreticalPart(theoreticalPartsID);
                if (part == null)
                {
                    logger.LogExit(startText);
                    throw new DataServerException(Resources.DataServerPartNotFound, DataServerFaultStatus.ComponentNotFound);
                }

                foreach (THEORETICAL_PART_ATTRIBUTES partAttribute in part.THEORETICAL_PART_ATTRIBUTES)
                {
                    if (partAttribute.PART_ATTRIBUTE_NAME == partAttributeName)
                    {
                        logger.LogExit(startText);
                        return partAttribute.VALUE;
                    }
                }

                logger.LogExit(startText);
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(startText);
                throw;
            }
        }
    }
}
