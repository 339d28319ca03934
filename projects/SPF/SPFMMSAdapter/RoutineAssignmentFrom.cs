/*
 * A modal dialog for assigning a routine to factories and machines and for choosing who may access
 * it. On load it builds a tree of factories and their machines, limited to the scopes the access
 * control allows for the topline item. In edit mode it also lists the routine's current factory
 * and machine links and works out its current access mode. Buttons, double-clicks and tree
 * selection move entries into or out of two list views, whose Tag holds the IObject. Duplicates
 * are rejected by UID. The radio buttons and the user checklist set the access mode, which the
 * public properties expose after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;

namespace SPFMMSAdapter
{
    public class RoutineAssignmentFrom : Form
    {

        #region  Variables 

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.Button cmdAddFactory;
        private System.Windows.Forms.Button cmdRemoveFactory;
        private System.Windows.Forms.Button cmdAddMachine;
        private System.Windows.Forms.Button cmdRemoveMachine;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.TreeView tvAssetView;
        internal System.Windows.Forms.GroupBox GroupBox4;
        internal System.Windows.Forms.ListView lsvMachines;
        internal System.Windows.Forms.ColumnHeader ColumnHeader1;
        internal System.Windows.Forms.ColumnHeader ColumnHeader4;
        internal System.Windows.Forms.ColumnHeader ColumnHeader2;
        internal System.Windows.Forms.ColumnHeader ColumnHeader3;
        internal System.Windows.Forms.GroupBox GroupBox3;
        internal System.Windows.Forms.ListView lsvFactories;
        internal System.Windows.Forms.ColumnHeader ColumnHeader5;
        internal System.Windows.Forms.ColumnHeader ColumnHeader6;
        internal System.Windows.Forms.ColumnHeader ColumnHeader7;
        internal System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.RadioButton rdbUsersAccess;
        private System.Windows.Forms.RadioButton rdbOwnerAccess;
        private System.Windows.Forms.RadioButton rdbPublicAccess;
        private System.Windows.Forms.CheckedListBox clbUsers;

        /// <summary>
        /// Source of the session, login user, form action and topline item. The constructor and the
        /// user-related members read it.
        /// </summary>
        private SPF.ProductsFormResult mobjProductsFormResult = null;
        private RENVATECSession mobjSession = null;
        private IObject mobjRoutineToEdit = null;
        /// <summary>
        /// Stays null outside edit mode. Load fills it from the routine's RENVATECMachinePrograms
        /// relationships.
        /// </summary>
        private IObjectDictionary mobjMachinesBeforeEdit = null;
        /// <summary>
        /// Stays null outside edit mode. Load fills it from the routine's RENVATECFactoryPrograms
        /// relationships.
        /// </summary>
        private IObjectDictionary mobjFactoriesBeforeEdit = null;
        /// <summary>
        /// Filled only in edit mode when the routine is not public. It stays null for public
        /// routines and for new routines.
        /// </summary>
        private IObjectDictionary mobjUsersBeforeEdit = null;
        private RENVATECAccessControl mobjAccessControl = null;
        private IObject mobjToplineItem = null;
        /// <summary>
        /// Defaults to Public, so a routine that is not being edited opens with the Public radio
        /// button checked. The radio handlers update it afterwards, but ControlAccessType reads the
        /// buttons instead.
        /// </summary>
        private SPF.RENVATECControlAccessType meRENVATECControlAccessType = SPF.RENVATECControlAccessType.Public;
        /// <summary>
        /// Loaded lazily the first time the Users radio button is checked. While it is null,
        /// SelectedUsers returns an empty dictionary.
        /// </summary>
        private IObjectDictionary mobjUsers = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the inputs and picks the routine and topline item that Load and the user list
        /// work from. It then builds the controls and applies the theme.
        /// </summary>
        public RoutineAssignmentFrom(SPF.ProductsFormResult pobjFormResult, RENVATECSession pobjSession)
        {
            Load += new System.EventHandler(RoutineAssignment_Load);

            // Store the results for future processing
            mobjProductsFormResult = pobjFormResult;
            mobjSession = pobjSession;
            // Bound to the login user, so the possible scopes and users computed later are the
            // ones available to that user.
            mobjAccessControl = new RENVATECAccessControl(pobjFormResult.RENVATECLoginUser);
            // Only RoutineEdit sets mobjRoutineToEdit. For any other action it stays null, and
            // Load skips reading existing assignments.
            if (pobjFormResult.FormAction == SPF.ProductFormAction.RoutineEdit)
            {
                mobjRoutineToEdit = pobjFormResult.SelectedRoutine.IObject;
            }
            // For CADCreate the topline item comes from the CAD interface result; every other
            // action uses ToplineItem. This item drives both the scope filter and the user list.
            if (mobjProductsFormResult.FormAction == SPF.ProductFormAction.CADCreate)
            {
                mobjToplineItem = mobjProductsFormResult.CADInterfaceResult.ToplineProductMaster;
            }
            else
            {
                mobjToplineItem = mobjProductsFormResult.ToplineItem;
            }
            
            // Initialize all fields
            InitializeComponent();
            // Apply colors
            Cannoli.Colors.ApplyTheme(this);
        }
        
        #endregion

        #region Interfaces

        /// <summary>
        /// ControlAccessType
        /// </summary>
        public SPF.RENVATECControlAccessType ControlAccessType
        {
            // Derived only from the radio buttons, not from meRENVATECControlAccessType. When neither
            // Public nor Owner is checked, the result is Users.
            get
            {
                if (rdbPublicAccess.Checked)
                {
                    return SPF.RENVATECControlAccessType.Public;
                }
                else if (rdbOwnerAccess.Checked)
                {
                    return SPF.RENVATECControlAccessType.Owner;
                }
                else
                {
                    return SPF.RENVATECControlAccessType.Users;
                }
            }
        }
        /// <summary>
        /// ObjectDictionary containing the users that have access to the routine
        /// </summary>
        public SPF.Client.Schema.Collection.IObjectDictionary SelectedUsers
        {            
            get
            {
                // Builds a new dictionary on every read. The choice depends only on the checklist,
                // not on which radio button is selected.
                SPF.Client.Administration.SPFSession objSPFSession = mobjProductsFormResult.SPFSession;
                SPF.Client.Schema.Collection.IObjectDictionary objUsers = new SPF.Client.Schema.Collection.ObjectDictionary(ref objSPFSession);
                if(mobjUsers!=null)
                {
                    for (int i = 0; i <= clbUsers.Items.Count - 1; i++)
                    {
                        if (clbUsers.GetItemChecked(i))
                        {
                            // Checked entries are plain names, so each one is resolved back to an
                            // IObject through mobjUsers by name. A name that does not resolve is
                            // skipped.
                            SPF.Client.Schema.Interface.IObject objUser = HelperModule.GetObjectByName(mobjUsers, clbUsers.Items[i].ToString());
                            if (objUser != null)
                            {
                                objUsers.Add(objUser);
                            }
                        }
                    }
                }
                return objUsers;
            }
        }
        /// <summary>
        /// FactoriesBeforeEdit
        /// </summary>
        public SPF.Client.Schema.Collection.IObjectDictionary FactoriesBeforeEdit
        {
            get
            {
                // Null unless the form was opened for RoutineEdit.
                return mobjFactoriesBeforeEdit;
            }
        }
        /// <summary>
        /// MachinesBeforeEdit
        /// </summary>
        public SPF.Client.Schema.Collection.IObjectDictionary MachinesBeforeEdit
        {
            get
            {
                // Null unless the form was opened for RoutineEdit.
                return mobjMachinesBeforeEdit;
            }
        }
        /// <summary>
        /// UsersBeforeEdit
        /// </summary>
        public SPF.Client.Schema.Collection.IObjectDictionary UsersBeforeEdit
        {
            get
            {
                // Null outside edit mode, and also when the edited routine has public access.
                return mobjUsersBeforeEdit;
            }
        }
        #endregion

        #region methods 

        /// <summary>
        /// Clears all views first, then fills the asset tree. In edit mode it also fills both list
        /// views and sets the access mode from the routine's relationships. Finally it checks the
        /// matching radio button and disables the four assign and unassign buttons until something
        /// is selected.
        /// </summary>
        private void RoutineAssignment_Load(object sender, System.EventArgs e)
        {
            tvAssetView.Nodes.Clear();
            lsvMachines.Items.Clear();
            lsvFactories.Items.Clear();

            //get possivble scopes for this routine
            SPF.Client.Schema.Collection.IObjectDictionary objPossibleScopes= mobjAccessControl.GetPossibleScopesForItem(mobjToplineItem);
            
            
            //populate asset view
            foreach (RENVATECFactory objFactory in mobjSession.Factories)
            {
                // A null scope dictionary means no restriction, so every factory of the session is
                // shown. Otherwise only factories in the possible scopes appear.
                if (objPossibleScopes == null || objPossibleScopes.Contains(objFactory.IObject))
                {
                    TreeNode tvNodeFact = new TreeNode(objFactory.Name);
                    tvNodeFact.Tag = objFactory.IObject;
                    tvAssetView.Nodes.Add(tvNodeFact);

                    // Machines are not scope-checked themselves. Every machine of a shown factory
                    // is added under it, so each machine node's parent is a factory node.
                    foreach (RENVATECMachine objMachine in objFactory.Machines)
                    {
                        TreeNode tvNodeMach = new TreeNode(objMachine.Name);
                        tvNodeMach.Tag = objMachine.IObject;
                        tvNodeFact.Nodes.Add(tvNodeMach);
                    }
                }
            }
            tvAssetView.ExpandAll();
            //populate assigned factories and machines listviews in edit mode
            if (mobjRoutineToEdit != null)
            {
                // Saves the session's IgnoreConfig flag and forces it true while relationships are
                // read. The finally block restores the earlier value even when a read throws.
                bool blnIgnore = mobjRoutineToEdit.SPFSession.IgnoreConfig;
                mobjRoutineToEdit.SPFSession.IgnoreConfig = true;
                try
                {
                    //populate in list view of assigned factories
                    mobjFactoriesBeforeEdit = mobjRoutineToEdit.GetEnd2Relationships().GetRels("RENVATECFactoryPrograms").GetEnd1s();

                    //go through factories
                    SPF.Client.Schema.Collection.IObjectEnumerator ioe = mobjFactoriesBeforeEdit.GetEnumerator();
                    // Each assigned factory gets a row with name, creation user and creation date.
                    // These columns match the three headers of lsvFactories.
                    while (ioe.MoveNext())
                    {
                        SPF.Client.Schema.Interface.IObject objFactory = ioe.Value;
                        ListViewItem lvItemFact = new ListViewItem(new string[] { objFactory.Name, objFactory.CreationUser, objFactory.CreationDate.ToDateTimeDisplayString() });
                        lvItemFact.Tag = objFactory;
                        lsvFactories.Items.Add(lvItemFact);
                        //check if access is still possible
                        if (objPossibleScopes != null && !objPossibleScopes.Contains(objFactory))
                        {
                            // A factory that is still assigned but no longer in the possible
                            // scopes stays in the list, marked in dark red.
                            lvItemFact.ForeColor = Color.DarkRed;
                        }
                    }

                    //populate in list view of assigned machines
                    mobjMachinesBeforeEdit = mobjRoutineToEdit.GetEnd2Relationships().GetRels("RENVATECMachinePrograms").GetEnd1s();

                    //go through machines
                    ioe = mobjMachinesBeforeEdit.GetEnumerator();
                    while (ioe.MoveNext())
                    {
                        SPF.Client.Schema.Interface.IObject objMachine = ioe.Value;
                        // Finds the machine's factory by matching the machine's Config against the
                        // UIDs of the assigned factories. If that factory is not assigned itself,
                        // the factory-name column stays empty.
                        SPF.Client.Schema.Interface.IObject objFactory = HelperModule.GetObjectByUID(mobjFactoriesBeforeEdit, objMachine.Config);
                        string strFactoryName = String.Empty;
                        if (objFactory != null) strFactoryName = objFactory.Name;
                        ListViewItem lvItemMach = new ListViewItem(new string[] { objMachine.Name, strFactoryName, objMachine.CreationUser, objMachine.CreationDate.ToDateTimeDisplayString() });
                        lvItemMach.Tag = objMachine;
                        lsvMachines.Items.Add(lvItemMach);
                        //check if access is still possible
                        if (objPossibleScopes != null && !objPossibleScopes.Contains(objFactory))
                        {
                            // The scope test uses the machine's factory found above, not the
                            // machine itself.
                            lvItemMach.ForeColor = Color.DarkRed;
                        }
                    }

                    //set the control access type for the format
                    if (mobjAccessControl.PublicAccess(mobjRoutineToEdit) == true)
                    {
                        meRENVATECControlAccessType = SPF.RENVATECControlAccessType.Public;                
                    }
                    else
                    {
                        // For a non-public routine, any user linked through RENVATECAccessControlOwner
                        // means Users mode. No linked users means Owner mode.
                        mobjUsersBeforeEdit = mobjRoutineToEdit.GetEnd1Relationships().GetRels("RENVATECAccessControlOwner").GetEnd2s();
                        //are there users?
                        if (mobjUsersBeforeEdit.Count>0)
                        {
                            meRENVATECControlAccessType = SPF.RENVATECControlAccessType.Users;
                        }
                        else
                        {
                            meRENVATECControlAccessType = SPF.RENVATECControlAccessType.Owner;
                        }
                    }
                }
                catch (Exception e1)
                {
                    throw e1;
                }
                finally
                {
                    mobjRoutineToEdit.SPFSession.IgnoreConfig = blnIgnore;
                }
            }
            // Checking a radio button raises its CheckedChanged event. So Users mode here also
            // loads the user checklist, with the routine's current users pre-checked.
            switch (meRENVATECControlAccessType) 
            {
                case SPF.RENVATECControlAccessType.Public:
                    rdbPublicAccess.Checked = true;
                    break;
                case SPF.RENVATECControlAccessType.Owner:
                    rdbOwnerAccess.Checked = true;
                    break;
                case SPF.RENVATECControlAccessType.Users:
                    rdbUsersAccess.Checked = true;
                    break;
            }            

            cmdAddFactory.Enabled = false;
            cmdAddMachine.Enabled = false;
            cmdRemoveFactory.Enabled = false;
            cmdRemoveMachine.Enabled = false;
        }

        /// <summary>
        /// Enables the add button that fits the selected node. A node with a null Tag leaves both
        /// add buttons as they were.
        /// </summary>
        private void tvAssetView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                // The class UID tells factory nodes ("SPFPlant") from machine nodes
                // ("RENVATECMachine"). Any other node disables both add buttons.
                if (((SPF.Client.Schema.Interface.IObject)e.Node.Tag).ClassDefinitionUID == "SPFPlant")
                {
                    cmdAddFactory.Enabled = true;
                    cmdAddMachine.Enabled = false;
                }
                else if (((SPF.Client.Schema.Interface.IObject)e.Node.Tag).ClassDefinitionUID == "RENVATECMachine")
                {
                    cmdAddFactory.Enabled = false;
                    cmdAddMachine.Enabled = true;
                }
                else
                {
                    cmdAddFactory.Enabled = false;
                    cmdAddMachine.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Double-clicking a factory or machine node runs the matching add handler through
        /// PerformClick.
        /// </summary>
        private void tvAssetView_DoubleClick(object sender, System.EventArgs e)
        {
            if (tvAssetView.SelectedNode != null)
            {
                if (((SPF.Client.Schema.Interface.IObject)tvAssetView.SelectedNode.Tag).ClassDefinitionUID == "SPFPlant")
                {
                    cmdAddFactory.PerformClick();
                }
                else if (((SPF.Client.Schema.Interface.IObject)tvAssetView.SelectedNode.Tag).ClassDefinitionUID == "RENVATECMachine")
                {
                    cmdAddMachine.PerformClick();
                }
            }
        }

        /// <summary>
        /// Takes the selected node's object without checking its class. It relies on AfterSelect
        /// enabling this button only for factory nodes. A factory already listed (same UID) is
        /// ignored.
        /// </summary>
        private void cmdAddFactory_Click(object sender, System.EventArgs e)
        {
            SPF.Client.Schema.Interface.IObject objFactory = (SPF.Client.Schema.Interface.IObject)tvAssetView.SelectedNode.Tag;
            if (objFactory != null)
            {
                if (!IsFactoryInListView(objFactory))
                {
                    ListViewItem lvItemFact = new ListViewItem(new string[] { objFactory.Name, objFactory.CreationUser, objFactory.CreationDate.ToDateTimeDisplayString() });
                    lvItemFact.Tag = objFactory;
                    lsvFactories.Items.Add(lvItemFact);
                    cmdOK.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Adds the selected machine and, if it is not already listed, its parent factory. For
        /// example, assigning machine M under factory F with both lists empty adds one row to each
        /// list.
        /// </summary>
        private void cmdAddMachine_Click(object sender, System.EventArgs e)
        {
            SPF.Client.Schema.Interface.IObject objMachine = (SPF.Client.Schema.Interface.IObject)tvAssetView.SelectedNode.Tag;
            if (objMachine != null)
            {
                if (!IsMachineInListView(objMachine))
                {
                    // The parent node's Tag is the factory. This holds because Load builds machine
                    // nodes only as children of factory nodes.
                    SPF.Client.Schema.Interface.IObject objFactory = (SPF.Client.Schema.Interface.IObject)tvAssetView.SelectedNode.Parent.Tag;
                    if (objFactory != null)
                    {
                        ListViewItem lvItemMach = new ListViewItem(new string[] { objMachine.Name, objFactory.Name, objMachine.CreationUser, objMachine.CreationDate.ToDateTimeDisplayString() });
                        lvItemMach.Tag = objMachine;
                        lsvMachines.Items.Add(lvItemMach);

                        //..and of the factory
                        if (!IsFactoryInListView(objFactory))
                        {
                            ListViewItem lvItemFact = new ListViewItem(new string[] { objFactory.Name, objFactory.CreationUser, objFactory.CreationDate.ToDateTimeDisplayString() });
                            lvItemFact.Tag = objFactory;
                            lsvFactories.Items.Add(lvItemFact);
                        }
                        cmdOK.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan comparing UIDs. Rows with a null Tag are skipped. An empty list returns
        /// false.
        /// </summary>
        private bool IsMachineInListView(SPF.Client.Schema.Interface.IObject pobjMachine)
        {
            bool blnRetValue = false;
            foreach (ListViewItem lvItem in lsvMachines.Items)
            {
                SPF.Client.Schema.Interface.IObject objMachine = (SPF.Client.Schema.Interface.IObject)lvItem.Tag;
                if (objMachine != null)
                {
                    if (objMachine.UID == pobjMachine.UID)
                    {
                        blnRetValue = true;
                        break;
                    }
                }
            }
            return blnRetValue;
        }

        /// <summary>
        /// Same UID scan as IsMachineInListView, over the factories list.
        /// </summary>
        private bool IsFactoryInListView(SPF.Client.Schema.Interface.IObject pobjFactory)
        {
            bool blnRetValue = false;
            foreach (ListViewItem lvItem in lsvFactories.Items)
            {
                SPF.Client.Schema.Interface.IObject objFactory = (SPF.Client.Schema.Interface.IObject)lvItem.Tag;
                if (objFactory != null)
                {
                    if (objFactory.UID == pobjFactory.UID)
                    {
                        blnRetValue = true;
                        break;
                    }
                }
            }
            return blnRetValue;
        }

        /// <summary>
        /// Column index of the last sort of lsvFactories. -1 means no sort yet, so the first header
        /// click always sorts ascending.
        /// </summary>
        private int mintFactoriesSortColumn = -1;
        /// <summary>
        /// Clicking a new column sorts ascending, and clicking the same column again toggles the
        /// order. Assigning ListViewItemSorter afterwards makes the list re-sort with a comparer
        /// built for that column and order.
        /// </summary>
        private void lsvMachines_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e.Column != mintMachinesSortColumn)
            {
                mintMachinesSortColumn = e.Column;
                lsvMachines.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (lsvMachines.Sorting == SortOrder.Ascending)
                {
                    lsvMachines.Sorting = SortOrder.Descending;
                }
                else
                {
                    lsvMachines.Sorting = SortOrder.Ascending;
                }
            }

            // Sort the rows
            lsvMachines.Sort();
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            lsvMachines.ListViewItemSorter = new ListViewItemComparer(e.Column, lsvMachines.Sorting);

        }

        /// <summary>
        /// Double-clicking removes every selected row through the unassign button.
        /// </summary>
        private void lsvMachines_DoubleClick(object sender, System.EventArgs e)
        {
            if (lsvMachines.SelectedItems.Count > 0)
            {
                cmdRemoveMachine.PerformClick();
            }
        }

        /// <summary>
        /// Wired to lsvMachines.SelectedIndexChanged. The unassign button is enabled only while at
        /// least one row is selected.
        /// </summary>
        private void lstMachines_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lsvMachines.SelectedItems.Count > 0)
            {
                cmdRemoveMachine.Enabled = true;
            }
            else
            {
                cmdRemoveMachine.Enabled = false;
            }
        }
        /// <summary>
        /// Column index of the last sort of lsvMachines, with -1 meaning none yet.
        /// </summary>
        private int mintMachinesSortColumn = -1;
        /// <summary>
        /// Same toggle logic as lsvMachines_ColumnClick, applied to the factories list.
        /// </summary>
        private void lsvFactories_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e.Column != mintFactoriesSortColumn)
            {
                mintFactoriesSortColumn = e.Column;
                lsvFactories.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (lsvFactories.Sorting == SortOrder.Ascending)
                {
                    lsvFactories.Sorting = SortOrder.Descending;
                }
                else
                {
                    lsvFactories.Sorting = SortOrder.Ascending;
                }
            }

            // Sort the rows
            lsvFactories.Sort();
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            lsvFactories.ListViewItemSorter = new ListViewItemComparer(e.Column, lsvFactories.Sorting);
        }

        /// <summary>
        /// Double-clicking removes the selected factory rows through the unassign button.
        /// </summary>
        private void lsvFactories_DoubleClick(object sender, System.EventArgs e)
        {
            if (lsvFactories.SelectedItems.Count > 0)
            {
                cmdRemoveFactory.PerformClick();
            }
        }

        private void lsvFactories_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lsvFactories.SelectedItems.Count > 0)
            {
                cmdRemoveFactory.Enabled = true;
            }
            else
            {
                cmdRemoveFactory.Enabled = false;
            }
        }

        /// <summary>
        /// Always removes the first selected row, because each removal shrinks SelectedItems. The
        /// loop ends when nothing is selected. Removing a factory does not remove its machines from
        /// lsvMachines.
        /// </summary>
        private void cmdRemoveFactory_Click(object sender, System.EventArgs e)
        {
            while (lsvFactories.SelectedItems.Count > 0)
            {
                ListViewItem item = lsvFactories.SelectedItems[0];
                SPF.Client.Schema.Interface.IObject objFactory = (SPF.Client.Schema.Interface.IObject)item.Tag; 
                lsvFactories.Items.Remove(item);
            }
        }

        /// <summary>
        /// Removes selected machine rows one at a time from index 0 until none remain selected.
        /// </summary>
        private void cmdRemoveMachine_Click(object sender, System.EventArgs e)
        {
            while (lsvMachines.SelectedItems.Count > 0)
            {
                ListViewItem item = lsvMachines.SelectedItems[0];
                SPF.Client.Schema.Interface.IObject objMachine = (SPF.Client.Schema.Interface.IObject)item.Tag; 
                lsvMachines.Items.Remove(item);
            }
        }

        /// <summary>
        /// Closes with OK. The assignments stay in the list views and properties for reading
        /// afterwards.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes with Cancel. The button is also the form's CancelButton and carries
        /// DialogResult.Cancel, so Escape ends the same way.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Users mode enables the checklist and disables OK while no user is checked, since an
        /// empty selection grants no access. Leaving Users mode disables the list but keeps its
        /// checks.
        /// </summary>
        private void rdbUsersAccess_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbUsersAccess.Checked)
            {
                clbUsers.Enabled = true;
                meRENVATECControlAccessType = SPF.RENVATECControlAccessType.Users;
                //an empty selection would means no access;
                if (clbUsers.CheckedItems.Count == 0)
                {
                    cmdOK.Enabled = false;
                }

                //initialize the control one time
                if (clbUsers.Items.Count <= 0)
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // Possible users come from the topline item. The routine's earlier users are
                    // merged in so that they still appear and can be pre-checked.
                    mobjUsers = mobjAccessControl.GetPossibleUsersForItem(mobjToplineItem);
                    //this should not be necessary but for safty reasons (if the product was changed before) it will be added to the list
                    if (mobjUsersBeforeEdit != null && mobjUsers != null) mobjUsers.AddRange(mobjUsersBeforeEdit);

                    if (mobjUsers != null)
                    {
                        // Sorted by name before display. Each entry is added as its name only,
                        // which is what SelectedUsers later resolves back to an object.
                        mobjUsers.Sort("IObject", "Name");
                        IObjectEnumerator objEnum = mobjUsers.GetEnumerator();
                        while (objEnum.MoveNext())
                        {
                            int i = clbUsers.Items.Add(objEnum.Value.Name);

                            //insert marks in edit mode (current users)
                            if (mobjRoutineToEdit != null && mobjUsersBeforeEdit != null)
                            {
                                if (mobjUsersBeforeEdit.Contains(objEnum.Value))
                                {
                                    // In edit mode each user already linked to the routine starts
                                    // checked. SetItemChecked raises ItemCheck, so the OK button
                                    // state follows.
                                    clbUsers.SetItemChecked(i, true);
                                }
                            }
                            //mark current user
                            if (objEnum.Value.Name == mobjProductsFormResult.RENVATECLoginUser.IObject.Name)
                            {
                                // The login user, matched by name, is always checked when the list
                                // is built.
                                clbUsers.SetItemChecked(i, true);
                            }
                        }
                    }
                    // After the first fill OK is re-enabled, even if no entry ended up checked.
                    cmdOK.Enabled = true;
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            else
            {
                clbUsers.Enabled = false;
                cmdOK.Enabled = true;
            }
        }


        /// <summary>
        /// Records Public mode in the field. The checklist state is handled by the Users handler
        /// when that button unchecks.
        /// </summary>
        private void rdbPublicAccess_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdbPublicAccess.Checked)
            {
                meRENVATECControlAccessType = SPF.RENVATECControlAccessType.Public;
            }
        }

        /// <summary>
        /// Records Owner mode in the field.
        /// </summary>
        private void rdbOwnerAccess_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdbOwnerAccess.Checked)
            {
                meRENVATECControlAccessType = SPF.RENVATECControlAccessType.Owner;
            }
        }

        /// <summary>
        /// ItemCheck fires before the check changes, so CheckedItems.Count still holds the old
        /// count and is adjusted by the new and current values. For example, with one user checked
        /// and that one being unchecked: 1 + 0 - 1 = 0, so OK is disabled.
        /// </summary>
        private void clbUsers_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            cmdOK.Enabled = clbUsers.CheckedItems.Count
                + (e.NewValue == CheckState.Checked ? 1 : 0)
                - (e.CurrentValue == CheckState.Checked ? 1 : 0) > 0;
        }


        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer components container when disposing. The finally block makes sure
        /// the base Form is disposed even if that throws.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds and lays out the controls and wires every event handler used above. OK is the
        /// AcceptButton, so Enter runs cmdOK_Click. No button starts disabled here; Load disables
        /// the assign and unassign buttons.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.lsvMachines = new System.Windows.Forms.ListView();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.lsvFactories = new System.Windows.Forms.ListView();
            this.ColumnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.cmdRemoveMachine = new System.Windows.Forms.Button();
            this.tvAssetView = new System.Windows.Forms.TreeView();
            this.cmdAddMachine = new System.Windows.Forms.Button();
            this.cmdAddFactory = new System.Windows.Forms.Button();
            this.cmdRemoveFactory = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.clbUsers = new System.Windows.Forms.CheckedListBox();
            this.rdbUsersAccess = new System.Windows.Forms.RadioButton();
            this.rdbOwnerAccess = new System.Windows.Forms.RadioButton();
            this.rdbPublicAccess = new System.Windows.Forms.RadioButton();
            this.GroupBox1.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.GroupBox4);
            this.GroupBox1.Controls.Add(this.GroupBox3);
            this.GroupBox1.Controls.Add(this.cmdRemoveMachine);
            this.GroupBox1.Controls.Add(this.tvAssetView);
            this.GroupBox1.Controls.Add(this.cmdAddMachine);
            this.GroupBox1.Controls.Add(this.cmdAddFactory);
            this.GroupBox1.Controls.Add(this.cmdRemoveFactory);
            this.GroupBox1.Location = new System.Drawing.Point(2, 7);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(1057, 352);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Assign to factories and/or machines";
            // 
            // GroupBox4
            // 
            this.GroupBox4.Controls.Add(this.lsvMachines);
            this.GroupBox4.Location = new System.Drawing.Point(428, 179);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new System.Drawing.Size(623, 168);
            this.GroupBox4.TabIndex = 1;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Text = "Assigned to machines";
            // 
            // lsvMachines
            // 
            this.lsvMachines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnHeader1, this.ColumnHeader4, this.ColumnHeader2, this.ColumnHeader3 });
            this.lsvMachines.FullRowSelect = true;
            this.lsvMachines.Location = new System.Drawing.Point(6, 18);
            this.lsvMachines.Name = "lsvMachines";
            this.lsvMachines.Size = new System.Drawing.Size(611, 144);
            this.lsvMachines.TabIndex = 0;
            this.lsvMachines.UseCompatibleStateImageBehavior = false;
            this.lsvMachines.View = System.Windows.Forms.View.Details;
            this.lsvMachines.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvMachines_ColumnClick);
            this.lsvMachines.SelectedIndexChanged += new System.EventHandler(this.lstMachines_SelectedIndexChanged);
            this.lsvMachines.DoubleClick += new System.EventHandler(this.lsvMachines_DoubleClick);
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "Machine";
            this.ColumnHeader1.Width = 200;
            // 
            // ColumnHeader4
            // 
            this.ColumnHeader4.Text = "Factory name";
            this.ColumnHeader4.Width = 150;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Text = "Creation user";
            this.ColumnHeader2.Width = 120;
            // 
            // ColumnHeader3
            // 
            this.ColumnHeader3.Text = "Creation date";
            this.ColumnHeader3.Width = 120;
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.lsvFactories);
            this.GroupBox3.Location = new System.Drawing.Point(428, 9);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new System.Drawing.Size(623, 168);
            this.GroupBox3.TabIndex = 0;
            this.GroupBox3.TabStop = false;
            this.GroupBox3.Text = "Assigned to factories";
            // 
            // lsvFactories
            // 
            this.lsvFactories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnHeader5, this.ColumnHeader6, this.ColumnHeader7 });
            this.lsvFactories.FullRowSelect = true;
            this.lsvFactories.Location = new System.Drawing.Point(6, 18);
            this.lsvFactories.Name = "lsvFactories";
            this.lsvFactories.Size = new System.Drawing.Size(611, 144);
            this.lsvFactories.TabIndex = 0;
            this.lsvFactories.UseCompatibleStateImageBehavior = false;
            this.lsvFactories.View = System.Windows.Forms.View.Details;
            this.lsvFactories.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvFactories_ColumnClick);
            this.lsvFactories.SelectedIndexChanged += new System.EventHandler(this.lsvFactories_SelectedIndexChanged);
            this.lsvFactories.DoubleClick += new System.EventHandler(this.lsvFactories_DoubleClick);
            // 
            // ColumnHeader5
            // 
            this.ColumnHeader5.Text = "Factory";
            this.ColumnHeader5.Width = 200;
            // 
            // ColumnHeader6
            // 
            this.ColumnHeader6.Text = "Creation user";
            this.ColumnHeader6.Width = 120;
            // 
            // ColumnHeader7
            // 
            this.ColumnHeader7.Text = "Creation date";
            this.ColumnHeader7.Width = 120;
            // 
            // cmdRemoveMachine
            // 
            this.cmdRemoveMachine.Location = new System.Drawing.Point(349, 278);
            this.cmdRemoveMachine.Name = "cmdRemoveMachine";
            this.cmdRemoveMachine.Size = new System.Drawing.Size(73, 31);
            this.cmdRemoveMachine.TabIndex = 5;
            this.cmdRemoveMachine.Text = "Unassign";
            this.cmdRemoveMachine.UseVisualStyleBackColor = true;
            this.cmdRemoveMachine.Click += new System.EventHandler(this.cmdRemoveMachine_Click);
            // 
            // tvAssetView
            // 
            this.tvAssetView.Location = new System.Drawing.Point(6, 19);
            this.tvAssetView.Name = "tvAssetView";
            this.tvAssetView.Size = new System.Drawing.Size(335, 328);
            this.tvAssetView.TabIndex = 0;
            this.tvAssetView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvAssetView_AfterSelect);
            this.tvAssetView.DoubleClick += new System.EventHandler(this.tvAssetView_DoubleClick);
            // 
            // cmdAddMachine
            // 
            this.cmdAddMachine.Location = new System.Drawing.Point(349, 246);
            this.cmdAddMachine.Name = "cmdAddMachine";
            this.cmdAddMachine.Size = new System.Drawing.Size(73, 31);
            this.cmdAddMachine.TabIndex = 4;
            this.cmdAddMachine.Text = "Assign";
            this.cmdAddMachine.UseVisualStyleBackColor = true;
            this.cmdAddMachine.Click += new System.EventHandler(this.cmdAddMachine_Click);
            // 
            // cmdAddFactory
            // 
            this.cmdAddFactory.Location = new System.Drawing.Point(349, 67);
            this.cmdAddFactory.Name = "cmdAddFactory";
            this.cmdAddFactory.Size = new System.Drawing.Size(73, 31);
            this.cmdAddFactory.TabIndex = 2;
            this.cmdAddFactory.Text = "Assign";
            this.cmdAddFactory.UseVisualStyleBackColor = true;
            this.cmdAddFactory.Click += new System.EventHandler(this.cmdAddFactory_Click);
            // 
            // cmdRemoveFactory
            // 
            this.cmdRemoveFactory.Location = new System.Drawing.Point(349, 99);
            this.cmdRemoveFactory.Name = "cmdRemoveFactory";
            this.cmdRemoveFactory.Size = new System.Drawing.Size(73, 31);
            this.cmdRemoveFactory.TabIndex = 3;
            this.cmdRemoveFactory.Text = "Unassign";
            this.cmdRemoveFactory.UseVisualStyleBackColor = true;
            this.cmdRemoveFactory.Click += new System.EventHandler(this.cmdRemoveFactory_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(958, 482);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(95, 33);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.TabStop = false;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(857, 482);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(95, 33);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.clbUsers);
            this.GroupBox2.Controls.Add(this.rdbUsersAccess);
            this.GroupBox2.Controls.Add(this.rdbOwnerAccess);
            this.GroupBox2.Controls.Add(this.rdbPublicAccess);
            this.GroupBox2.Location = new System.Drawing.Point(2, 365);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(517, 153);
            this.GroupBox2.TabIndex = 8;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Access control";
            // 
            // clbUsers
            // 
            this.clbUsers.FormattingEnabled = true;
            this.clbUsers.Location = new System.Drawing.Point(230, 21);
            this.clbUsers.Name = "clbUsers";
            this.clbUsers.Size = new System.Drawing.Size(279, 124);
            this.clbUsers.TabIndex = 3;
            this.clbUsers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbUsers_ItemCheck);
            // 
            // rdbUsersAccess
            // 
            this.rdbUsersAccess.AutoSize = true;
            this.rdbUsersAccess.Location = new System.Drawing.Point(38, 103);
            this.rdbUsersAccess.Name = "rdbUsersAccess";
            this.rdbUsersAccess.Size = new System.Drawing.Size(145, 17);
            this.rdbUsersAccess.TabIndex = 2;
            this.rdbUsersAccess.TabStop = true;
            this.rdbUsersAccess.Text = "Access by selected users";
            this.rdbUsersAccess.UseVisualStyleBackColor = true;
            this.rdbUsersAccess.CheckedChanged += new System.EventHandler(this.rdbUsersAccess_CheckedChanged);
            // 
            // rdbOwnerAccess
            // 
            this.rdbOwnerAccess.AutoSize = true;
            this.rdbOwnerAccess.Location = new System.Drawing.Point(38, 72);
            this.rdbOwnerAccess.Name = "rdbOwnerAccess";
            this.rdbOwnerAccess.Size = new System.Drawing.Size(151, 17);
            this.rdbOwnerAccess.TabIndex = 1;
            this.rdbOwnerAccess.TabStop = true;
            this.rdbOwnerAccess.Text = "Access only by me (owner)";
            this.rdbOwnerAccess.UseVisualStyleBackColor = true;
            this.rdbOwnerAccess.CheckedChanged += new System.EventHandler(this.rdbOwnerAccess_CheckedChanged);
            // 
            // rdbPublicAccess
            // 
            this.rdbPublicAccess.AutoSize = true;
            this.rdbPublicAccess.Location = new System.Drawing.Point(38, 42);
            this.rdbPublicAccess.Name = "rdbPublicAccess";
            this.rdbPublicAccess.Size = new System.Drawing.Size(91, 17);
            this.rdbPublicAccess.TabIndex = 0;
            this.rdbPublicAccess.TabStop = true;
            this.rdbPublicAccess.Text = "Public access";
            this.rdbPublicAccess.UseVisualStyleBackColor = true;
            this.rdbPublicAccess.CheckedChanged += new System.EventHandler(this.rdbPublicAccess_CheckedChanged);
            // 
            // RoutineAssignmentFrom
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(1061, 522);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoutineAssignmentFrom";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Routine Assignment";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
