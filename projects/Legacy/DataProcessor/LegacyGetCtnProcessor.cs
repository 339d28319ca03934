/*
 * Returns the stored CTN binary of the theoretical part named by a model and version. The
 * constructor stores the two keys. processRequest resolves them to a theoretical-part ID through
 * TheoreticalPartsBusinessLogic and then reads that part's CTN image. It returns the bytes when
 * found and throws with the UnableToFindCtn message when there is none.
 */
using System;
using System.Linq;
using System.Reflection;
using DataServerCommon;
using DataServerDataContracts;
using System.Xml.Serialization;
using DataServerResources.Properties;
using TheoreticalPartsDomain;

namespace Legacy.DataProcessor
{
    public class LegacyGetCtnProcessor : LegacyDataProcessor
    {
        string model;
        string version;

        /// <summary>
        /// Only stores the keys; no lookup happens until processRequest.
        /// </summary>
        public LegacyGetCtnProcessor(ServiceOptions options, string ctnModel, string ctnVersion) : base(options)
        {
            string fullMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(fullMethodName);
                this.model = ctnModel;
                this.version = ctnVersion;
                logger.LogExit(fullMethodName);
            }
            catch (Exception)
            {
                if (logger != null)
                {
                    logger.LogExit(fullMethodName);
                }
                throw;
            }

        }

        public override object processRequest()
        {
            string fullMethodName = String.Format(LogStrings.DataServerAPIBaseFormat, MethodInfo.GetCurrentMethod().ReflectedType != null ? MethodInfo.GetCurrentMethod().ReflectedType.FullName : string.Empty, MethodInfo.GetCurrentMethod().Name);

            try
            {
                logger.LogEnter(fullMethodName);
                TheoreticalPartsBusinessLogic bl = new TheoreticalPartsBusinessLogic(serviceOptions.databaseConnection);
                // Resolves model and version to the ID used as the key into THEORETICAL_BINARIES.
                long theoreticalPartsId = bl.getTheoreticalPartsID(model, version);
                byte[] binaryImage;
                using (TheoreticalPartsContext context = new TheoreticalPartsContext(databaseConnection, databaseConfiguration, new TheoreticalPartsContextMetadataSource()))
                {
                    // SingleOrDefault gives null when the part has no CTN row and throws when it
                    // has more than one. Only the image column is selected.
                    binaryImage = context.THEORETICAL_BINARIES.Where(ctn => ctn.THEORETICAL_PARTS_ID == theoreticalPartsId && ctn.BINARY_TYPE == "CTN").Select(ctn => ctn.BINARY_IMAGE).SingleOrDefault();
                }

                if (binaryImage != null)
                {
                    logger.LogExit(fullMethodName);
                    return binaryImage;
                }
                else
                {
                    logger.LogExit(fullMethodName);
                    // This exception passes through the catch below and is rethrown to the caller.
                    throw new Exception(LogStrings.UnableToFindCtn);
                }
            }
            catch (Exception)
            {
                logger.LogExit(fullMethodName);
                throw;
            }
        }
    }
}
