/*
 * Runs a modal dialog that edits a product part: renaming it, optionally swapping its CAD file,
 * and changing which factories its data is scoped to and which users may access it. On Load, the
 * stored access flags and the related factories and users are read from the part master found from
 * the tree's root node, and they fill the radio buttons and checked lists. Each input handler then
 * decides whether Save is allowed, either through checkOKtoSave or, for the checked lists, through
 * an inline copy of the same rules. No edit counts until Shown has set mbFormShown. On Save,
 * without a new CAD file the rename and access changes are written and committed at once; with
 * one, they are only packaged into a CADInterfaceResult on the shared ProductsFormResult. In both
 * cases the dialog then closes with OK.
 */
using Cannoli;
using SPF.Client;
using SPF.Client.Administration;
using SPF.Client.Commands;
using SPF.Client.Query;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Constants;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using SPF.Client.Search;
using System;
using System.Windows.Forms;
using System.Linq;

public partial class ProductsFormCADEdit : CADInterfaceBase
{
    /// <summary>
    /// Set only by CADEdit_Shown. Until then checkOKtoSave returns false and the ItemCheck handlers
    /// do nothing, so the radio and text changes made during Load cannot enable Save.
    /// </summary>
    private bool mbFormShown = false;

    private SPF.ProductsFormResult mobjProductsFormResult;
    private TreeNode mobjrootNode;
    /// <summary>
    /// True only when the part master carries the IMMSAccessControl interface. Only then are the
    /// two restriction flags below read from it and applied to the radio buttons.
    /// </summary>
    private bool mbRENVATECAccessControlSet=false;
    private bool mbScopeRestricted;
    private bool mbAccessRestricted;
    /// <summary>
    /// Found from the root node in GetDataAccessInfo. When it is null, no access changes are
    /// written on the direct save path.
    /// </summary>
    private IObject mobjParentPartMaster = null;
    /// <summary>
    /// Starts true and is only ever set to true, so HasUIChanged reports a change from the outset.
    /// </summary>
    private bool mbAccessScopeOrControlChanged = true;
    /// <summary>
    /// The factories and users related to the part master when the form loaded. Save compares the
    /// checked lists against them to find additions and removals. Both stay null when there is no
    /// part master.
    /// </summary>
    private IObjectDictionary mobjFactories = null;
    private IObjectDictionary mobjUsers = null;
    /// <summary>
    /// Every user returned by PopulateUserList. Save resolves checked user names against this set,
    /// and it is rebuilt each time the factory selection changes.
    /// </summary>
    private IObjectDictionary mobjAllUsers;

    /// <summary>
    /// The handlers are attached before InitializeComponent, and the base class receives the login
    /// user from the shared result object.
    /// </summary>
    public ProductsFormCADEdit(SPF.ProductsFormResult pobjProductsFormResult, TreeNode rootNode) : base(pobjProductsFormResult.RENVATECLoginUser)
    {
        this.Shown += CADEdit_Shown;
        this.Load += CADEdit_Load;

        InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
        mobjProductsFormResult = pobjProductsFormResult;
        mobjrootNode = rootNode;
    }

    private void CADEdit_Load(object sender, System.EventArgs e)
    {
        // Everything editable starts disabled. The lists are enabled later only through the
        // CheckedChanged handlers of the Restricted and Private radio buttons.
        this.txtCADFile.Enabled = false;
        this.cmdEdit.Enabled = false;
        this.cmdClearCAD.Enabled = false;
        this.lstFactories.Enabled = false;
        this.lstUsers.Enabled = false;

        GetDataAccessInfo();

        // Without stored access control, no radio button is checked and both lists stay disabled.
        // Setting Checked here raises CheckedChanged, which enables the matching list.
        if ((mbRENVATECAccessControlSet))
        {
            this.rdbRestricted.Checked = mbScopeRestricted;
            this.rdbAllFactories.Checked = !mbScopeRestricted;
            this.rdbPrivate.Checked = mbAccessRestricted;
            this.rdbPublic.Checked = !mbAccessRestricted;

        }

        txtPartName.Text = mobjProductsFormResult.CurrentPartComplexDocument.DocumentMaster.IObject.Name;

        PopulateFactoryList(lstFactories, mobjFactories);
        // The user list is built from the factories stored on the part, not from what is checked.
        mobjAllUsers = PopulateUserList(mobjFactories, lstUsers, mobjUsers);
    }

    private void CADEdit_Shown(object sender, System.EventArgs e)
    {
        // Resets the cursor, then opens the form to edits; any change before this point is
        // ignored.
        this.Cursor = Cursors.Default;
        mbFormShown = true;
    }


    private void cmdCancel_Click(object sender, System.EventArgs e)
    {
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.Close();
    }

    private void cmdBrowseCAD_Click(object sender, System.EventArgs e)
    {
        SelectFromCADFile(txtCADFile);
        // Clear is usable only while a file path is present.
        this.cmdClearCAD.Enabled = !(string.IsNullOrEmpty(this.txtCADFile.Text));
        this.cmdEdit.Enabled = checkOKtoSave();
    }

    private void cmdClearCAD_Click(object sender, System.EventArgs e)
    {
        this.txtCADFile.Text = "";
        this.cmdClearCAD.Enabled = false;
        this.cmdEdit.Enabled = checkOKtoSave();
    }

    private void rdbRestricted_CheckedChanged(object sender, System.EventArgs e)
    {
        this.lstFactories.Enabled = this.rdbRestricted.Checked;
        this.cmdEdit.Enabled = checkOKtoSave();
    }

    private void rdbPrivate_CheckedChanged(object sender, System.EventArgs e)
    {
        this.lstUsers.Enabled = this.rdbPrivate.Checked;
        this.cmdEdit.Enabled = checkOKtoSave();
    }

    private void rdbAllFactories_CheckedChanged(object sender, System.EventArgs e)
    {
    }

    private void rdbPublic_CheckedChanged(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// ItemCheck fires before the item's state changes, so CheckedItems.Count still holds the old
    /// count. If the only checked factory is being unchecked, the count is 1, which is not above 1,
    /// so Save is disabled.
    /// </summary>
    private void lstFactories_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
    {
        if (mbFormShown)
        {
            mbAccessScopeOrControlChanged = true;
            // The pending selection comes from the event arguments, because the list itself does
            // not yet reflect this click. The user list is then refilled to match it.
            IObjectDictionary tempFac = UpdateSelectedFactories(e, lstFactories);
            mobjAllUsers = PopulateUserList(tempFac, lstUsers, mobjUsers);
            if (HasUIChanged())
            {
                this.cmdEdit.Enabled = true;
                // Private access with no checked user cannot be saved, whatever happens to the
                // factory list.
                if ((rdbPrivate.Checked && lstUsers.CheckedItems.Count < 1))
                {
                    this.cmdEdit.Enabled = false;
                }
                else
                {
                    if (((e.CurrentValue == CheckState.Checked) && (e.NewValue == CheckState.Unchecked) && !((lstFactories.CheckedItems.Count > 1))))
                    {
                        this.cmdEdit.Enabled = false;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Mirrors the factory handler: Restricted scope with no checked factory blocks Save, and so
    /// does unchecking the last checked user, since the count still includes that user.
    /// </summary>
    private void lstUsers_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
    {
        if (mbFormShown)
        {
            mbAccessScopeOrControlChanged = true;
            if (HasUIChanged())
            {
                this.cmdEdit.Enabled = true;
                if ((rdbRestricted.Checked && lstFactories.CheckedItems.Count < 1))
                {
                    this.cmdEdit.Enabled = false;
                }
                else
                {
                    if (((e.CurrentValue == CheckState.Checked) && (e.NewValue == CheckState.Unchecked) && !((lstUsers.CheckedItems.Count > 1))))
                    {
                        this.cmdEdit.Enabled = false;
                    }
                }

            }
        }
    }

    private void txtPartName_TextChanged(object sender, System.EventArgs e)
    {
        this.cmdEdit.Enabled = checkOKtoSave();
    }

    private void txtCADFile_TextChanged(object sender, System.EventArgs e)
    {
        this.cmdEdit.Enabled = checkOKtoSave();
    }

    private void cmdOK_Click(object sender, System.EventArgs e)
    {
        // Disabled first, so a second click cannot start another save while this one runs.
        this.cmdEdit.Enabled = false;
        try
        {
            // With no new CAD file, the changes are applied to the stored objects here and
            // committed. With a file, nothing is written, and the caller gets a description of the
            // edits to apply instead.
            if (String.IsNullOrEmpty(this.txtCADFile.Text))
            {
                this.Cursor = Cursors.WaitCursor;
                CADInterfaceResult tempResult = new CADInterfaceResult();

                //save the name or change of Factory or Users access 
                tempResult.ProductID = mobjProductsFormResult.CurrentPartComplexDocument.ProductID;
                tempResult.ProductName = mobjProductsFormResult.CurrentPartComplexDocument.DocumentMaster.IObject.Name;

                // The CAD path is known to be empty in this branch, so this reduces to calling
                // EditPartInfo only when the name differs from the stored one.
                if (!(string.Equals(txtPartName.Text, mobjProductsFormResult.CurrentPartComplexDocument.DocumentMaster.IObject.Name) && String.IsNullOrEmpty(txtCADFile.Text)))
                {
                    EditPartInfo(mobjProductsFormResult.CurrentPartComplexDocument, txtPartName.Text, txtCADFile.Text);
                    tempResult.ProductName = txtPartName.Text;
                }
                if (mobjParentPartMaster != null)
                {
                    EditPartAccessInfo(mobjParentPartMaster, rdbRestricted.Checked, rdbPrivate.Checked);
                    tempResult.ParentPartMaster = mobjParentPartMaster;

                    IObject tempFac;
                    SPFSession tempSession;
                    // For Restricted, each listed factory name is resolved against the login
                    // user's accessible factories. A checked factory that was not stored is added;
                    // an unchecked one that was stored is removed; the rest are left alone.
                    if ((rdbRestricted.Checked))
                    {
                        for (int i = 0; i <= (lstFactories.Items.Count - 1); i++)
                        {
                            tempFac = HelperModule.GetObjectByName(RENVATECLoginUser.AccessibleFactories, lstFactories.Items[i].ToString());
                            // Copied into a local because the ObjectDictionary constructor takes
                            // it by ref, and a property cannot be passed by ref.
                            tempSession = SPFSession;
                            if ((lstFactories.GetItemChecked(i)))
                            {
                                if (!mobjFactories.Contains(tempFac))
                                {
                                    EditPartAddAccessInfo(mobjParentPartMaster, tempFac, "RENVATECAccessControlScope");
                                    // The result collections are created only when first needed,
                                    // so a null collection means no change of that kind.
                                    if (tempResult.AddedFactories == null)
                                        tempResult.AddedFactories = new ObjectDictionary(ref tempSession);
                                    tempResult.AddedFactories.Add(tempFac);
                                }
                            }
                            else
                            {
                                if (mobjFactories.Contains(tempFac))
                                {
                                    EditPartRemoveAccessInfo(mobjParentPartMaster, tempFac, "RENVATECAccessControlScope");
                                    if (tempResult.RemovedFactories == null)
                                        tempResult.RemovedFactories = new ObjectDictionary(ref tempSession);
                                    tempResult.RemovedFactories.Add(tempFac);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Switching to All Factories drops every scope relationship, but only if
                        // the part was stored as restricted.
                        if (mbRENVATECAccessControlSet && mbScopeRestricted)
                        {
                            EditPartRemoveAccessInfo(mobjParentPartMaster, "RENVATECAccessControlScope");
                        }
                    }
                    IObject tempUser;
                    if ((rdbPrivate.Checked))
                    {
                        for (int i = 0; i <= (lstUsers.Items.Count - 1); i++)
                        {
                            // Users are resolved against mobjAllUsers, as last filled by
                            // PopulateUserList. Names not found there are skipped in both
                            // directions.
                            tempUser = HelperModule.GetObjectByName(mobjAllUsers, lstUsers.Items[i].ToString());

                            tempSession = SPFSession;
                            if ((lstUsers.GetItemChecked(i)))
                            {
                                if (tempUser != null && (!mobjUsers.Contains(tempUser)))
                                {
                                    EditPartAddAccessInfo(mobjParentPartMaster, tempUser, "RENVATECAccessControlOwner");
                                    if (tempResult.AddedUsers == null)
                                        tempResult.AddedUsers = new ObjectDictionary(ref tempSession);
                                    tempResult.AddedUsers.Add(tempUser);
                                }
                            }
                            else
                            {
                                if (tempUser != null && (mobjUsers.Contains(tempUser)))
                                {
                                    EditPartRemoveAccessInfo(mobjParentPartMaster, tempUser, "RENVATECAccessControlOwner");
                                    if (tempResult.RemovedUsers == null)
                                        tempResult.RemovedUsers = new ObjectDictionary(ref tempSession);
                                    tempResult.RemovedUsers.Add(tempUser);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Switching to Public drops every owner relationship, but only if the part
                        // was stored as access-restricted.
                        if (mbRENVATECAccessControlSet && mbAccessRestricted)
                        {
                            EditPartRemoveAccessInfo(mobjParentPartMaster, "RENVATECAccessControlOwner");
                        }
                    }
                }
                // Commits the edits made above. It runs even when the name and access settings
                // were left unchanged.
                SPFCommitChanges();

                this.Cursor = Cursors.Default;
                mobjProductsFormResult.FormAction = SPF.ProductFormAction.CADEdit;
                mobjProductsFormResult.CADInterfaceResult = tempResult;
            }
            else
            {
                // The CAD-file path writes nothing itself. It passes the new name, the file, both
                // radio states, the part master and the factory and user differences to the
                // caller.
                CADInterfaceResult tempResult = new CADInterfaceResult();
                tempResult.ProductName = this.txtPartName.Text;
                tempResult.CADFile = txtCADFile.Text;
                tempResult.ScopeRestricted = rdbRestricted.Checked;
                tempResult.PublicAccess = rdbPublic.Checked;
                tempResult.ToplineProductMaster = mobjParentPartMaster;

                IObject tempFac;
                SPFSession tempSession;
                for (int i = 0; i <= lstFactories.Items.Count - 1; i++)
                {
                    tempFac = HelperModule.GetObjectByName(RENVATECLoginUser.AccessibleFactories, lstFactories.Items[i].ToString());
                    tempSession = SPFSession;
                    if (lstFactories.GetItemChecked(i))
                    {
                        // These null checks on the stored collections let this path run even when
                        // no part master was found. In that case every checked item counts as
                        // added.
                        if (tempFac != null && (mobjFactories == null || !mobjFactories.Contains(tempFac)))
                        {
                            if (tempResult.AddedFactories == null)
                            {
                                tempResult.AddedFactories = new ObjectDictionary(ref tempSession);
                            }
                            tempResult.AddedFactories.Add(tempFac);
                        }
                    }
                    else
                    {
                        if (tempFac != null && mobjFactories != null && (mobjFactories.Contains(tempFac)))
                        {
                            if (tempResult.RemovedFactories == null)
                            {
                                tempResult.RemovedFactories = new ObjectDictionary(ref tempSession);
                            }
                            tempResult.RemovedFactories.Add(tempFac);
                        }
                    }
                }
                IObject tempUser;
                for (int i = 0; i <= (lstUsers.Items.Count - 1); i++)
                {
                    tempUser = HelperModule.GetObjectByName(mobjAllUsers, lstUsers.Items[i].ToString());
                    tempSession = SPFSession;
                    if ((lstUsers.GetItemChecked(i)))
                    {
                        if (tempUser != null && (mobjUsers == null || !mobjUsers.Contains(tempUser)))
                        {
                            if (tempResult.AddedUsers == null)
                            {
                                tempResult.AddedUsers = new ObjectDictionary(ref tempSession);
                            }
                            tempResult.AddedUsers.Add(tempUser);
                        }
                    }
                    else
                    {
                        if (tempUser != null && mobjUsers != null && (mobjUsers.Contains(tempUser)))
                        {
                            if (tempResult.RemovedUsers == null)
                            {
                                tempResult.RemovedUsers = new ObjectDictionary(ref tempSession);
                            }
                            tempResult.RemovedUsers.Add(tempUser);
                        }
                    }
                }
                mobjProductsFormResult.FormAction = SPF.ProductFormAction.CADEdit;
                mobjProductsFormResult.CADInterfaceResult = tempResult;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        catch (Exception ex)
        {
            // A failure marks the dialog as cancelled and shows the exception. Save stays
            // disabled, because it was turned off at the start of the method.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            ExceptionDialog.ShowException(ex, new SPFWindowsClient());
        }
    }

    private void GetDataAccessInfo()
    {
        // Reads the stored access settings once, during Load. They act as the baseline for
        // HasUIChanged and for Save's comparisons.
        mobjParentPartMaster = GetPartMaster(mobjrootNode);
        if (mobjParentPartMaster != null)
        {
            if (mobjParentPartMaster.Interfaces.Contains("IMMSAccessControl"))
            {
                mbRENVATECAccessControlSet = true;
                mbScopeRestricted = mobjParentPartMaster.Interfaces["IMMSAccessControl"].Properties["RENVATECScopeRestricted"].ToBoolean();
                // A missing RENVATECPublicAccessRestricted property counts as not restricted.
                mbAccessRestricted = mobjParentPartMaster.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"] != null &&
                    mobjParentPartMaster.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].ToBoolean();
            }
            mobjFactories = mobjParentPartMaster.GetEnd1Relationships().GetRels("RENVATECAccessControlScope", ExpandRelationSource.Relations).GetEnd2s();
            mobjUsers = mobjParentPartMaster.GetEnd1Relationships().GetRels("RENVATECAccessControlOwner", ExpandRelationSource.Relations).GetEnd2s();
        }
    }

    private bool HasUIChanged()
    {
        // A radio button equal to the stored flag means that setting was changed. For example, if
        // the stored scope is restricted (true) and the user picks All Factories (true), then true
        // == true counts as a change.
        return (
           !(string.IsNullOrEmpty(txtCADFile.Text))
           || (mbAccessScopeOrControlChanged)
           || !string.Equals(txtPartName.Text, mobjProductsFormResult.CurrentPartComplexDocument.DocumentMaster.IObject.Name)
           || (rdbAllFactories.Checked == mbScopeRestricted)
           || (rdbPublic.Checked == mbAccessRestricted)
        );
    }

    /// <summary>
    /// Save needs the form to be shown and some change to exist. It also needs at least one checked
    /// factory when Restricted is chosen, and at least one checked user when Private is chosen. The
    /// checks run in that order, and the first failure returns false.
    /// </summary>
    private bool checkOKtoSave()
    {
        if (!mbFormShown) return false;

        if (!HasUIChanged())
        {
            return false;
        }
        else if (rdbRestricted.Checked && (lstFactories.CheckedItems.Count < 1))
        {
            return false;
        }
        else if (rdbPrivate.Checked && (lstUsers.CheckedItems.Count < 1))
        {
            return false;
        }

        return true;
    }
}
