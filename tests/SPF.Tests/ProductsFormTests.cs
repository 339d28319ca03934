/*
 * Checks browsing and permissions in the products dialog. Both tests first create parts through
 * SPFAPI, as the data server does, then open the dialog with DisplayProducts, which waits while it
 * is shown. One test drives ProductsFormWF with its own timer and reads a product's part tree and
 * plans. The other uses FormDriver to compare the part buttons for a product the planner may
 * change and one an operator restricted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SPF;
using Xunit;

/// <summary>Browsing products through the adapter's products dialog (ProductsFormWF), driven by a timer while it is shown.</summary>
[Collection("SPF site")]
public class ProductsFormTests
{
    private readonly StandInSiteFixture mobjSite;
    public ProductsFormTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    /// <summary>
    /// Finds public fields and the form type's own private ones, but not private fields declared on
    /// a base type. An unknown name fails with a NullReferenceException.
    /// </summary>
    private static T Control<T>(Form pobjForm, string pstrName) where T : Control
        => (T)pobjForm.GetType().GetField(pstrName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(pobjForm);

    /// <summary>Runs the action on the products dialog once it is open, closing any other window (an error box) it finds first.</summary>
    private static List<string> Drive(Action<Form> pobjAction)
    {
        // Collects the text of every other window it closes and any exception from the action. The
        // caller checks it once DisplayProducts returns.
        var stray = new List<string>();
        var timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            // Any form other than the products dialog is treated as an error box: its caption and
            // private string field values are recorded, then it is closed.
            foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => !(f is ProductsFormWF)).ToList())
            {
                stray.Add(other.Text + ": " + string.Join(" ", other.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(other))));
                other.Close();
            }
            var form = Application.OpenForms.OfType<ProductsFormWF>().FirstOrDefault(f => f.Visible);
            if (form == null) return;
            // Stopping the timer before the action makes it run only once, even if the action
            // pumps messages.
            timer.Stop();
            try { pobjAction(form); }
            catch (Exception ex) { stray.Add(ex.ToString()); }
            finally { form.DialogResult = DialogResult.Cancel; }
        };
        timer.Start();
        return stray;
    }

    [Fact]
    public void DisplayProducts_ListsTheProduct_ItsPartTree_AndTheRevisionsInspectionPlans()
    {
        var api = new SPFAPI();
        var dataServer = api.spfLogin(mobjSite.Site.Host, mobjSite.Site.Name, "planner", "planner1");
        // The revision UID is a fresh GUID, and its first six characters make the product name
        // unique on the shared site.
        string revisionId = Guid.NewGuid().ToString("N");
        string name = "Flange-" + revisionId.Substring(0, 6);
        var revision = api.createPart(dataServer.LoginUser, revisionId, name, mobjSite.NewFile(name + ".cad", "cad"), null);
        api.createInspectionPlan(dataServer.LoginUser, revision, "Plan " + name, mobjSite.NewFile("plan.ip", "<Plan/>"));
        dataServer.Logout();

        var adapter = mobjSite.Login();
        string tree = null, plans = null;
        var stray = Drive(form =>
        {
            var products = Control<ComboBox>(form, "cmbProducts");
            products.SelectedIndex = products.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains(name));
            var treeView = Control<TreeView>(form, "TreeView1");
            tree = treeView.Nodes[0].Text;
            // Clearing the selection first makes the next assignment a real change even if node 0
            // was already selected, so the dialog reacts and fills the plan list.
            treeView.SelectedNode = null;
            treeView.SelectedNode = treeView.Nodes[0];
            // Every subitem of every plan row is joined with |, so Contains below finds the plan
            // name in any column.
            plans = string.Join("|", Control<ListView>(form, "listViewIPs").Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(s => s.Text));
        });
        string session = adapter.DisplayProducts();

        Assert.True(stray.Count == 0, string.Join(Environment.NewLine, stray));
        // Closing with Cancel leaves DisplayProducts with an empty session string.
        Assert.Equal(string.Empty, session);
        Assert.Contains(name, tree);
        Assert.Contains("Plan " + name, plans);
        adapter.Logout();
    }

    [Fact]
    public void PartButtons_GoOff_WhenAProductWithoutWriteAccessIsSelected()
    {
        string writable;
        mobjSite.NewPart("Yoke", out writable);
        // A product the operator created and restricted to its owners: the planner sees it but may not change it.
        var api = new SPFAPI();
        var operatorServer = api.spfLogin(mobjSite.Site.Host, mobjSite.Site.Name, "operator", "operator1");
        string revisionId = Guid.NewGuid().ToString("N");
        string readOnly = "Clevis-" + revisionId.Substring(0, 6);
        api.createPart(operatorServer.LoginUser, revisionId, readOnly, mobjSite.NewFile(readOnly + ".cad", "cad"), null);
        // The restriction flag is set on the product master in the operator's own session and
        // committed before the planner logs in.
        var master = operatorServer.SPFSession.GetObjectByName(readOnly, "IMMSExternalProduct");
        master.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue("True");
        var session = operatorServer.SPFSession;
        // ObjectDictionary takes the session by ref; committing it stores the changed flag on the
        // server.
        var commit = new SPF.Client.Schema.Collection.ObjectDictionary(ref session);
        commit.Add(master);
        commit.Commit();
        operatorServer.Logout();

        var adapter = mobjSite.HostLogin();
        // Each flag starts opposite to its expected value, so the assertions also fail if the step
        // never ran.
        bool editOnWritable = false, editOnReadOnly = true, deleteOnReadOnly = true;
        var driver = new FormDriver()
            .On("ProductsFormWF", f =>
            {
                FormDriver.SelectProduct(f, writable);
                editOnWritable = FormDriver.Control<Button>(f, "cmdPartEdit").Enabled;
                FormDriver.SelectProduct(f, readOnly);
                editOnReadOnly = FormDriver.Control<Button>(f, "cmdPartEdit").Enabled;
                deleteOnReadOnly = FormDriver.Control<Button>(f, "cmdPartDelete").Enabled;
                // Closing the dialog ends DisplayProducts; the button states were captured before
                // that.
                f.Close();
            });
        driver.Run(adapter.DisplayProducts);
        Assert.Empty(driver.Errors);
        Assert.True(editOnWritable);
        Assert.False(editOnReadOnly);
        Assert.False(deleteOnReadOnly);
        adapter.Logout();
    }
}
