/*
 * Bundles a design document's master, revision and version so callers can start from any one of
 * them and reach the others, along with product data read from the external product interfaces.
 * The IObject constructor decides by class definition which level it was given and walks the
 * relations to fill in the rest. The product ID and revision are read lazily and joined into
 * PartID, while file lists and the full revision list are fetched from relations on demand.
 */
using System;
using SPF.Client;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;
using SPF;


namespace SPFMMSAdapter
{
    public class SPFComplexDocument
    {
        ISPFDocumentMaster mobjDocumentMaster;
        ISPFDocumentRevision mobjDocumentRevision;
        ISPFDocumentVersion mobjDocumentVersion;
        ISPFFile mobjFile;
        StructuredObject mobjPartDetailInfo = null;

        string mstrProductID = string.Empty;
        string mstrProductRevision = string.Empty;
        IObjectDictionary mobjAllRevisions = null;

        public SPFComplexDocument(ISPFDocumentMaster pobjDocMaster, ISPFDocumentRevision pobjDocRev, ISPFDocumentVersion pobjDocVer)
        {
            mobjDocumentMaster = pobjDocMaster;
            mobjDocumentRevision = pobjDocRev;
            mobjDocumentVersion = pobjDocVer;
        }

        public SPFComplexDocument(IObject pobjDocument)
        {
            // An object of any other class leaves all three levels null.
            if (pobjDocument.ClassDefinitionUID == "SPFDesignDocVersion")
            {
                mobjDocumentVersion = (ISPFDocumentVersion)pobjDocument.Interfaces["ISPFDocumentVersion"];
                mobjDocumentRevision = mobjDocumentVersion.GetDocumentRevision();
                mobjDocumentMaster = mobjDocumentRevision.GetDocumentMaster();
            }
            else if (pobjDocument.ClassDefinitionUID == "SPFDesignDocRevision")
            {
                mobjDocumentRevision = (ISPFDocumentRevision)pobjDocument.Interfaces["ISPFDocumentRevision"];
                mobjDocumentMaster = mobjDocumentRevision.GetDocumentMaster();
                mobjDocumentVersion = mobjDocumentRevision.GetDocumentVersion();
            }
            else if (pobjDocument.ClassDefinitionUID == "SPFDesignDocMaster")
            {
                mobjDocumentMaster = (ISPFDocumentMaster)pobjDocument.Interfaces["ISPFDocumentMaster"];
                var allrevs = mobjDocumentMaster.GetDocumentRevisions();
                // After sorting, each revision that isn't superseded overwrites the previous pick,
                // so the last non-superseded one in sorted order wins; example: sorted A
                // (superseded), B, C gives C.
                allrevs.Sort();
                var itrev = allrevs.GetEnumerator();
                while (itrev.MoveNext())
                {
                    var m = (ISPFDocumentRevision)itrev.Value.Interfaces["ISPFDocumentRevision"];
                    if(m.SPFRevState != "e1SUPERSEDED" && m.SPFRevState != "Superseded")
                    {
                        mobjDocumentRevision = m;
                    }
                }

                mobjDocumentVersion = mobjDocumentRevision.GetDocumentVersion();
            }
        }

        /// <summary>
        /// Runs the IObject constructor on the wrapped object first, then keeps the structured
        /// object for PartDetailInfo.
        /// </summary>
        public SPFComplexDocument(StructuredObject pobjPartDetailInfo) : this(pobjPartDetailInfo.IObject)
        {
            mobjPartDetailInfo = pobjPartDetailInfo;
        }

        public StructuredObject PartDetailInfo {
            get { return mobjPartDetailInfo; }
        }

        public string ProductRevision
        {
            get
            {
                // The value is cached only once it is non-empty; if the interface or property is
                // missing, empty is returned and the lookup is retried on the next read.
                if (string.IsNullOrEmpty(mstrProductRevision) && mobjDocumentRevision.IObject.Interfaces["IMMSExternalProductRevision"] != null &&
                     mobjDocumentRevision.IObject.Interfaces["IMMSExternalProductRevision"].Properties["ProductRevisionRevision"] != null)
                {
                    mstrProductRevision = mobjDocumentRevision.IObject.Interfaces["IMMSExternalProductRevision"].Properties["ProductRevisionRevision"].DisplayValue;
                }

                return mstrProductRevision;
            }
        }
        public string ProductID
        {
            get
            {
                // Same caching rule as ProductRevision, reading RENVATECProductProductID from the
                // master's IMMSExternalProduct interface.
                if (string.IsNullOrEmpty(mstrProductID) && mobjDocumentMaster.IObject.Interfaces["IMMSExternalProduct"] != null &&
                     mobjDocumentMaster.IObject.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"] != null)
                {
                    mstrProductID = mobjDocumentMaster.IObject.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].DisplayValue;
                }

                return mstrProductID;
            }
        }
        public string PartID
        {
            // Example: ProductID "P100" and ProductRevision "B" give "P100- B"; when both are
            // missing the result is "- ".
            get { return ProductID + "- " + ProductRevision; }
        }
        public ISPFDocumentMaster DocumentMaster
        {
            get { return mobjDocumentMaster; }
        }
        public ISPFDocumentRevision DocumentRevision
        {
            get { return mobjDocumentRevision; }
        }
        public ISPFDocumentVersion DocumentVersion
        {
            get { return mobjDocumentVersion; }
        }
        public ISPFFile File
        {
            get { return mobjFile; }
            // Not filled by any constructor; it stays null until a caller assigns it.
            set { mobjFile = value; }
        }
        public IObjectDictionary GetFiles()
        {
            // Files are the End1 side of SPFFileComposition with this version as End2; null is
            // returned when no version was resolved.
            if (mobjDocumentVersion != null)
                return mobjDocumentVersion.IObject.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s();
            else return null;
        }

        /// <summary>
        /// Same as GetFiles() but lets the caller choose where the relation is expanded from, such
        /// as the database.
        /// </summary>
        public IObjectDictionary GetFiles(ExpandRelationSource peExpandSource)
        {
            if (mobjDocumentVersion != null)
                return mobjDocumentVersion.IObject.GetEnd2Relationships().GetRels("SPFFileComposition", peExpandSource).GetEnd1s();
            else return null;
        }

        public IObjectDictionary GetAllRevisions(bool refresh = false)
        {
            // Refresh reloads from the database; otherwise the first call uses the default source
            // and later calls return the cached dictionary. With no master, the previous value,
            // possibly null, is returned.
            if (mobjAllRevisions == null || refresh)
            {
                if (mobjDocumentMaster != null)
                {
                    ExpandRelationSource opt = ExpandRelationSource.Default;
                    if (refresh)
                        opt = ExpandRelationSource.Database;

                    mobjAllRevisions = mobjDocumentMaster.IObject.GetEnd1Relationships().GetRels("SPFDocumentRevisions", opt).GetEnd2s();
                }
            }

            return mobjAllRevisions;
        }
    }
}
