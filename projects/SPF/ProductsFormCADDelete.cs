/// <summary>
/// Dialog that deletes either the part behind the selected tree node or a chosen set of its
/// superseded revisions, optionally with inspection plans and measurement routines. When the form
/// is shown, a background worker collects the superseded revisions of the part master into a list
/// of rows off the UI thread. When that finishes, the rows are marshalled onto the ListView through
/// Invoke, and a completion flag decides whether Delete may be enabled while the revisions option
/// is active. Clicking Delete reads the node's XML ID or the checked rows' tagged objects and
/// passes them to DeleteSelectedPart or DeleteSelectedRevisions. On success it closes with OK; on
/// failure it shows an exception dialog.
/// </summary>
public class ProductsFormCADDelete : CADInterfaceBase
{
    private System.ComponentModel.BackgroundWorker withEventsField_mobjBackgroundWorker;
    /// <summary>
    /// Assigning through this property unhooks both handlers from the previous worker and hooks
    /// them to the new one, so replacing the worker never leaves duplicate subscriptions; assigning
    /// null only unhooks.
    /// </summary>
    private System.ComponentModel.BackgroundWorker mobjBackgroundWorker
    {
        get
        {
            return this.withEventsField_mobjBackgroundWorker;
        }
        set
        {
            if (this.withEventsField_mobjBackgroundWorker != null)
            {
                this.withEventsField_mobjBackgroundWorker.RunWorkerCompleted -= this.mobjBackgroundWorker_RunWorkerCompleted;
                this.withEventsField_mobjBackgroundWorker.DoWork -= this.mobjBackgroundWorker_DoWork;
            }
            this.withEventsField_mobjBackgroundWorker = value;
            if (this.withEventsField_mobjBackgroundWorker != null)
            {
                this.withEventsField_mobjBackgroundWorker.RunWorkerCompleted += this.mobjBackgroundWorker_RunWorkerCompleted;
                this.withEventsField_mobjBackgroundWorker.DoWork += this.mobjBackgroundWorker_DoWork;
            }
        }
    }

    /// <summary>
    /// Set only by the two-argument constructor and stays null otherwise; its Tag is cast to
    /// XmlNode on Delete and passed to GetPartMaster when listing revisions.
    /// </summary>
    private System.Windows.Forms.TreeNode mobjSelectedTreeNode = null;
    private PopulateListViewDelegate mobjPopulateListViewDelegate;
    /// <summary>
    /// Filled on the worker thread and read on the UI thread only after the worker completes, so
    /// the two threads never touch it at the same time.
    /// </summary>
    private System.Collections.Generic.List<System.Windows.Forms.ListViewItem> mobjListViewItems;
    /// <summary>
    /// Becomes true only after the rows are in the ListView; Delete stays disabled under the
    /// revisions option until then.
    /// </summary>
    private bool mbRunWorkerCompleted = false;

    private System.ComponentModel.IContainer components;
    internal System.Windows.Forms.GroupBox GroupBox1;
    internal System.Windows.Forms.GroupBox GroupBox3;
    internal System.Windows.Forms.GroupBox GroupBox2;
    internal System.Windows.Forms.RadioButton rdbDeleteSupersededRevisions;
    internal System.Windows.Forms.RadioButton rdbDeletePart;
    internal System.Windows.Forms.CheckBox ckbDeleteRoutines;
    internal System.Windows.Forms.CheckBox ckbDeletePlans;
    private System.Windows.Forms.Button cmdDelete;
    private System.Windows.Forms.Button cmdCancel;
    internal System.Windows.Forms.ListView lsvOtherRevisions;
    internal System.Windows.Forms.ColumnHeader ColumnHeader1;
    internal System.Windows.Forms.ColumnHeader ColumnHeader2;
    internal System.Windows.Forms.ColumnHeader ColumnHeader3;
    internal System.Windows.Forms.ColumnHeader ColumnHeader4;
    internal System.Windows.Forms.ColumnHeader ColumnHeader5;

    public ProductsFormCADDelete()
    {
        this.Shown += this.CADDelete_Shown;
        this.Load += this.CADDelete_Load;

        this.InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
    }

    public ProductsFormCADDelete(RENVATECLoginUser pobjLoginUser, System.Windows.Forms.TreeNode pobjSelectedTreeNode)
        : base(pobjLoginUser)
    {
        this.Shown += this.CADDelete_Shown;
        this.Load += this.CADDelete_Load;

        this.InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);

        mobjSelectedTreeNode = pobjSelectedTreeNode;
    }

    // Call when the form loads
    private void CADDelete_Load(object sender, System.EventArgs e)
    {
        // Checking rdbDeletePart raises its CheckedChanged handler, which keeps the revisions list
        // disabled; the next line repeats that state.
        this.rdbDeletePart.Checked = true;
        this.ckbDeletePlans.Checked = true;
        this.ckbDeleteRoutines.Checked = true;
        this.lsvOtherRevisions.Enabled = false;
    }

    /// <summary>
    /// The revisions list can be ticked only while the superseded-revisions option is chosen,
    /// because only that path reads its checked items.
    /// </summary>
    private void rdbDeletePart_CheckedChanged(object sender, System.EventArgs e)
    {
        if (this.rdbDeletePart.Checked)
        {
            this.lsvOtherRevisions.Enabled = false;
        }
        else
        {
            this.lsvOtherRevisions.Enabled = true;
        }
    }

    private void cmdDelete_Click(object sender, System.EventArgs e)
    {
        // Disabled first so a second click cannot start another delete while this one is running.
        this.cmdDelete.Enabled = false;
        try
        {
            // The Tag must be an XmlNode or null; any other type throws InvalidCastException,
            // which the catch below reports.
            System.Xml.XmlNode xmlNode = (System.Xml.XmlNode)mobjSelectedTreeNode.Tag;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            if (xmlNode != null)
            {
                if (this.rdbDeletePart.Checked)
                {
                    string sObjectID = xmlNode.Attributes.GetNamedItem("ID").InnerText;

                    DeleteSelectedPart(sObjectID, this.ckbDeletePlans.Checked, this.ckbDeleteRoutines.Checked);
                }
                else
                {
                    // get a list of the revisions to delete
                    SPF.Client.Administration.SPFSession objSession = SPFSession;
                    // Collects the revision objects stored in each checked row's Tag by
                    // PopulateRevisionsListView; with nothing checked, an empty dictionary is
                    // passed on.
                    SPF.Client.Schema.Collection.IObjectDictionary objdictRevisions = new SPF.Client.Schema.Collection.ObjectDictionary(ref objSession);
                    System.Collections.IEnumerator enuLVI = this.lsvOtherRevisions.CheckedItems.GetEnumerator();

                    while (enuLVI.MoveNext())
                    {
                        System.Windows.Forms.ListViewItem lvi = (System.Windows.Forms.ListViewItem)enuLVI.Current;
                        objdictRevisions.Add((SPF.Client.Schema.Interface.IObject)lvi.Tag);
                    }

                    DeleteSelectedRevisions(objdictRevisions, this.ckbDeletePlans.Checked, this.ckbDeleteRoutines.Checked);
                }
            }

            // Reached only when no exception was thrown.
            this.Cursor = System.Windows.Forms.Cursors.Default;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        catch (System.Exception exc)
        {
            // Records Cancel as the result and shows the exception instead of closing with OK.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            ExceptionDialog.ShowException(exc, new SPF.Client.SPFWindowsClient());
        }
    }

    private void cmdCancel_Click(object sender, System.EventArgs e)
    {
        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        // CancelAsync only raises a request flag; the completion handler's disposed check is what
        // keeps a late completion from touching the closed form.
        if (this.mobjBackgroundWorker != null)
        {
            this.mobjBackgroundWorker.CancelAsync();
        }

        this.Close();
    }

    /// <summary>
    /// Runs on the worker thread, so it only builds ListViewItems and never touches controls. It
    /// follows the part master's SPFDocumentRevisions relationships and keeps revisions whose state
    /// is "Superseded" or "e1SUPERSEDED".
    /// </summary>
    private void PopulateRevisionsListView()
    {
        this.mobjListViewItems = new System.Collections.Generic.List<System.Windows.Forms.ListViewItem>();

        SPF.Client.Schema.Interface.IObject objItemMaster = GetPartMaster(mobjSelectedTreeNode);

        SPF.Client.Schema.Collection.IObjectDictionary objRevisions = ((SPF.Client.Schema.Model.InterfaceBase)objItemMaster).IObject.GetEnd1Relationships().GetRels("SPFDocumentRevisions", SPF.Client.Schema.Collection.ExpandRelationSource.e2RelatedObject).GetEnd2s();

        SPF.Client.Schema.Collection.IObjectEnumerator enumRevisions = objRevisions.GetEnumerator();

        while (enumRevisions.MoveNext())
        {
            SPF.Client.Schema.Interface.ISPFDocumentRevision objRevisionBase = (SPF.Client.Schema.Interface.ISPFDocumentRevision)enumRevisions.Value.Interfaces["ISPFDocumentRevision"];

            if (objRevisionBase.SPFRevState == "Superseded" || objRevisionBase.SPFRevState == "e1SUPERSEDED")
            {
                SPFComplexDocument objDoc = new SPFComplexDocument(enumRevisions.Value);

                SPF.Client.Schema.Collection.IObjectDictionary objFiles = objDoc.GetFiles(SPF.Client.Schema.Collection.ExpandRelationSource.e2RelatedObject);

                string strFileName = string.Empty;
                SPF.Client.Schema.Collection.IObjectEnumerator enumFiles = objFiles.GetEnumerator();
                while (enumFiles.MoveNext())
                {
                    // Only IMMSCADFile files count, and the last match wins: files A (CAD), B (not
                    // CAD), C (CAD) give C's name, and no match leaves the column empty.
                    if (enumFiles.Value.Interfaces.Contains("IMMSCADFile"))
                    {
                        strFileName = ((SPF.Client.Schema.Interface.ISPFFile)enumFiles.Value.Interfaces["ISPFFile"]).SPFLocalFileName;
                    }
                }

                // add each row to the list view

                System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(new string[]
                {
                    objDoc.ProductRevision,
                    strFileName,
                    objRevisionBase.SPFRevState,
                    enumRevisions.Value.CreationDate.ToDateTimeDisplayString(),
                    enumRevisions.Value.CreationUser
                });

                // cmdDelete_Click reads this object back from the Tag when building the revisions
                // to delete.
                lvi.Tag = enumRevisions.Value;

                this.mobjListViewItems.Add(lvi);
            }
        }
    }

    private void rdbDeleteSupersededRevisions_CheckedChanged(object sender, System.EventArgs e)
    {
        if (this.rdbDeleteSupersededRevisions.Checked)
        {
            // Unchecking this option re-enables Delete. Checking it enables Delete only if
            // the listing has finished.
            this.cmdDelete.Enabled = this.mbRunWorkerCompleted;
        }
        else
        {
            this.cmdDelete.Enabled = true;
        }
    }

    private void CADDelete_Shown(object sender, System.EventArgs e)
    {
        // Invoked from RunWorkerCompleted so the ListView is filled on the UI thread.
        mobjPopulateListViewDelegate = new PopulateListViewDelegate(GUIRevisionsEventHandler);

        // Assigning through the property wires DoWork and RunWorkerCompleted before RunWorkerAsync
        // starts the worker.
        mobjBackgroundWorker = new System.ComponentModel.BackgroundWorker();
        mobjBackgroundWorker.WorkerSupportsCancellation = true;
        mobjBackgroundWorker.WorkerReportsProgress = true;

        if (!mobjBackgroundWorker.IsBusy)
        {
            mobjBackgroundWorker.RunWorkerAsync();
        }
    }

    private void mobjBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
        // The user may close the dialog before listing ends; invoking on a disposed form would
        // throw.
        if (this.IsDisposed || this.Disposing)
        {
            return;
        }

        // Invoke runs GUIRevisionsEventHandler synchronously on the UI thread, so the rows are
        // present before the flag below is set.
        this.Invoke(mobjPopulateListViewDelegate);

        this.mbRunWorkerCompleted = true;

        // Covers the case where the user chose the revisions option before listing finished and
        // Delete was left disabled.
        if (this.rdbDeleteSupersededRevisions.Checked)
        {
            this.cmdDelete.Enabled = true;
        }
    }

    private void mobjBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        PopulateRevisionsListView();
    }

    public delegate void PopulateListViewDelegate();

    /// <summary>
    /// Adds the collected rows to the ListView. With zero superseded revisions, the revisions
    /// option is disabled, leaving deletion of the part as the only choice.
    /// </summary>
    private void GUIRevisionsEventHandler()
    {
        foreach (System.Windows.Forms.ListViewItem lvi in this.mobjListViewItems)
        {
            this.lsvOtherRevisions.Items.Add(lvi);
        }

        if (this.mobjListViewItems.Count == 0) this.rdbDeleteSupersededRevisions.Enabled = false;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        try
        {
            // Components are released only on an explicit dispose; base disposal runs in every
            // case through the finally block.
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
    /// Builds the layout. The column order Revision, CAD file, Revision state, Creation date and
    /// Created by matches the order of strings in each row built by PopulateRevisionsListView.
    /// Cancel is also the form's CancelButton, so Esc runs cmdCancel_Click.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        this.GroupBox1 = new System.Windows.Forms.GroupBox();
        this.cmdDelete = new System.Windows.Forms.Button();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.GroupBox3 = new System.Windows.Forms.GroupBox();
        this.ckbDeleteRoutines = new System.Windows.Forms.CheckBox();
        this.ckbDeletePlans = new System.Windows.Forms.CheckBox();
        this.GroupBox2 = new System.Windows.Forms.GroupBox();
        this.lsvOtherRevisions = new System.Windows.Forms.ListView();
        this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader5 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.rdbDeleteSupersededRevisions = new System.Windows.Forms.RadioButton();
        this.rdbDeletePart = new System.Windows.Forms.RadioButton();
        this.GroupBox1.SuspendLayout();
        this.GroupBox3.SuspendLayout();
        this.GroupBox2.SuspendLayout();
        this.SuspendLayout();
        //
        // GroupBox1
        //
        this.GroupBox1.Controls.Add(this.cmdDelete);
        this.GroupBox1.Controls.Add(this.cmdCancel);
        this.GroupBox1.Controls.Add(this.GroupBox3);
        this.GroupBox1.Controls.Add(this.GroupBox2);
        this.GroupBox1.Location = new System.Drawing.Point(3, 1);
        this.GroupBox1.Name = "GroupBox1";
        this.GroupBox1.Size = new System.Drawing.Size(651, 341);
        this.GroupBox1.TabIndex = 0;
        this.GroupBox1.TabStop = false;
        //
        // cmdDelete
        //
        this.cmdDelete.Location = new System.Drawing.Point(475, 302);
        this.cmdDelete.Name = "cmdDelete";
        this.cmdDelete.Size = new System.Drawing.Size(82, 32);
        this.cmdDelete.TabIndex = 3;
        this.cmdDelete.Text = "Delete";
        this.cmdDelete.UseVisualStyleBackColor = true;
        this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
        //
        // cmdCancel
        //
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(563, 302);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(82, 32);
        this.cmdCancel.TabIndex = 2;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        //
        // GroupBox3
        //
        this.GroupBox3.Controls.Add(this.ckbDeleteRoutines);
        this.GroupBox3.Controls.Add(this.ckbDeletePlans);
        this.GroupBox3.Location = new System.Drawing.Point(7, 240);
        this.GroupBox3.Name = "GroupBox3";
        this.GroupBox3.Size = new System.Drawing.Size(253, 95);
        this.GroupBox3.TabIndex = 1;
        this.GroupBox3.TabStop = false;
        this.GroupBox3.Text = "Associated Data";
        //
        // ckbDeleteRoutines
        //
        this.ckbDeleteRoutines.AutoSize = true;
        this.ckbDeleteRoutines.Location = new System.Drawing.Point(24, 65);
        this.ckbDeleteRoutines.Name = "ckbDeleteRoutines";
        this.ckbDeleteRoutines.Size = new System.Drawing.Size(169, 17);
        this.ckbDeleteRoutines.TabIndex = 1;
        this.ckbDeleteRoutines.Text = "Delete Measurement Routines";
        this.ckbDeleteRoutines.UseVisualStyleBackColor = true;
        //
        // ckbDeletePlans
        //
        this.ckbDeletePlans.AutoSize = true;
        this.ckbDeletePlans.Location = new System.Drawing.Point(24, 31);
        this.ckbDeletePlans.Name = "ckbDeletePlans";
        this.ckbDeletePlans.Size = new System.Drawing.Size(138, 17);
        this.ckbDeletePlans.TabIndex = 0;
        this.ckbDeletePlans.Text = "Delete Inspection Plans";
        this.ckbDeletePlans.UseVisualStyleBackColor = true;
        //
        // GroupBox2
        //
        this.GroupBox2.Controls.Add(this.lsvOtherRevisions);
        this.GroupBox2.Controls.Add(this.rdbDeleteSupersededRevisions);
        this.GroupBox2.Controls.Add(this.rdbDeletePart);
        this.GroupBox2.Location = new System.Drawing.Point(7, 13);
        this.GroupBox2.Name = "GroupBox2";
        this.GroupBox2.Size = new System.Drawing.Size(638, 220);
        this.GroupBox2.TabIndex = 0;
        this.GroupBox2.TabStop = false;
        this.GroupBox2.Text = "Data to Delete";
        //
        // lsvOtherRevisions
        //
        this.lsvOtherRevisions.CheckBoxes = true;
        this.lsvOtherRevisions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnHeader1, this.ColumnHeader4, this.ColumnHeader5, this.ColumnHeader2, this.ColumnHeader3 });
        this.lsvOtherRevisions.FullRowSelect = true;
        this.lsvOtherRevisions.Location = new System.Drawing.Point(24, 86);
        this.lsvOtherRevisions.MultiSelect = false;
        this.lsvOtherRevisions.Name = "lsvOtherRevisions";
        this.lsvOtherRevisions.Size = new System.Drawing.Size(608, 128);
        this.lsvOtherRevisions.TabIndex = 2;
        this.lsvOtherRevisions.UseCompatibleStateImageBehavior = false;
        this.lsvOtherRevisions.View = System.Windows.Forms.View.Details;
        //
        // ColumnHeader1
        //
        this.ColumnHeader1.Text = "Revision";
        this.ColumnHeader1.Width = 80;
        //
        // ColumnHeader4
        //
        this.ColumnHeader4.Text = "CAD file";
        this.ColumnHeader4.Width = 180;
        //
        // ColumnHeader5
        //
        this.ColumnHeader5.Text = "Revision state";
        this.ColumnHeader5.Width = 80;
        //
        // ColumnHeader2
        //
        this.ColumnHeader2.Text = "Creation date";
        this.ColumnHeader2.Width = 130;
        //
        // ColumnHeader3
        //
        this.ColumnHeader3.Text = "Created by";
        this.ColumnHeader3.Width = 140;
        //
        // rdbDeleteSupersededRevisions
        //
        this.rdbDeleteSupersededRevisions.AutoSize = true;
        this.rdbDeleteSupersededRevisions.Location = new System.Drawing.Point(24, 59);
        this.rdbDeleteSupersededRevisions.Name = "rdbDeleteSupersededRevisions";
        this.rdbDeleteSupersededRevisions.Size = new System.Drawing.Size(158, 17);
        this.rdbDeleteSupersededRevisions.TabIndex = 1;
        this.rdbDeleteSupersededRevisions.Text = "Delete superseded revisions";
        this.rdbDeleteSupersededRevisions.UseVisualStyleBackColor = true;
        this.rdbDeleteSupersededRevisions.CheckedChanged += new System.EventHandler(this.rdbDeleteSupersededRevisions_CheckedChanged);
        //
        // rdbDeletePart
        //
        this.rdbDeletePart.AutoSize = true;
        this.rdbDeletePart.Location = new System.Drawing.Point(24, 28);
        this.rdbDeletePart.Name = "rdbDeletePart";
        this.rdbDeletePart.Size = new System.Drawing.Size(249, 17);
        this.rdbDeletePart.TabIndex = 0;
        this.rdbDeletePart.Text = "Delete selected part (includes sub-components)";
        this.rdbDeletePart.UseVisualStyleBackColor = true;
        this.rdbDeletePart.CheckedChanged += new System.EventHandler(this.rdbDeletePart_CheckedChanged);
        //
        // ProductsFormCADDelete
        //
        this.AcceptButton = this.cmdDelete;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(656, 345);
        this.Controls.Add(this.GroupBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProductsFormCADDelete";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Delete";
        this.GroupBox1.ResumeLayout(false);
        this.GroupBox3.ResumeLayout(false);
        this.GroupBox3.PerformLayout();
        this.GroupBox2.ResumeLayout(false);
        this.GroupBox2.PerformLayout();
        this.ResumeLayout(false);
    }
}
