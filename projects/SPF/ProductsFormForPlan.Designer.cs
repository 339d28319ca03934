using System;
using System.Collections.Generic;
using System.Windows.Forms;

public partial class ProductsFormForPlan : global::ProductDetailsBase
{
	[System.Diagnostics.DebuggerNonUserCode()]
	protected override void Dispose(bool disposing)
	{
		try {
			if (disposing && components != null) {
				components.Dispose();
			}
		} finally {
			base.Dispose(disposing);
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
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
		this.GroupBox5 = new System.Windows.Forms.GroupBox();
		this.cmdCreateIPFrom = new System.Windows.Forms.Button();
		this.cmdIPDelete = new System.Windows.Forms.Button();
		this.cmdIPEdit = new System.Windows.Forms.Button();
		this.cmdIPCreate = new System.Windows.Forms.Button();
		this.listViewIPs = new System.Windows.Forms.ListView();
		this.lvHeaderRevision = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderName = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderVersion = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderFileName = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderCreationDate = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderCreationUser = new System.Windows.Forms.ColumnHeader();
		this.cmdClose = new System.Windows.Forms.Button();
		this.GroupBox1.SuspendLayout();
		this.GroupBox3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.grdViewPartDetails).BeginInit();
		this.GroupBox2.SuspendLayout();
		this.GroupBox5.SuspendLayout();
		this.SuspendLayout();
		//
		//GroupBox1
		//
		this.GroupBox1.Controls.Add(this.cmdFilters);
		this.GroupBox1.Controls.Add(this.cmdPartRevise);
		this.GroupBox1.Controls.Add(this.cmdPartDelete);
		this.GroupBox1.Controls.Add(this.cmdPartEdit);
		this.GroupBox1.Controls.Add(this.cmdPartInsert);
		this.GroupBox1.Controls.Add(this.cmdPartCreate);
		this.GroupBox1.Controls.Add(this.TreeView1);
		this.GroupBox1.Controls.Add(this.cmbProducts);
		this.GroupBox1.Location = new System.Drawing.Point(6, 3);
		this.GroupBox1.Name = "GroupBox1";
		this.GroupBox1.Size = new System.Drawing.Size(465, 543);
		this.GroupBox1.TabIndex = 0;
		this.GroupBox1.TabStop = false;
		this.GroupBox1.Text = "Products and Assembly Tree";
		//
		//cmdFilters
		//
		this.cmdFilters.Location = new System.Drawing.Point(392, 13);
		this.cmdFilters.Name = "cmdFilters";
		this.cmdFilters.Size = new System.Drawing.Size(67, 26);
		this.cmdFilters.TabIndex = 13;
		this.cmdFilters.Text = "Filters...";
		this.cmdFilters.UseVisualStyleBackColor = true;
		this.cmdFilters.Click += new System.EventHandler(this.cmdFilters_Click);
		//
		//cmdPartRevise
		//
		this.cmdPartRevise.Location = new System.Drawing.Point(246, 511);
		this.cmdPartRevise.Name = "cmdPartRevise";
		this.cmdPartRevise.Size = new System.Drawing.Size(68, 26);
		this.cmdPartRevise.TabIndex = 12;
		this.cmdPartRevise.Text = "Revise";
		this.cmdPartRevise.UseVisualStyleBackColor = true;
		this.cmdPartRevise.Click += new System.EventHandler(this.cmdPartRevise_Click);
		//
		//cmdPartDelete
		//
		this.cmdPartDelete.Location = new System.Drawing.Point(391, 511);
		this.cmdPartDelete.Name = "cmdPartDelete";
		this.cmdPartDelete.Size = new System.Drawing.Size(67, 26);
		this.cmdPartDelete.TabIndex = 11;
		this.cmdPartDelete.Text = "Delete";
		this.cmdPartDelete.UseVisualStyleBackColor = true;
		this.cmdPartDelete.Click += new System.EventHandler(this.cmdPartDelete_Click);
		//
		//cmdPartEdit
		//
		this.cmdPartEdit.Location = new System.Drawing.Point(320, 511);
		this.cmdPartEdit.Name = "cmdPartEdit";
		this.cmdPartEdit.Size = new System.Drawing.Size(67, 26);
		this.cmdPartEdit.TabIndex = 10;
		this.cmdPartEdit.Text = "Edit";
		this.cmdPartEdit.UseVisualStyleBackColor = true;
		this.cmdPartEdit.Click += new System.EventHandler(this.cmdPartEdit_Click);
		//
		//cmdPartInsert
		//
		this.cmdPartInsert.Location = new System.Drawing.Point(172, 511);
		this.cmdPartInsert.Name = "cmdPartInsert";
		this.cmdPartInsert.Size = new System.Drawing.Size(68, 26);
		this.cmdPartInsert.TabIndex = 9;
		this.cmdPartInsert.Text = "Insert";
		this.cmdPartInsert.UseVisualStyleBackColor = true;
		this.cmdPartInsert.Click += new System.EventHandler(this.cmdPartInsert_Click);
		//
		//cmdPartCreate
		//
		this.cmdPartCreate.Location = new System.Drawing.Point(99, 511);
		this.cmdPartCreate.Name = "cmdPartCreate";
		this.cmdPartCreate.Size = new System.Drawing.Size(68, 26);
		this.cmdPartCreate.TabIndex = 8;
		this.cmdPartCreate.Text = "Create";
		this.cmdPartCreate.UseVisualStyleBackColor = true;
		this.cmdPartCreate.Click += new System.EventHandler(this.cmdPartCreate_Click);
		//
		//TreeView1
		//
		this.TreeView1.HideSelection = false;
		this.TreeView1.Location = new System.Drawing.Point(6, 44);
		this.TreeView1.Name = "TreeView1";
		this.TreeView1.Size = new System.Drawing.Size(453, 461);
		this.TreeView1.TabIndex = 1;
		this.TreeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView1_AfterSelect);
		//
		//cmbProducts
		//
		this.cmbProducts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbProducts.FormattingEnabled = true;
		this.cmbProducts.Location = new System.Drawing.Point(6, 16);
		this.cmbProducts.Name = "cmbProducts";
		this.cmbProducts.Size = new System.Drawing.Size(381, 21);
		this.cmbProducts.TabIndex = 0;
		this.cmbProducts.SelectedIndexChanged += new System.EventHandler(this.cmbProducts_SelectedIndexChanged);
		//
		//GroupBox3
		//
		this.GroupBox3.Controls.Add(this.grdViewPartDetails);
		this.GroupBox3.Controls.Add(this.GroupBox2);
		this.GroupBox3.Controls.Add(this.GroupBox5);
		this.GroupBox3.Location = new System.Drawing.Point(476, 1);
		this.GroupBox3.Name = "GroupBox3";
		this.GroupBox3.Size = new System.Drawing.Size(742, 510);
		this.GroupBox3.TabIndex = 2;
		this.GroupBox3.TabStop = false;
		this.GroupBox3.Text = "Component Information";
		//
		//grdViewPartDetails
		//
		this.grdViewPartDetails.AllowUserToAddRows = false;
		this.grdViewPartDetails.AllowUserToDeleteRows = false;
		this.grdViewPartDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
		this.grdViewPartDetails.BackgroundColor = System.Drawing.SystemColors.Window;
		this.grdViewPartDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.grdViewPartDetails.Location = new System.Drawing.Point(6, 18);
		this.grdViewPartDetails.Name = "grdViewPartDetails";
		this.grdViewPartDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.grdViewPartDetails.Size = new System.Drawing.Size(730, 124);
		this.grdViewPartDetails.TabIndex = 5;
		//
		//GroupBox2
		//
		this.GroupBox2.Controls.Add(this.listViewCADFiles);
		this.GroupBox2.Location = new System.Drawing.Point(6, 144);
		this.GroupBox2.Name = "GroupBox2";
		this.GroupBox2.Size = new System.Drawing.Size(730, 143);
		this.GroupBox2.TabIndex = 3;
		this.GroupBox2.TabStop = false;
		this.GroupBox2.Text = "CAD Files";
		//
		//listViewCADFiles
		//
		this.listViewCADFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.ColumnHeader1,
			this.headerCADName,
			this.ColumnHeader2,
			this.ColumnHeader3,
			this.ColumnHeader4
		});
		this.listViewCADFiles.FullRowSelect = true;
		this.listViewCADFiles.HideSelection = false;
		this.listViewCADFiles.Location = new System.Drawing.Point(6, 19);
		this.listViewCADFiles.MultiSelect = false;
		this.listViewCADFiles.Name = "listViewCADFiles";
		this.listViewCADFiles.Size = new System.Drawing.Size(718, 118);
		this.listViewCADFiles.TabIndex = 0;
		this.listViewCADFiles.UseCompatibleStateImageBehavior = false;
		this.listViewCADFiles.View = System.Windows.Forms.View.Details;
		this.listViewCADFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCADFiles_ColumnClick);
		//
		//ColumnHeader1
		//
		this.ColumnHeader1.Text = "Revision";
		this.ColumnHeader1.Width = 70;
		//
		//headerCADName
		//
		this.headerCADName.Text = "Name";
		this.headerCADName.Width = 190;
		//
		//ColumnHeader2
		//
		this.ColumnHeader2.Text = "File Name";
		this.ColumnHeader2.Width = 200;
		//
		//ColumnHeader3
		//
		this.ColumnHeader3.Text = "Creation Date";
		this.ColumnHeader3.Width = 150;
		//
		//ColumnHeader4
		//
		this.ColumnHeader4.Text = "Created By";
		this.ColumnHeader4.Width = 110;
		//
		//GroupBox5
		//
		this.GroupBox5.Controls.Add(this.cmdCreateIPFrom);
		this.GroupBox5.Controls.Add(this.cmdIPDelete);
		this.GroupBox5.Controls.Add(this.cmdIPEdit);
		this.GroupBox5.Controls.Add(this.cmdIPCreate);
		this.GroupBox5.Controls.Add(this.listViewIPs);
		this.GroupBox5.Location = new System.Drawing.Point(6, 288);
		this.GroupBox5.Name = "GroupBox5";
		this.GroupBox5.Size = new System.Drawing.Size(730, 216);
		this.GroupBox5.TabIndex = 1;
		this.GroupBox5.TabStop = false;
		this.GroupBox5.Text = "Inspection Plans";
		//
		//cmdCreateIPFrom
		//
		this.cmdCreateIPFrom.Location = new System.Drawing.Point(491, 184);
		this.cmdCreateIPFrom.Name = "cmdCreateIPFrom";
		this.cmdCreateIPFrom.Size = new System.Drawing.Size(74, 26);
		this.cmdCreateIPFrom.TabIndex = 4;
		this.cmdCreateIPFrom.Text = "Create From";
		this.cmdCreateIPFrom.UseVisualStyleBackColor = true;
		this.cmdCreateIPFrom.Click += new System.EventHandler(this.cmdCreateIPFrom_Click);
		//
		//cmdIPDelete
		//
		this.cmdIPDelete.Location = new System.Drawing.Point(649, 184);
		this.cmdIPDelete.Name = "cmdIPDelete";
		this.cmdIPDelete.Size = new System.Drawing.Size(75, 26);
		this.cmdIPDelete.TabIndex = 3;
		this.cmdIPDelete.Text = "Delete";
		this.cmdIPDelete.UseVisualStyleBackColor = true;
		this.cmdIPDelete.Click += new System.EventHandler(this.cmdIPDelete_Click);
		//
		//cmdIPEdit
		//
		this.cmdIPEdit.Location = new System.Drawing.Point(570, 184);
		this.cmdIPEdit.Name = "cmdIPEdit";
		this.cmdIPEdit.Size = new System.Drawing.Size(75, 26);
		this.cmdIPEdit.TabIndex = 2;
		this.cmdIPEdit.Text = "Edit";
		this.cmdIPEdit.UseVisualStyleBackColor = true;
		this.cmdIPEdit.Click += new System.EventHandler(this.cmdIPEdit_Click);
		//
		//cmdIPCreate
		//
		this.cmdIPCreate.Location = new System.Drawing.Point(410, 184);
		this.cmdIPCreate.Name = "cmdIPCreate";
		this.cmdIPCreate.Size = new System.Drawing.Size(75, 26);
		this.cmdIPCreate.TabIndex = 1;
		this.cmdIPCreate.Text = "Create New";
		this.cmdIPCreate.UseVisualStyleBackColor = true;
		this.cmdIPCreate.Click += new System.EventHandler(this.cmdIPCreate_Click);
		//
		//listViewIPs
		//
		this.listViewIPs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.lvHeaderRevision,
			this.lvHeaderName,
			this.lvHeaderVersion,
			this.lvHeaderFileName,
			this.lvHeaderCreationDate,
			this.lvHeaderCreationUser
		});
		this.listViewIPs.FullRowSelect = true;
		this.listViewIPs.HideSelection = false;
		this.listViewIPs.Location = new System.Drawing.Point(6, 15);
		this.listViewIPs.MultiSelect = false;
		this.listViewIPs.Name = "listViewIPs";
		this.listViewIPs.Size = new System.Drawing.Size(718, 163);
		this.listViewIPs.TabIndex = 0;
		this.listViewIPs.UseCompatibleStateImageBehavior = false;
		this.listViewIPs.View = System.Windows.Forms.View.Details;
		this.listViewIPs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewIPs_ColumnClick);
		this.listViewIPs.SelectedIndexChanged += new System.EventHandler(this.listViewIPs_SelectedIndexChanged);
		//
		//lvHeaderRevision
		//
		this.lvHeaderRevision.Text = "Revision";
		this.lvHeaderRevision.Width = 70;
		//
		//lvHeaderName
		//
		this.lvHeaderName.Text = "Name";
		this.lvHeaderName.Width = 180;
		//
		//lvHeaderVersion
		//
		this.lvHeaderVersion.Text = "Version";
		//
		//lvHeaderFileName
		//
		this.lvHeaderFileName.Text = "File Name";
		this.lvHeaderFileName.Width = 160;
		//
		//lvHeaderCreationDate
		//
		this.lvHeaderCreationDate.Text = "Creation Date";
		this.lvHeaderCreationDate.Width = 140;
		//
		//lvHeaderCreationUser
		//
		this.lvHeaderCreationUser.Text = "Created By";
		this.lvHeaderCreationUser.Width = 90;
		//
		//cmdClose
		//
		this.cmdClose.Location = new System.Drawing.Point(1131, 517);
		this.cmdClose.Name = "cmdClose";
		this.cmdClose.Size = new System.Drawing.Size(75, 26);
		this.cmdClose.TabIndex = 12;
		this.cmdClose.Text = "Close";
		this.cmdClose.UseVisualStyleBackColor = true;
		this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
		//
		//ProductsFormForPlan
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(1221, 549);
		this.Controls.Add(this.cmdClose);
		this.Controls.Add(this.GroupBox3);
		this.Controls.Add(this.GroupBox1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ProductsFormForPlan";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Products and Parts View";
		this.GroupBox1.ResumeLayout(false);
		this.GroupBox3.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.grdViewPartDetails).EndInit();
		this.GroupBox2.ResumeLayout(false);
		this.GroupBox5.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	//Required by the Windows Form Designer
	private System.ComponentModel.IContainer components;

	//NOTE: The following procedure is required by the Windows Form Designer
	//It can be modified using the Windows Form Designer.  
	//Do not modify it using the code editor.
	internal System.Windows.Forms.GroupBox GroupBox1;
	private System.Windows.Forms.TreeView TreeView1;
	private System.Windows.Forms.ComboBox cmbProducts;
	internal System.Windows.Forms.GroupBox GroupBox3;
	internal System.Windows.Forms.GroupBox GroupBox5;
	private System.Windows.Forms.ListView listViewIPs;
	private System.Windows.Forms.Button cmdIPDelete;
	private System.Windows.Forms.Button cmdIPEdit;
	private System.Windows.Forms.Button cmdIPCreate;
	internal System.Windows.Forms.GroupBox GroupBox2;
	private System.Windows.Forms.ListView listViewCADFiles;
	internal System.Windows.Forms.ColumnHeader ColumnHeader1;
	internal System.Windows.Forms.ColumnHeader ColumnHeader2;
	internal System.Windows.Forms.ColumnHeader ColumnHeader3;
	internal System.Windows.Forms.ColumnHeader lvHeaderRevision;
	internal System.Windows.Forms.ColumnHeader lvHeaderName;
	internal System.Windows.Forms.ColumnHeader lvHeaderCreationDate;
	internal System.Windows.Forms.ColumnHeader lvHeaderFileName;
	private System.Windows.Forms.Button cmdCreateIPFrom;
	internal System.Windows.Forms.ColumnHeader lvHeaderVersion;
	internal System.Windows.Forms.ColumnHeader lvHeaderCreationUser;
	internal System.Windows.Forms.ColumnHeader ColumnHeader4;
	private System.Windows.Forms.Button cmdPartRevise;
	private System.Windows.Forms.Button cmdPartDelete;
	private System.Windows.Forms.Button cmdPartEdit;
	private System.Windows.Forms.Button cmdPartInsert;
	private System.Windows.Forms.Button cmdPartCreate;
	private System.Windows.Forms.Button cmdFilters;
	private System.Windows.Forms.Button cmdClose;
	private int mintCADSortColumn = -1;
	private int mintIPSortColumn = -1;
	internal DataGridView grdViewPartDetails;
	private System.Windows.Forms.ColumnHeader headerCADName;
}
