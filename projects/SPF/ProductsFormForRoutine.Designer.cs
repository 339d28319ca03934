using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Schema;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;
using System.Diagnostics;
using SPF.Client.Schema.Control;

public partial class ProductsFormForRoutine : ProductDetailsBase
{
    #region" Windows Form Designer generated code "

    //Form overrides dispose to clean up the component list.
    [DebuggerNonUserCode()]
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

    //Required by the Windows Form Designer
    private IContainer components;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    internal GroupBox GroupBox1;
    private TreeView TreeView1;
    private ComboBox cmbProducts;
    internal GroupBox GroupBox3;
    internal GroupBox GroupBox6;
    private Button cmdRoutineDelete;
    private Button cmdRoutineEdit;
    private Button cmdRoutineCreate;
	internal GroupBox GroupBox2;
	private ListView listViewCADFiles;
	internal ColumnHeader ColumnHeader1;
	internal ColumnHeader ColumnHeader2;
	internal ColumnHeader ColumnHeader3;
	private ListView listViewRoutines;
	internal ColumnHeader lvRoutineRevision;
	internal ColumnHeader lvRoutineName;
	internal ColumnHeader lvRoutineCreation;
	internal ColumnHeader lvRoutineFileName;
	internal ColumnHeader lvRoutineVersion;
	internal ColumnHeader lvRoutineCreationUser;
	internal ColumnHeader ColumnHeader4;
	private Button cmdExecute;
	private Button cmdClose;
	private Button cmdPartDelete;
	private Button cmdPartEdit;
	private Button cmdPartInsert;
	private Button cmdPartCreate;
	internal DataGridView grdViewPartDetails;
	private Button cmdPartRevise;
	private Button cmdFilters;
	private Button cmdCreateRoutineFrom;
	private ColumnHeader headerCADName;

    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.cmdFilters = new System.Windows.Forms.Button();
			this.cmdPartRevise = new System.Windows.Forms.Button();
			this.cmdPartDelete = new System.Windows.Forms.Button();
			this.cmdPartEdit = new System.Windows.Forms.Button();
			this.cmdPartInsert = new System.Windows.Forms.Button();
			this.cmdPartCreate = new System.Windows.Forms.Button();
			this.TreeView1 = new System.Windows.Forms.TreeView();
			this.cmbProducts = new System.Windows.Forms.ComboBox();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.grdViewPartDetails = new System.Windows.Forms.DataGridView();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.listViewCADFiles = new System.Windows.Forms.ListView();
			this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.headerCADName = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.GroupBox6 = new System.Windows.Forms.GroupBox();
			this.cmdCreateRoutineFrom = new System.Windows.Forms.Button();
			this.cmdExecute = new System.Windows.Forms.Button();
			this.listViewRoutines = new System.Windows.Forms.ListView();
			this.lvRoutineRevision = new System.Windows.Forms.ColumnHeader();
			this.lvRoutineName = new System.Windows.Forms.ColumnHeader();
			this.lvRoutineVersion = new System.Windows.Forms.ColumnHeader();
			this.lvRoutineFileName = new System.Windows.Forms.ColumnHeader();
			this.lvRoutineCreation = new System.Windows.Forms.ColumnHeader();
			this.lvRoutineCreationUser = new System.Windows.Forms.ColumnHeader();
			this.cmdRoutineDelete = new System.Windows.Forms.Button();
			this.cmdRoutineEdit = new System.Windows.Forms.Button();
			this.cmdRoutineCreate = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.GroupBox1.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdViewPartDetails)).BeginInit();
			this.GroupBox2.SuspendLayout();
			this.GroupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.cmdFilters);
			this.GroupBox1.Controls.Add(this.cmdPartRevise);
			this.GroupBox1.Controls.Add(this.cmdPartDelete);
			this.GroupBox1.Controls.Add(this.cmdPartEdit);
			this.GroupBox1.Controls.Add(this.cmdPartInsert);
			this.GroupBox1.Controls.Add(this.cmdPartCreate);
			this.GroupBox1.Controls.Add(this.TreeView1);
			this.GroupBox1.Controls.Add(this.cmbProducts);
			this.GroupBox1.Location = new System.Drawing.Point(6, 1);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(465, 548);
			this.GroupBox1.TabIndex = 0;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Products and Assembly Tree";
			// 
			// cmdFilters
			// 
			this.cmdFilters.Location = new System.Drawing.Point(392, 13);
			this.cmdFilters.Name = "cmdFilters";
			this.cmdFilters.Size = new System.Drawing.Size(67, 26);
			this.cmdFilters.TabIndex = 8;
			this.cmdFilters.Text = "Filters...";
			this.cmdFilters.UseVisualStyleBackColor = true;
			this.cmdFilters.Click += new System.EventHandler(this.cmdFilters_Click);
			// 
			// cmdPartRevise
			// 
			this.cmdPartRevise.Location = new System.Drawing.Point(247, 516);
			this.cmdPartRevise.Name = "cmdPartRevise";
			this.cmdPartRevise.Size = new System.Drawing.Size(68, 26);
			this.cmdPartRevise.TabIndex = 7;
			this.cmdPartRevise.Text = "Revise";
			this.cmdPartRevise.UseVisualStyleBackColor = true;
			this.cmdPartRevise.Click += new System.EventHandler(this.cmdPartRevise_Click);
			// 
			// cmdPartDelete
			// 
			this.cmdPartDelete.Location = new System.Drawing.Point(392, 516);
			this.cmdPartDelete.Name = "cmdPartDelete";
			this.cmdPartDelete.Size = new System.Drawing.Size(67, 26);
			this.cmdPartDelete.TabIndex = 6;
			this.cmdPartDelete.Text = "Delete";
			this.cmdPartDelete.UseVisualStyleBackColor = true;
			this.cmdPartDelete.Click += new System.EventHandler(this.cmdPartDelete_Click);
			// 
			// cmdPartEdit
			// 
			this.cmdPartEdit.Location = new System.Drawing.Point(321, 516);
			this.cmdPartEdit.Name = "cmdPartEdit";
			this.cmdPartEdit.Size = new System.Drawing.Size(67, 26);
			this.cmdPartEdit.TabIndex = 5;
			this.cmdPartEdit.Text = "Edit";
			this.cmdPartEdit.UseVisualStyleBackColor = true;
			this.cmdPartEdit.Click += new System.EventHandler(this.cmdPartEdit_Click);
			// 
			// cmdPartInsert
			// 
			this.cmdPartInsert.Location = new System.Drawing.Point(173, 516);
			this.cmdPartInsert.Name = "cmdPartInsert";
			this.cmdPartInsert.Size = new System.Drawing.Size(68, 26);
			this.cmdPartInsert.TabIndex = 4;
			this.cmdPartInsert.Text = "Insert";
			this.cmdPartInsert.UseVisualStyleBackColor = true;
			this.cmdPartInsert.Click += new System.EventHandler(this.cmdPartInsert_Click);
			// 
			// cmdPartCreate
			// 
			this.cmdPartCreate.Location = new System.Drawing.Point(100, 516);
			this.cmdPartCreate.Name = "cmdPartCreate";
			this.cmdPartCreate.Size = new System.Drawing.Size(68, 26);
			this.cmdPartCreate.TabIndex = 3;
			this.cmdPartCreate.Text = "Create";
			this.cmdPartCreate.UseVisualStyleBackColor = true;
			this.cmdPartCreate.Click += new System.EventHandler(this.cmdPartCreate_Click);
			// 
			// TreeView1
			// 
			this.TreeView1.HideSelection = false;
			this.TreeView1.Location = new System.Drawing.Point(6, 44);
			this.TreeView1.Name = "TreeView1";
			this.TreeView1.Size = new System.Drawing.Size(453, 466);
			this.TreeView1.TabIndex = 1;
			this.TreeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView1_AfterSelect);
			// 
			// cmbProducts
			// 
			this.cmbProducts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProducts.FormattingEnabled = true;
			this.cmbProducts.Location = new System.Drawing.Point(6, 16);
			this.cmbProducts.Name = "cmbProducts";
			this.cmbProducts.Size = new System.Drawing.Size(381, 21);
			this.cmbProducts.TabIndex = 0;
			this.cmbProducts.SelectedIndexChanged += new System.EventHandler(this.cmbProducts_SelectedIndexChanged);
			// 
			// GroupBox3
			// 
			this.GroupBox3.Controls.Add(this.grdViewPartDetails);
			this.GroupBox3.Controls.Add(this.GroupBox2);
			this.GroupBox3.Controls.Add(this.GroupBox6);
			this.GroupBox3.Location = new System.Drawing.Point(476, 1);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.Size = new System.Drawing.Size(745, 510);
			this.GroupBox3.TabIndex = 2;
			this.GroupBox3.TabStop = false;
			this.GroupBox3.Text = "Component Information";
			// 
			// grdViewPartDetails
			// 
			this.grdViewPartDetails.AllowUserToAddRows = false;
			this.grdViewPartDetails.AllowUserToDeleteRows = false;
			this.grdViewPartDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.grdViewPartDetails.BackgroundColor = System.Drawing.SystemColors.Window;
			this.grdViewPartDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdViewPartDetails.Location = new System.Drawing.Point(6, 20);
			this.grdViewPartDetails.Name = "grdViewPartDetails";
			this.grdViewPartDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdViewPartDetails.Size = new System.Drawing.Size(735, 130);
			this.grdViewPartDetails.TabIndex = 4;
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.listViewCADFiles);
			this.GroupBox2.Location = new System.Drawing.Point(6, 156);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(735, 123);
			this.GroupBox2.TabIndex = 3;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "CAD Files";
			// 
			// listViewCADFiles
			// 
			this.listViewCADFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.headerCADName,
            this.ColumnHeader2,
            this.ColumnHeader3,
            this.ColumnHeader4});
			this.listViewCADFiles.FullRowSelect = true;
			this.listViewCADFiles.HideSelection = false;
			this.listViewCADFiles.Location = new System.Drawing.Point(6, 19);
			this.listViewCADFiles.MultiSelect = false;
			this.listViewCADFiles.Name = "listViewCADFiles";
			this.listViewCADFiles.Size = new System.Drawing.Size(727, 99);
			this.listViewCADFiles.TabIndex = 0;
			this.listViewCADFiles.UseCompatibleStateImageBehavior = false;
			this.listViewCADFiles.View = System.Windows.Forms.View.Details;
			this.listViewCADFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCADFiles_ColumnClick);
			// 
			// ColumnHeader1
			// 
			this.ColumnHeader1.Text = "Revision";
			this.ColumnHeader1.Width = 70;
			// 
			// headerCADName
			// 
			this.headerCADName.Text = "Name";
			this.headerCADName.Width = 190;
			// 
			// ColumnHeader2
			// 
			this.ColumnHeader2.Text = "File Name";
			this.ColumnHeader2.Width = 190;
			// 
			// ColumnHeader3
			// 
			this.ColumnHeader3.Text = "Creation Date";
			this.ColumnHeader3.Width = 160;
			// 
			// ColumnHeader4
			// 
			this.ColumnHeader4.Text = "Created By";
			this.ColumnHeader4.Width = 150;
			// 
			// GroupBox6
			// 
			this.GroupBox6.Controls.Add(this.cmdCreateRoutineFrom);
			this.GroupBox6.Controls.Add(this.cmdExecute);
			this.GroupBox6.Controls.Add(this.listViewRoutines);
			this.GroupBox6.Controls.Add(this.cmdRoutineDelete);
			this.GroupBox6.Controls.Add(this.cmdRoutineEdit);
			this.GroupBox6.Controls.Add(this.cmdRoutineCreate);
			this.GroupBox6.Location = new System.Drawing.Point(6, 281);
			this.GroupBox6.Name = "GroupBox6";
			this.GroupBox6.Size = new System.Drawing.Size(735, 223);
			this.GroupBox6.TabIndex = 2;
			this.GroupBox6.TabStop = false;
			this.GroupBox6.Text = "Measurement Routines";
			// 
			// cmdCreateRoutineFrom
			// 
			this.cmdCreateRoutineFrom.Location = new System.Drawing.Point(491, 191);
			this.cmdCreateRoutineFrom.Name = "cmdCreateRoutineFrom";
			this.cmdCreateRoutineFrom.Size = new System.Drawing.Size(78, 26);
			this.cmdCreateRoutineFrom.TabIndex = 7;
			this.cmdCreateRoutineFrom.Text = "Create From";
			this.cmdCreateRoutineFrom.UseVisualStyleBackColor = true;
			this.cmdCreateRoutineFrom.Click += new System.EventHandler(this.cmdCreateRoutineFrom_Click);
			// 
			// cmdExecute
			// 
			this.cmdExecute.BackColor = System.Drawing.SystemColors.Control;
			this.cmdExecute.Location = new System.Drawing.Point(328, 190);
			this.cmdExecute.Name = "cmdExecute";
			this.cmdExecute.Size = new System.Drawing.Size(78, 26);
			this.cmdExecute.TabIndex = 6;
			this.cmdExecute.Text = "Execute";
			this.cmdExecute.UseVisualStyleBackColor = false;
			this.cmdExecute.Click += new System.EventHandler(this.cmdExecute_Click);
			// 
			// listViewRoutines
			// 
			this.listViewRoutines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvRoutineRevision,
            this.lvRoutineName,
            this.lvRoutineVersion,
            this.lvRoutineFileName,
            this.lvRoutineCreation,
            this.lvRoutineCreationUser});
			this.listViewRoutines.FullRowSelect = true;
			this.listViewRoutines.HideSelection = false;
			this.listViewRoutines.Location = new System.Drawing.Point(6, 19);
			this.listViewRoutines.MultiSelect = false;
			this.listViewRoutines.Name = "listViewRoutines";
			this.listViewRoutines.Size = new System.Drawing.Size(727, 166);
			this.listViewRoutines.TabIndex = 4;
			this.listViewRoutines.UseCompatibleStateImageBehavior = false;
			this.listViewRoutines.View = System.Windows.Forms.View.Details;
			this.listViewRoutines.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewRoutines_ColumnClick);
			this.listViewRoutines.SelectedIndexChanged += new System.EventHandler(this.listViewRoutines_SelectedIndexChanged);
			// 
			// lvRoutineRevision
			// 
			this.lvRoutineRevision.Text = "Revision";
			this.lvRoutineRevision.Width = 70;
			// 
			// lvRoutineName
			// 
			this.lvRoutineName.Text = "Name";
			this.lvRoutineName.Width = 190;
			// 
			// lvRoutineVersion
			// 
			this.lvRoutineVersion.Text = "Version";
			// 
			// lvRoutineFileName
			// 
			this.lvRoutineFileName.Text = "File Name";
			this.lvRoutineFileName.Width = 190;
			// 
			// lvRoutineCreation
			// 
			this.lvRoutineCreation.Text = "Creation Date";
			this.lvRoutineCreation.Width = 140;
			// 
			// lvRoutineCreationUser
			// 
			this.lvRoutineCreationUser.Text = "Created By";
			this.lvRoutineCreationUser.Width = 80;
			// 
			// cmdRoutineDelete
			// 
			this.cmdRoutineDelete.Location = new System.Drawing.Point(655, 191);
			this.cmdRoutineDelete.Name = "cmdRoutineDelete";
			this.cmdRoutineDelete.Size = new System.Drawing.Size(78, 26);
			this.cmdRoutineDelete.TabIndex = 3;
			this.cmdRoutineDelete.Text = "Delete";
			this.cmdRoutineDelete.UseVisualStyleBackColor = true;
			this.cmdRoutineDelete.Click += new System.EventHandler(this.cmdRoutineDelete_Click);
			// 
			// cmdRoutineEdit
			// 
			this.cmdRoutineEdit.Location = new System.Drawing.Point(573, 191);
			this.cmdRoutineEdit.Name = "cmdRoutineEdit";
			this.cmdRoutineEdit.Size = new System.Drawing.Size(78, 26);
			this.cmdRoutineEdit.TabIndex = 2;
			this.cmdRoutineEdit.Text = "Edit";
			this.cmdRoutineEdit.UseVisualStyleBackColor = true;
			this.cmdRoutineEdit.Click += new System.EventHandler(this.cmdRoutineEdit_Click);
			// 
			// cmdRoutineCreate
			// 
			this.cmdRoutineCreate.Location = new System.Drawing.Point(409, 190);
			this.cmdRoutineCreate.Name = "cmdRoutineCreate";
			this.cmdRoutineCreate.Size = new System.Drawing.Size(78, 26);
			this.cmdRoutineCreate.TabIndex = 1;
			this.cmdRoutineCreate.Text = "Create New";
			this.cmdRoutineCreate.UseVisualStyleBackColor = true;
			this.cmdRoutineCreate.Click += new System.EventHandler(this.cmdRoutineCreate_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(1138, 517);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(75, 26);
			this.cmdClose.TabIndex = 4;
			this.cmdClose.Text = "Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// ProductsFormForRoutine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1221, 549);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.GroupBox3);
			this.Controls.Add(this.GroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProductsFormForRoutine";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Products and Parts View";
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdViewPartDetails)).EndInit();
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox6.ResumeLayout(false);
			this.ResumeLayout(false);

    }
	#endregion
}
