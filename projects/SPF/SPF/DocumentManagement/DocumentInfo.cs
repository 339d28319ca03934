/*
 * Plain struct that groups the objects describing one document: its master, current revision,
 * latest version, revision scheme, owning group and vault.
 */
using SPF.Client.Schema;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;
using SPF.Client.Administration;

namespace SPF.DocumentManagement
{
    public struct DocumentInfo
    {
        public ISPFDocumentMaster DocumentMaster;
        public ISPFDocumentRevision CurrentRevision;
        public ISPFDocumentVersion LatestVersion;
        public IObject RevisionScheme;
        public IObject OwningGroup;
        public IObject Vault;
    }
}
