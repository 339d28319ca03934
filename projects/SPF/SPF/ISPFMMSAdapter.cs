/*
 * Declares the adapter contract: login and logout, product display methods that return strings,
 * products-form operations keyed by a session ID string, and accessors for asset-management
 * objects. An enum of control-access types is also declared here.
 */
using SPF.Client.Administration;
using SPF.Client.Enums;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Converter;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using static SPF.Client.Schema.Utilities;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace SPF
{
    public interface ISPFMMSAdapter
    {
        void Login();
        void Logout();
        string DisplayProducts();
        string DisplayProductsForRoutine();
        string DisplayProductsForPlan();
        void ProductsFormSave(string SessionID);
        void ProductsFormSaveNewVersion(string SessionID);
        void ProductsFormCreate(string SessionID, string Name);
        void ProductsFormCADSave(string SessionID, string FileName);
        void ProductsFormAddFileToSave(string SessionID, string FileName);
        void ProductsFormAddAuxiliaryFile(string SessionID, string FileName);

        /// <summary>
        /// Read-only; only a getter is declared.
        /// </summary>
        bool Connected
        {
            get;
        }

        string ProductsFormAction(string SessionID);
        string PartFolder(string SessionID);
        string FormResultXML(string SessionID);
        void ReleaseSessionReference(string SessionID);

        RENVATECAssetManagement RENVATECAssetManagement();
        /// <summary>
        /// The second overload takes factory and machine UIDs as strings.
        /// </summary>
        RENVATECAssetManagement RENVATECAssetManagement(string FactoryUID, string MachineUID);
    }

    /// <summary>
    /// Three access values: Public, Owner and Users.
    /// </summary>
    public enum RENVATECControlAccessType
    {
        Public,
        Owner,
        Users
    }
}
