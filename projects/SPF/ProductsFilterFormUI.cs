/*
 * Shows a product filter dialog and turns its settings into an XML node of search criteria. The
 * constructor hooks Load, builds the controls and applies the theme. The first Load sets defaults,
 * fills the plant list and checks every plant, then fills the day-range combo. Picking a day range
 * writes a day count into txtDays, and Apply or Cancel set DialogResult and hide the form, so the
 * same instance and its choices stay alive for the next showing. The caller then reads
 * ProductFilters, which rebuilds the XML from the current control state on every read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Cannoli;
using SPF.Client;
using SPF.Client.Schema.Collection;
using SPF.SPFImplementation; 
using SPFCommon; 
using SPF.SPFSecurity;

/// <summary>
/// Read-only pair of a property name and its value, both fixed by the constructor.
/// </summary>
public class GridListItem { 
    private string mstrName; 
    private string mstrValue; 
    public GridListItem(string pstrName, string pstrValue) { 
        mstrName = pstrName; 
        mstrValue = pstrValue; 
    } 
    public string Property { 
        get { 
            return mstrName; 
        } 
    } 
    public string Value { 
        get { 
            return mstrValue; 
        } 
    } 
}

//-----Implements the IComparer interface.   
public class ListViewItemComparer : IComparer { 
    
    /// <summary>
    /// Index of the subitem whose text is compared, so every item compared must have at least col +
    /// 1 subitems.
    /// </summary>
    private int col; 
    private SortOrder order; 
    public ListViewItemComparer() { 
        col = 0; 
        order = SortOrder.Ascending; 
    } 
    public ListViewItemComparer(int column, SortOrder order) { 
        col = column; 
        this.order = order; 
    } 
    /// <summary>
    /// Casts both arguments to ListViewItem and compares the chosen subitem text with
    /// string.Compare, which is culture-sensitive. Descending only flips the sign. For example,
    /// "Apple" against "Box" gives a negative result ascending and a positive one descending.
    /// </summary>
    public int Compare(object x, object y) { 
        int returnVal = -1; 
        returnVal = string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text); 
        if (order == SortOrder.Descending) { 
            returnVal *= -1; 
        } 
        return returnVal; 
    } 
}

public class ProductsFilterForm : CADInterfaceBase { 
    
    private System.ComponentModel.IContainer components;
    internal System.Windows.Forms.GroupBox GroupBox1;
    private System.Windows.Forms.CheckedListBox clbFactories;
    private System.Windows.Forms.Button cmdSelectAll;
    private System.Windows.Forms.Button cmdClearAll;
    internal System.Windows.Forms.GroupBox GroupBox2;
    internal System.Windows.Forms.GroupBox GroupBox3;
    internal System.Windows.Forms.GroupBox GroupBox4;
    internal System.Windows.Forms.NumericUpDown txtDays;
    internal System.Windows.Forms.Label Label5;
    private System.Windows.Forms.ComboBox cmbDayRange;
    internal System.Windows.Forms.Label Label4;
    internal System.Windows.Forms.Label Label3;
    internal System.Windows.Forms.TextBox txtName;
    internal System.Windows.Forms.TextBox txtProductID;
    internal System.Windows.Forms.Label Label2;
    internal System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Button cmdCancel;
    internal System.Windows.Forms.RadioButton rdbPublicAndPrivateScope;
    internal System.Windows.Forms.RadioButton rdbPrivateScopeOnly;
    private System.Windows.Forms.RadioButton rdbPublicScopeOnly;
    internal System.Windows.Forms.RadioButton rdbPublicAndPrivateAccess;
    internal System.Windows.Forms.RadioButton rdbPrivateAccessOnly;
    internal System.Windows.Forms.RadioButton rdbPublicAccessOnly;
    
    /// <summary>
    /// Stays true until the first Load finishes. Until then it makes the ItemCheck handler ignore
    /// the checks made while the defaults are set, and it keeps those defaults from being applied a
    /// second time.
    /// </summary>
    private bool mbFirstTimeLoading = true;
    /// <summary>
    /// Assigned the user's accessible factories during the first Load, after it has already been
    /// passed to PopulateFactoryList.
    /// </summary>
    private IObjectDictionary mobjSelectedFactories = null;
    public ProductsFilterForm(RENVATECLoginUser pobjRENVATECLoginUser) : base(pobjRENVATECLoginUser) { 
        this.Load += new System.EventHandler(this.ProductsFilterForm_Load);
        InitializeComponent(); 

        //--Setup the colors.
        Cannoli.Colors.ApplyTheme(this);
    } 
    
    public System.Xml.XmlNode ProductFilters {
        get {
            XmlDocument objXmlDocument = new XmlDocument();
            XmlNode objRootNode = objXmlDocument.AppendChild(objXmlDocument.CreateElement("FilterElements"));
            XmlNode objChildNode = null; 
            // Product name and ID are written as typed, so any wildcard characters pass through
            // unchanged. Empty boxes add no element.
            if (!string.IsNullOrEmpty(this.txtName.Text)) { 
                objChildNode = objRootNode.AppendChild(objXmlDocument.CreateElement("ProductName")); 
                objChildNode.InnerText = this.txtName.Text; 
            } 
            if (!string.IsNullOrEmpty(this.txtProductID.Text)) { 
                objChildNode = objRootNode.AppendChild(objXmlDocument.CreateElement("ProductID")); 
                objChildNode.InnerText = this.txtProductID.Text; 
            } 
            // A zero day count means no date limit. Otherwise the start date is the current UTC
            // time minus that many days, so 14 gives a CreatedFromDate two weeks back, in the
            // server string format.
            if (this.txtDays.Value.ToString() != "0") {
                int days = 0;
                if (int.TryParse(this.txtDays.Value.ToString(), out days)) {
                    string strFromDate = SPF.SPFDate.CreateServer(DateTime.UtcNow.AddDays(-days)).ToServerString();
                    objChildNode = objRootNode.AppendChild(objXmlDocument.CreateElement("CreatedFromDate"));
                    objChildNode.InnerText = strFromDate;
                } 
            } 
            //--Build the XmlNode to include the enum value for the RENVATECDataScopeType. 
            objChildNode = objRootNode.AppendChild(objXmlDocument.CreateElement("RENVATECDataScopeType")); 
            // At most one radio in a group box is checked. If none is, the element is still added
            // but left empty.
            if (this.rdbPublicScopeOnly.Checked) { 
                objChildNode.InnerText = RENVATECDataScopeTypes.OnlyPublicScope.ToString(); 
            } else if (this.rdbPrivateScopeOnly.Checked) { 
                objChildNode.InnerText = RENVATECDataScopeTypes.OnlyPrivateScope.ToString(); 
            } else if (this.rdbPublicAndPrivateScope.Checked) { 
                objChildNode.InnerText = RENVATECDataScopeTypes.BothPublicPrivateScope.ToString(); 
            } 
            //--Build the XmlNodes to include the list of selected plants. 
            if (!this.rdbPublicScopeOnly.Checked) {
                for (int i = 0; i <= this.clbFactories.Items.Count - 1; i++) {
                    if (this.clbFactories.GetItemChecked(i)) {
                        string strFactoryName = this.clbFactories.Items[i].ToString();
                        IObjectEnumerator objEnumerator = this.RENVATECLoginUser.AccessibleFactories.GetEnumerator();
                        while (objEnumerator.MoveNext()) {
                            if (objEnumerator.Value.Name == strFactoryName) {
                                objChildNode = objRootNode.AppendChild(objXmlDocument.CreateElement("PlantUID"));
                                objChildNode.InnerText = objEnumerator.Value.UID;
                                break;
                            } 
                        } 
                    } 
                } 
            } 
            //--Build the XmlNode to include the enum value for the RENVATECDataAccessType. 
            objChildNode = objRootNode.AppendChild(objXmlDocument.CreateElement("RENVATECDataAccessType")); 
            if (this.rdbPublicAccessOnly.Checked) { 
                objChildNode.InnerText = RENVATECDataAccessTypes.OnlyPublicAccess.ToString(); 
            } else if (this.rdbPrivateAccessOnly.Checked) { 
                objChildNode.InnerText = RENVATECDataAccessTypes.OnlyPrivateAccess.ToString(); 
            } else if (this.rdbPublicAndPrivateAccess.Checked) { 
                objChildNode.InnerText = RENVATECDataAccessTypes.BothPublicPrivateAccess.ToString(); 
            } 

            // The root element is returned, not the document. Each read builds a fresh document,
            // so earlier results are never changed by later edits. Children come in this order:
            // ProductName, ProductID, CreatedFromDate, RENVATECDataScopeType, PlantUID,
            // RENVATECDataAccessType.
            return objRootNode; 
        } 
    } 

    /// <summary> 
    /// Processes the event that is fired when the Cancel button is clicked. 
    /// </summary> 
    /// <param name="sender">Object. The object that initiated this event.</param> 
    /// <param name="e">EventArgs. Holds event argument information.</param> 
    private void cmdCancel_Click(object sender, System.EventArgs e) { 
        // Hide rather than Close keeps the form and its settings, so the caller can show it again.
        this.DialogResult = DialogResult.Cancel; 
        this.Hide(); 
    } 

    /// <summary> 
    /// Processes the event that is fired when the OK button is clicked. 
    /// </summary> 
    /// <param name="sender">Object. The object that initiated this event.</param> 
    /// <param name="e">EventArgs. Holds event argument information.</param> 
    private void cmdOK_Click(object sender, System.EventArgs e) { 
        this.DialogResult = DialogResult.OK; 
        this.Hide(); 
    } 

    /// <summary>
    /// Both radio groups default to public and private, and every plant starts checked. The flag is
    /// cleared last, so the checks made here do not reach UpdateSelectedFactories.
    /// </summary>
    private void ProductsFilterForm_Load(object sender, System.EventArgs e) { 
        if (this.mbFirstTimeLoading) { 
            this.Cursor = Cursors.WaitCursor; 
            this.rdbPublicScopeOnly.Checked = false;
            this.rdbPrivateScopeOnly.Checked = false; 
            this.rdbPublicAndPrivateScope.Checked = true; 
            this.rdbPublicAccessOnly.Checked = false; 
            this.rdbPrivateAccessOnly.Checked = false; 
            this.rdbPublicAndPrivateAccess.Checked = true;
            this.PopulateFactoryList(this.clbFactories, this.mobjSelectedFactories);
            this.ToggleCheckedList(this.clbFactories, true);
            this.mobjSelectedFactories = this.RENVATECLoginUser.AccessibleFactories;
            this.PopulateDayRangeList();
            this.Cursor = Cursors.Default; 
            this.mbFirstTimeLoading = false; 
        } 
    } 

    private void cmdSelectAll_Click(object sender, System.EventArgs e) { 
        this.ToggleCheckedList(this.clbFactories, true);
    } 

    private void cmdClearAll_Click(object sender, System.EventArgs e) { 
        this.ToggleCheckedList(this.clbFactories, false);
    } 

    /// <summary>
    /// Each SetItemChecked call raises ItemCheck, so after the first load every item goes through
    /// clbFactories_ItemCheck. An empty list is left as it is.
    /// </summary>
    private void ToggleCheckedList(CheckedListBox pobjList, bool pbChecked) { 
        if (pobjList.Items.Count > 0) { 
            for (int i = 0; i <= pobjList.Items.Count - 1; i++) {
                pobjList.SetItemChecked(i, pbChecked);
            } 
        } 
    } 

    /// <summary>
    /// ItemCheck is raised before the checked state changes, which is why the pending change is
    /// handed over in the event args.
    /// </summary>
    private void clbFactories_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e) { 
        if (!this.mbFirstTimeLoading) { 
            IObjectDictionary objPendingSelections = this.UpdateSelectedFactories(e, this.clbFactories);
        }
    }

    /// <summary>
    /// Only this radio is wired to this handler. Because all three scope radios share GroupBox1,
    /// moving to or from public-only always raises it. A switch between private-only and both does
    /// not raise it, and does not need to, since both of those options enable the list.
    /// </summary>
    private void rdbPublicScopeOnly_CheckedChanged(object sender, System.EventArgs e) { 
        //--Do not allow selecting plants when only public scope is selected. 
        this.clbFactories.Enabled = this.rdbPrivateScopeOnly.Checked || this.rdbPublicAndPrivateScope.Checked; 
    } 
    
    /// <summary>
    /// These labels must match the cases in cmbDayRange_SelectedIndexChanged exactly, or a
    /// selection will not change txtDays.
    /// </summary>
    private void PopulateDayRangeList() {
        this.cmbDayRange.Items.Clear();
        this.cmbDayRange.Items.Add("1 Week");
        this.cmbDayRange.Items.Add("2 Week");
        this.cmbDayRange.Items.Add("3 Week");
        this.cmbDayRange.Items.Add("4 Week");
        this.cmbDayRange.Items.Add("1 Month");
        this.cmbDayRange.Items.Add("2 Month");
        this.cmbDayRange.Items.Add("3 Month");
        this.cmbDayRange.Items.Add("4 Month");
        this.cmbDayRange.Items.Add("5 Month");
        this.cmbDayRange.Items.Add("6 Month");
        this.cmbDayRange.Items.Add("7 Month");
        this.cmbDayRange.Items.Add("8 Month");
        this.cmbDayRange.Items.Add("9 Month");
        this.cmbDayRange.Items.Add("10 Month");
        this.cmbDayRange.Items.Add("11 Month");
        this.cmbDayRange.Items.Add("1 Year");
    }

    /// <summary>
    /// Weeks are counted as 7 days, months as 30 days and a year as 365 days, so "3 Month" sets 90.
    /// Text that matches no case leaves txtDays as it was. The user can still edit the number by
    /// hand afterward, up to the control's maximum of 10000.
    /// </summary>
    private void cmbDayRange_SelectedIndexChanged(object sender, EventArgs e) {
        if (!string.IsNullOrEmpty(this.cmbDayRange.Text)) {
            switch (this.cmbDayRange.Text) {
                case "1 Week":
                    this.txtDays.Value = 7;
                    break;
                case "2 Week":
                    this.txtDays.Value = 14;
                    break;
                case "3 Week":
                    this.txtDays.Value = 21;
                    break;
                case "4 Week":
                    this.txtDays.Value = 28;
                    break;
                case "1 Month":
                    this.txtDays.Value = 30;
                    break;
                case "2 Month":
                    this.txtDays.Value = 60;
                    break;
                case "3 Month":
                    this.txtDays.Value = 90;
                    break;
                case "4 Month":
                    this.txtDays.Value = 120;
                    break;
                case "5 Month":
                    this.txtDays.Value = 150;
                    break;
                case "6 Month":
                    this.txtDays.Value = 180;
                    break;
                case "7 Month":
                    this.txtDays.Value = 210;
                    break;
                case "8 Month":
                    this.txtDays.Value = 240;
                    break;
                case "9 Month":
                    this.txtDays.Value = 270;
                    break;
                case "10 Month":
                    this.txtDays.Value = 300;
                    break;
                case "11 Month":
                    this.txtDays.Value = 330;
                    break;
                case "1 Year":
                    this.txtDays.Value = 365;
                    break;
            } 
        } 
    }

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void Dispose(bool disposing) {
        // The finally block makes sure base disposal runs even if disposing the components throws.
        try {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
        } finally {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The public-scope radio has the only CheckedChanged hookup. AcceptButton and CancelButton let
    /// Enter trigger Apply and Esc trigger Cancel, and cmdCancel also carries its own DialogResult
    /// of Cancel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent() {
        this.GroupBox1 = new System.Windows.Forms.GroupBox();
        this.rdbPublicAndPrivateScope = new System.Windows.Forms.RadioButton();
        this.rdbPrivateScopeOnly = new System.Windows.Forms.RadioButton();
        this.rdbPublicScopeOnly = new System.Windows.Forms.RadioButton();
        this.cmdSelectAll = new System.Windows.Forms.Button();
        this.cmdClearAll = new System.Windows.Forms.Button();
        this.clbFactories = new System.Windows.Forms.CheckedListBox();
        this.GroupBox2 = new System.Windows.Forms.GroupBox();
        this.rdbPublicAndPrivateAccess = new System.Windows.Forms.RadioButton();
        this.rdbPrivateAccessOnly = new System.Windows.Forms.RadioButton();
        this.rdbPublicAccessOnly = new System.Windows.Forms.RadioButton();
        this.GroupBox3 = new System.Windows.Forms.GroupBox();
        this.GroupBox4 = new System.Windows.Forms.GroupBox();
        this.txtDays = new System.Windows.Forms.NumericUpDown();
        this.Label5 = new System.Windows.Forms.Label();
        this.cmbDayRange = new System.Windows.Forms.ComboBox();
        this.Label4 = new System.Windows.Forms.Label();
        this.Label3 = new System.Windows.Forms.Label();
        this.txtName = new System.Windows.Forms.TextBox();
        this.txtProductID = new System.Windows.Forms.TextBox();
        this.Label2 = new System.Windows.Forms.Label();
        this.Label1 = new System.Windows.Forms.Label();
        this.cmdOK = new System.Windows.Forms.Button();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.GroupBox1.SuspendLayout();
        this.GroupBox2.SuspendLayout();
        this.GroupBox3.SuspendLayout();
        this.GroupBox4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtDays)).BeginInit();
        this.SuspendLayout();
        // 
        // GroupBox1
        // 
        this.GroupBox1.Controls.Add(this.rdbPublicAndPrivateScope);
        this.GroupBox1.Controls.Add(this.rdbPrivateScopeOnly);
        this.GroupBox1.Controls.Add(this.rdbPublicScopeOnly);
        this.GroupBox1.Controls.Add(this.cmdSelectAll);
        this.GroupBox1.Controls.Add(this.cmdClearAll);
        this.GroupBox1.Controls.Add(this.clbFactories);
        this.GroupBox1.Location = new System.Drawing.Point(6, 185);
        this.GroupBox1.Name = "GroupBox1";
        this.GroupBox1.Size = new System.Drawing.Size(509, 230);
        this.GroupBox1.TabIndex = 0;
        this.GroupBox1.TabStop = false;
        this.GroupBox1.Text = "Scope criteria";
        // 
        // rdbPublicAndPrivateScope
        // 
        this.rdbPublicAndPrivateScope.AutoSize = true;
        this.rdbPublicAndPrivateScope.Location = new System.Drawing.Point(15, 79);
        this.rdbPublicAndPrivateScope.Name = "rdbPublicAndPrivateScope";
        this.rdbPublicAndPrivateScope.Size = new System.Drawing.Size(147, 17);
        this.rdbPublicAndPrivateScope.TabIndex = 7;
        this.rdbPublicAndPrivateScope.TabStop = true;
        this.rdbPublicAndPrivateScope.Text = "Public and private scopes";
        this.rdbPublicAndPrivateScope.UseVisualStyleBackColor = true;
        // 
        // rdbPrivateScopeOnly
        // 
        this.rdbPrivateScopeOnly.AutoSize = true;
        this.rdbPrivateScopeOnly.Location = new System.Drawing.Point(15, 49);
        this.rdbPrivateScopeOnly.Name = "rdbPrivateScopeOnly";
        this.rdbPrivateScopeOnly.Size = new System.Drawing.Size(112, 17);
        this.rdbPrivateScopeOnly.TabIndex = 6;
        this.rdbPrivateScopeOnly.TabStop = true;
        this.rdbPrivateScopeOnly.Text = "Private scope only";
        this.rdbPrivateScopeOnly.UseVisualStyleBackColor = true;
        // 
        // rdbPublicScopeOnly
        // 
        this.rdbPublicScopeOnly.AutoSize = true;
        this.rdbPublicScopeOnly.Location = new System.Drawing.Point(15, 23);
        this.rdbPublicScopeOnly.Name = "rdbPublicScopeOnly";
        this.rdbPublicScopeOnly.Size = new System.Drawing.Size(108, 17);
        this.rdbPublicScopeOnly.TabIndex = 5;
        this.rdbPublicScopeOnly.TabStop = true;
        this.rdbPublicScopeOnly.Text = "Public scope only";
        this.rdbPublicScopeOnly.UseVisualStyleBackColor = true;
        this.rdbPublicScopeOnly.CheckedChanged += new System.EventHandler(this.rdbPublicScopeOnly_CheckedChanged);
        // 
        // cmdSelectAll
        // 
        this.cmdSelectAll.Location = new System.Drawing.Point(430, 170);
        this.cmdSelectAll.Name = "cmdSelectAll";
        this.cmdSelectAll.Size = new System.Drawing.Size(69, 28);
        this.cmdSelectAll.TabIndex = 4;
        this.cmdSelectAll.Text = "Select all";
        this.cmdSelectAll.UseVisualStyleBackColor = true;
        this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
        // 
        // cmdClearAll
        // 
        this.cmdClearAll.Location = new System.Drawing.Point(430, 139);
        this.cmdClearAll.Name = "cmdClearAll";
        this.cmdClearAll.Size = new System.Drawing.Size(69, 28);
        this.cmdClearAll.TabIndex = 3;
        this.cmdClearAll.Text = "Clear all";
        this.cmdClearAll.UseVisualStyleBackColor = true;
        this.cmdClearAll.Click += new System.EventHandler(this.cmdClearAll_Click);
        // 
        // clbFactories
        // 
        this.clbFactories.FormattingEnabled = true;
        this.clbFactories.Location = new System.Drawing.Point(37, 115);
        this.clbFactories.Name = "clbFactories";
        this.clbFactories.Size = new System.Drawing.Size(387, 109);
        this.clbFactories.TabIndex = 2;
        this.clbFactories.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbFactories_ItemCheck);
        // 
        // GroupBox2
        // 
        this.GroupBox2.Controls.Add(this.rdbPublicAndPrivateAccess);
        this.GroupBox2.Controls.Add(this.rdbPrivateAccessOnly);
        this.GroupBox2.Controls.Add(this.rdbPublicAccessOnly);
        this.GroupBox2.Location = new System.Drawing.Point(6, 421);
        this.GroupBox2.Name = "GroupBox2";
        this.GroupBox2.Size = new System.Drawing.Size(233, 113);
        this.GroupBox2.TabIndex = 1;
        this.GroupBox2.TabStop = false;
        this.GroupBox2.Text = "Access criteria";
        // 
        // rdbPublicAndPrivateAccess
        // 
        this.rdbPublicAndPrivateAccess.AutoSize = true;
        this.rdbPublicAndPrivateAccess.Location = new System.Drawing.Point(15, 86);
        this.rdbPublicAndPrivateAccess.Name = "rdbPublicAndPrivateAccess";
        this.rdbPublicAndPrivateAccess.Size = new System.Drawing.Size(147, 17);
        this.rdbPublicAndPrivateAccess.TabIndex = 2;
        this.rdbPublicAndPrivateAccess.TabStop = true;
        this.rdbPublicAndPrivateAccess.Text = "Public and private access";
        this.rdbPublicAndPrivateAccess.UseVisualStyleBackColor = true;
        // 
        // rdbPrivateAccessOnly
        // 
        this.rdbPrivateAccessOnly.AutoSize = true;
        this.rdbPrivateAccessOnly.Location = new System.Drawing.Point(15, 58);
        this.rdbPrivateAccessOnly.Name = "rdbPrivateAccessOnly";
        this.rdbPrivateAccessOnly.Size = new System.Drawing.Size(117, 17);
        this.rdbPrivateAccessOnly.TabIndex = 1;
        this.rdbPrivateAccessOnly.TabStop = true;
        this.rdbPrivateAccessOnly.Text = "Private access only";
        this.rdbPrivateAccessOnly.UseVisualStyleBackColor = true;
        // 
        // rdbPublicAccessOnly
        // 
        this.rdbPublicAccessOnly.AutoSize = true;
        this.rdbPublicAccessOnly.Location = new System.Drawing.Point(15, 28);
        this.rdbPublicAccessOnly.Name = "rdbPublicAccessOnly";
        this.rdbPublicAccessOnly.Size = new System.Drawing.Size(113, 17);
        this.rdbPublicAccessOnly.TabIndex = 0;
        this.rdbPublicAccessOnly.TabStop = true;
        this.rdbPublicAccessOnly.Text = "Public access only";
        this.rdbPublicAccessOnly.UseVisualStyleBackColor = true;
        // 
        // GroupBox3
        // 
        this.GroupBox3.Controls.Add(this.GroupBox4);
        this.GroupBox3.Controls.Add(this.Label3);
        this.GroupBox3.Controls.Add(this.txtName);
        this.GroupBox3.Controls.Add(this.txtProductID);
        this.GroupBox3.Controls.Add(this.Label2);
        this.GroupBox3.Controls.Add(this.Label1);
        this.GroupBox3.Location = new System.Drawing.Point(5, 5);
        this.GroupBox3.Name = "GroupBox3";
        this.GroupBox3.Size = new System.Drawing.Size(510, 174);
        this.GroupBox3.TabIndex = 2;
        this.GroupBox3.TabStop = false;
        this.GroupBox3.Text = "Product criteria";
        // 
        // GroupBox4
        // 
        this.GroupBox4.Controls.Add(this.txtDays);
        this.GroupBox4.Controls.Add(this.Label5);
        this.GroupBox4.Controls.Add(this.cmbDayRange);
        this.GroupBox4.Controls.Add(this.Label4);
        this.GroupBox4.Location = new System.Drawing.Point(15, 88);
        this.GroupBox4.Name = "GroupBox4";
        this.GroupBox4.Size = new System.Drawing.Size(478, 72);
        this.GroupBox4.TabIndex = 9;
        this.GroupBox4.TabStop = false;
        this.GroupBox4.Text = "Creation date in range";
        // 
        // txtDays
        // 
        this.txtDays.Location = new System.Drawing.Point(77, 30);
        this.txtDays.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        this.txtDays.Name = "txtDays";
        this.txtDays.Size = new System.Drawing.Size(93, 20);
        this.txtDays.TabIndex = 13;
        // 
        // Label5
        // 
        this.Label5.AutoSize = true;
        this.Label5.Location = new System.Drawing.Point(254, 16);
        this.Label5.Name = "Label5";
        this.Label5.Size = new System.Drawing.Size(99, 13);
        this.Label5.TabIndex = 12;
        this.Label5.Text = "Select a day range:";
        // 
        // cmbDayRange
        // 
        this.cmbDayRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbDayRange.FormattingEnabled = true;
        this.cmbDayRange.Location = new System.Drawing.Point(255, 37);
        this.cmbDayRange.Name = "cmbDayRange";
        this.cmbDayRange.Size = new System.Drawing.Size(155, 21);
        this.cmbDayRange.TabIndex = 11;
        this.cmbDayRange.SelectedIndexChanged += new System.EventHandler(this.cmbDayRange_SelectedIndexChanged);
        // 
        // Label4
        // 
        this.Label4.AutoSize = true;
        this.Label4.Location = new System.Drawing.Point(18, 32);
        this.Label4.Name = "Label4";
        this.Label4.Size = new System.Drawing.Size(44, 13);
        this.Label4.TabIndex = 6;
        this.Label4.Text = "In days:";
        // 
        // Label3
        // 
        this.Label3.AutoSize = true;
        this.Label3.Location = new System.Drawing.Point(347, 33);
        this.Label3.Name = "Label3";
        this.Label3.Size = new System.Drawing.Size(113, 13);
        this.Label3.TabIndex = 4;
        this.Label3.Text = "(Wildcards \"*\", or \"%\")";
        // 
        // txtName
        // 
        this.txtName.Location = new System.Drawing.Point(95, 47);
        this.txtName.Name = "txtName";
        this.txtName.Size = new System.Drawing.Size(236, 20);
        this.txtName.TabIndex = 3;
        // 
        // txtProductID
        // 
        this.txtProductID.Location = new System.Drawing.Point(95, 17);
        this.txtProductID.Name = "txtProductID";
        this.txtProductID.Size = new System.Drawing.Size(236, 20);
        this.txtProductID.TabIndex = 2;
        // 
        // Label2
        // 
        this.Label2.AutoSize = true;
        this.Label2.Location = new System.Drawing.Point(39, 47);
        this.Label2.Name = "Label2";
        this.Label2.Size = new System.Drawing.Size(38, 13);
        this.Label2.TabIndex = 1;
        this.Label2.Text = "Name:";
        // 
        // Label1
        // 
        this.Label1.AutoSize = true;
        this.Label1.Location = new System.Drawing.Point(16, 21);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(61, 13);
        this.Label1.TabIndex = 0;
        this.Label1.Text = "Product ID:";
        // 
        // cmdOK
        // 
        this.cmdOK.Location = new System.Drawing.Point(349, 502);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(79, 31);
        this.cmdOK.TabIndex = 5;
        this.cmdOK.Text = "Apply";
        this.cmdOK.UseVisualStyleBackColor = true;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(434, 502);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(79, 31);
        this.cmdCancel.TabIndex = 6;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // ProductsFilterForm
        // 
        this.AcceptButton = this.cmdOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(521, 537);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.GroupBox3);
        this.Controls.Add(this.GroupBox2);
        this.Controls.Add(this.GroupBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProductsFilterForm";
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Filter";
        this.GroupBox1.ResumeLayout(false);
        this.GroupBox1.PerformLayout();
        this.GroupBox2.ResumeLayout(false);
        this.GroupBox2.PerformLayout();
        this.GroupBox3.ResumeLayout(false);
        this.GroupBox3.PerformLayout();
        this.GroupBox4.ResumeLayout(false);
        this.GroupBox4.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtDays)).EndInit();
        this.ResumeLayout(false);
    }
}
