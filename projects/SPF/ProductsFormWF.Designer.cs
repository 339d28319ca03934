partial class ProductsFormWF {

    private System.ComponentModel.IContainer components;

    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing) {
        try {
            if ((disposing && this.components != null)) {
                this.components.Dispose();
            }
        }
        finally {
            base.Dispose(disposing);
        }
    }

    internal System.Windows.Forms.GroupBox GroupBox1;

    private System.Windows.Forms.TreeView TreeView1;

    private System.Windows.Forms.ComboBox cmbProducts;
    internal System.Windows.Forms.GroupBox GroupBox3;

    internal System.Windows.Forms.GroupBox GroupBox6;

    internal System.Windows.Forms.GroupBox GroupBox5;

    private System.Windows.Forms.ListView listViewIPs;

    private System.Windows.Forms.Button cmdRoutineDelete;

    private System.Windows.Forms.Button cmdRoutineEdit;

    private System.Windows.Forms.Button cmdIPDelete;

    private System.Windows.Forms.Button cmdIPEdit;
    internal System.Windows.Forms.GroupBox GroupBox2;

    private System.Windows.Forms.ListView listViewCADFiles;
    internal System.Windows.Forms.ColumnHeader ColumnHeader1;

    internal System.Windows.Forms.ColumnHeader ColumnHeader2;

    internal System.Windows.Forms.ColumnHeader ColumnHeader3;

    internal System.Windows.Forms.ColumnHeader lvHeaderRevision;

    internal System.Windows.Forms.ColumnHeader lvHeaderName;

    internal System.Windows.Forms.ColumnHeader lvHeaderCreationDate;

    internal System.Windows.Forms.ColumnHeader lvHeaderFileName;

    private System.Windows.Forms.ListView listViewRoutines;

    internal System.Windows.Forms.ColumnHeader lvRoutineRevision;

    internal System.Windows.Forms.ColumnHeader lvRoutineName;

    internal System.Windows.Forms.ColumnHeader lvRoutineCreation;

    internal System.Windows.Forms.ColumnHeader lvRoutineFileName;

    internal System.Windows.Forms.ColumnHeader lvRoutineVersion;

    internal System.Windows.Forms.ColumnHeader lvHeaderVersion;

    internal System.Windows.Forms.ColumnHeader lvRoutineCreationUser;

    internal System.Windows.Forms.ColumnHeader lvHeaderCreationUser;

    internal System.Windows.Forms.ColumnHeader ColumnHeader4;

    internal System.Windows.Forms.TextBox txtProductID;

    internal System.Windows.Forms.Label Label3;

    internal System.Windows.Forms.TextBox txtPartName;

    internal System.Windows.Forms.Label Label1;

    internal System.Windows.Forms.TextBox txtCreationDate;

    internal System.Windows.Forms.Label Label4;

    internal System.Windows.Forms.TextBox txtPartRevision;

    internal System.Windows.Forms.Label Label2;

    private System.Windows.Forms.Button cmdExecute;

    private System.Windows.Forms.Button cmdPartRevise;

    private System.Windows.Forms.Button cmdPartDelete;

    private System.Windows.Forms.Button cmdPartEdit;

    private System.Windows.Forms.Button cmdPartInsert;

    private System.Windows.Forms.Button cmdPartCreate;

    private System.Windows.Forms.Button cmdFilters;

    internal System.Windows.Forms.TextBox TextBox1;

    internal System.Windows.Forms.Label Label5;
    private System.Windows.Forms.ColumnHeader headerCADName;
    private System.Windows.Forms.ColumnHeader coHeaderWFName;
    private System.Windows.Forms.ColumnHeader lvRoutineWFName;
    private System.Windows.Forms.ColumnHeader colHeadWFName;
    private System.Windows.Forms.Button cmdCADTasks;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.Button cmdExit;
    private System.Windows.Forms.ListView lvToDoList;
    private System.Windows.Forms.ColumnHeader chToDoWFName;
    private System.Windows.Forms.ColumnHeader chToDoTaskName;
    private System.Windows.Forms.ColumnHeader chToDoTaskType;
    private System.Windows.Forms.ColumnHeader chToDoTargetDate;
    private System.Windows.Forms.ColumnHeader chToDoSourceType;
    private System.Windows.Forms.ColumnHeader chToDoSourceObject;
    private System.Windows.Forms.ColumnHeader chToDoTargetObject;
    private System.Windows.Forms.ColumnHeader chToDoMessage;
    private System.Windows.Forms.Button cmdToDoReassign;
    private System.Windows.Forms.Button cmdToDoComplete;
    private System.Windows.Forms.Button cmdToDoTaskDetails;
    private System.Windows.Forms.Button cmdToDoShow;
    private System.Windows.Forms.Button cmdToDoRefresh;
    private System.Windows.Forms.Button cmdIPTasks;
    private System.Windows.Forms.Button cmdRoutineTasks;
    private System.Windows.Forms.Timer timerToDoList;
    private System.Windows.Forms.Button cmdIPCreate;
    private System.Windows.Forms.Button cmdRoutineCreate;

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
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
        this.TextBox1 = new System.Windows.Forms.TextBox();
        this.Label5 = new System.Windows.Forms.Label();
        this.txtCreationDate = new System.Windows.Forms.TextBox();
        this.Label4 = new System.Windows.Forms.Label();
        this.txtPartRevision = new System.Windows.Forms.TextBox();
        this.Label2 = new System.Windows.Forms.Label();
        this.txtProductID = new System.Windows.Forms.TextBox();
        this.Label3 = new System.Windows.Forms.Label();
        this.txtPartName = new System.Windows.Forms.TextBox();
        this.Label1 = new System.Windows.Forms.Label();
        this.GroupBox2 = new System.Windows.Forms.GroupBox();
        this.cmdCADTasks = new System.Windows.Forms.Button();
        this.listViewCADFiles = new System.Windows.Forms.ListView();
        this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.headerCADName = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.coHeaderWFName = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.GroupBox6 = new System.Windows.Forms.GroupBox();
        this.cmdRoutineCreate = new System.Windows.Forms.Button();
        this.cmdRoutineTasks = new System.Windows.Forms.Button();
        this.cmdExecute = new System.Windows.Forms.Button();
        this.listViewRoutines = new System.Windows.Forms.ListView();
        this.lvRoutineRevision = new System.Windows.Forms.ColumnHeader();
        this.lvRoutineName = new System.Windows.Forms.ColumnHeader();
        this.lvRoutineVersion = new System.Windows.Forms.ColumnHeader();
        this.lvRoutineFileName = new System.Windows.Forms.ColumnHeader();
        this.lvRoutineWFName = new System.Windows.Forms.ColumnHeader();
        this.lvRoutineCreation = new System.Windows.Forms.ColumnHeader();
        this.lvRoutineCreationUser = new System.Windows.Forms.ColumnHeader();
        this.cmdRoutineDelete = new System.Windows.Forms.Button();
        this.cmdRoutineEdit = new System.Windows.Forms.Button();
        this.GroupBox5 = new System.Windows.Forms.GroupBox();
        this.cmdIPCreate = new System.Windows.Forms.Button();
        this.cmdIPTasks = new System.Windows.Forms.Button();
        this.cmdIPDelete = new System.Windows.Forms.Button();
        this.cmdIPEdit = new System.Windows.Forms.Button();
        this.listViewIPs = new System.Windows.Forms.ListView();
        this.lvHeaderRevision = new System.Windows.Forms.ColumnHeader();
        this.lvHeaderName = new System.Windows.Forms.ColumnHeader();
        this.lvHeaderVersion = new System.Windows.Forms.ColumnHeader();
        this.lvHeaderFileName = new System.Windows.Forms.ColumnHeader();
        this.colHeadWFName = new System.Windows.Forms.ColumnHeader();
        this.lvHeaderCreationDate = new System.Windows.Forms.ColumnHeader();
        this.lvHeaderCreationUser = new System.Windows.Forms.ColumnHeader();
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.cmdToDoReassign = new System.Windows.Forms.Button();
        this.cmdToDoComplete = new System.Windows.Forms.Button();
        this.cmdToDoTaskDetails = new System.Windows.Forms.Button();
        this.cmdToDoShow = new System.Windows.Forms.Button();
        this.cmdToDoRefresh = new System.Windows.Forms.Button();
        this.lvToDoList = new System.Windows.Forms.ListView();
        this.chToDoWFName = new System.Windows.Forms.ColumnHeader();
        this.chToDoTaskName = new System.Windows.Forms.ColumnHeader();
        this.chToDoTaskType = new System.Windows.Forms.ColumnHeader();
        this.chToDoTargetDate = new System.Windows.Forms.ColumnHeader();
        this.chToDoSourceType = new System.Windows.Forms.ColumnHeader();
        this.chToDoSourceObject = new System.Windows.Forms.ColumnHeader();
        this.chToDoTargetObject = new System.Windows.Forms.ColumnHeader();
        this.chToDoMessage = new System.Windows.Forms.ColumnHeader();
        this.cmdExit = new System.Windows.Forms.Button();
        this.timerToDoList = new System.Windows.Forms.Timer(this.components);
        this.GroupBox1.SuspendLayout();
        this.GroupBox3.SuspendLayout();
        this.GroupBox2.SuspendLayout();
        this.GroupBox6.SuspendLayout();
        this.GroupBox5.SuspendLayout();
        this.groupBox4.SuspendLayout();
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
        this.cmdPartRevise.Location = new System.Drawing.Point(247, 508);
        this.cmdPartRevise.Name = "cmdPartRevise";
        this.cmdPartRevise.Size = new System.Drawing.Size(68, 26);
        this.cmdPartRevise.TabIndex = 12;
        this.cmdPartRevise.Text = "Revise";
        this.cmdPartRevise.UseVisualStyleBackColor = true;
        this.cmdPartRevise.Click += new System.EventHandler(this.cmdPartRevise_Click);
        //
        //cmdPartDelete
        //
        this.cmdPartDelete.Location = new System.Drawing.Point(392, 508);
        this.cmdPartDelete.Name = "cmdPartDelete";
        this.cmdPartDelete.Size = new System.Drawing.Size(67, 26);
        this.cmdPartDelete.TabIndex = 11;
        this.cmdPartDelete.Text = "Delete";
        this.cmdPartDelete.UseVisualStyleBackColor = true;
        this.cmdPartDelete.Click += new System.EventHandler(this.cmdPartDelete_Click);
        //
        //cmdPartEdit
        //
        this.cmdPartEdit.Location = new System.Drawing.Point(321, 508);
        this.cmdPartEdit.Name = "cmdPartEdit";
        this.cmdPartEdit.Size = new System.Drawing.Size(67, 26);
        this.cmdPartEdit.TabIndex = 10;
        this.cmdPartEdit.Text = "Edit";
        this.cmdPartEdit.UseVisualStyleBackColor = true;
        this.cmdPartEdit.Click += new System.EventHandler(this.cmdPartEdit_Click);
        //
        //cmdPartInsert
        //
        this.cmdPartInsert.Location = new System.Drawing.Point(173, 508);
        this.cmdPartInsert.Name = "cmdPartInsert";
        this.cmdPartInsert.Size = new System.Drawing.Size(68, 26);
        this.cmdPartInsert.TabIndex = 9;
        this.cmdPartInsert.Text = "Insert";
        this.cmdPartInsert.UseVisualStyleBackColor = true;
        this.cmdPartInsert.Click += new System.EventHandler(this.cmdPartInsert_Click);
        //
        //cmdPartCreate
        //
        this.cmdPartCreate.Location = new System.Drawing.Point(100, 508);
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
        this.TreeView1.Size = new System.Drawing.Size(453, 456);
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
        this.GroupBox3.Controls.Add(this.TextBox1);
        this.GroupBox3.Controls.Add(this.Label5);
        this.GroupBox3.Controls.Add(this.txtCreationDate);
        this.GroupBox3.Controls.Add(this.Label4);
        this.GroupBox3.Controls.Add(this.txtPartRevision);
        this.GroupBox3.Controls.Add(this.Label2);
        this.GroupBox3.Controls.Add(this.txtProductID);
        this.GroupBox3.Controls.Add(this.Label3);
        this.GroupBox3.Controls.Add(this.txtPartName);
        this.GroupBox3.Controls.Add(this.Label1);
        this.GroupBox3.Controls.Add(this.GroupBox2);
        this.GroupBox3.Controls.Add(this.GroupBox6);
        this.GroupBox3.Controls.Add(this.GroupBox5);
        this.GroupBox3.Location = new System.Drawing.Point(476, 1);
        this.GroupBox3.Name = "GroupBox3";
        this.GroupBox3.Size = new System.Drawing.Size(744, 545);
        this.GroupBox3.TabIndex = 2;
        this.GroupBox3.TabStop = false;
        this.GroupBox3.Text = "Component Information";
        //
        //TextBox1
        //
        this.TextBox1.Enabled = false;
        this.TextBox1.Location = new System.Drawing.Point(265, 51);
        this.TextBox1.Name = "TextBox1";
        this.TextBox1.Size = new System.Drawing.Size(187, 20);
        this.TextBox1.TabIndex = 13;
        //
        //Label5
        //
        this.Label5.AutoSize = true;
        this.Label5.Location = new System.Drawing.Point(201, 52);
        this.Label5.Name = "Label5";
        this.Label5.Size = new System.Drawing.Size(61, 13);
        this.Label5.TabIndex = 12;
        this.Label5.Text = "Created by:";
        //
        //txtCreationDate
        //
        this.txtCreationDate.Location = new System.Drawing.Point(534, 51);
        this.txtCreationDate.Name = "txtCreationDate";
        this.txtCreationDate.Size = new System.Drawing.Size(204, 20);
        this.txtCreationDate.TabIndex = 11;
        //
        //Label4
        //
        this.Label4.AutoSize = true;
        this.Label4.Location = new System.Drawing.Point(460, 52);
        this.Label4.Name = "Label4";
        this.Label4.Size = new System.Drawing.Size(73, 13);
        this.Label4.TabIndex = 10;
        this.Label4.Text = "Creation date:";
        //
        //txtPartRevision
        //
        this.txtPartRevision.Location = new System.Drawing.Point(66, 51);
        this.txtPartRevision.Name = "txtPartRevision";
        this.txtPartRevision.Size = new System.Drawing.Size(109, 20);
        this.txtPartRevision.TabIndex = 9;
        //
        //Label2
        //
        this.Label2.AutoSize = true;
        this.Label2.Location = new System.Drawing.Point(17, 52);
        this.Label2.Name = "Label2";
        this.Label2.Size = new System.Drawing.Size(51, 13);
        this.Label2.TabIndex = 8;
        this.Label2.Text = "Revision:";
        //
        //txtProductID
        //
        this.txtProductID.Location = new System.Drawing.Point(395, 19);
        this.txtProductID.Name = "txtProductID";
        this.txtProductID.Size = new System.Drawing.Size(341, 20);
        this.txtProductID.TabIndex = 7;
        //
        //Label3
        //
        this.Label3.AutoSize = true;
        this.Label3.Location = new System.Drawing.Point(331, 19);
        this.Label3.Name = "Label3";
        this.Label3.Size = new System.Drawing.Size(61, 13);
        this.Label3.TabIndex = 6;
        this.Label3.Text = "Product ID:";
        //
        //txtPartName
        //
        this.txtPartName.Location = new System.Drawing.Point(66, 19);
        this.txtPartName.Name = "txtPartName";
        this.txtPartName.Size = new System.Drawing.Size(223, 20);
        this.txtPartName.TabIndex = 5;
        //
        //Label1
        //
        this.Label1.AutoSize = true;
        this.Label1.Location = new System.Drawing.Point(17, 19);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(38, 13);
        this.Label1.TabIndex = 4;
        this.Label1.Text = "Name:";
        //
        //GroupBox2
        //
        this.GroupBox2.Controls.Add(this.cmdCADTasks);
        this.GroupBox2.Controls.Add(this.listViewCADFiles);
        this.GroupBox2.Location = new System.Drawing.Point(6, 77);
        this.GroupBox2.Name = "GroupBox2";
        this.GroupBox2.Size = new System.Drawing.Size(735, 130);
        this.GroupBox2.TabIndex = 3;
        this.GroupBox2.TabStop = false;
        this.GroupBox2.Text = "CAD Files";
        //
        //cmdCADTasks
        //
        this.cmdCADTasks.Location = new System.Drawing.Point(649, 57);
        this.cmdCADTasks.Name = "cmdCADTasks";
        this.cmdCADTasks.Size = new System.Drawing.Size(81, 26);
        this.cmdCADTasks.TabIndex = 1;
        this.cmdCADTasks.Text = "Tasks";
        this.cmdCADTasks.UseVisualStyleBackColor = true;
        this.cmdCADTasks.Click += new System.EventHandler(this.cmdCADTasks_Click);
        //
        //listViewCADFiles
        //
        this.listViewCADFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.headerCADName,
            this.ColumnHeader2,
            this.coHeaderWFName,
            this.ColumnHeader3,
            this.ColumnHeader4});
        this.listViewCADFiles.FullRowSelect = true;
        this.listViewCADFiles.HideSelection = false;
        this.listViewCADFiles.Location = new System.Drawing.Point(6, 19);
        this.listViewCADFiles.MultiSelect = false;
        this.listViewCADFiles.Name = "listViewCADFiles";
        this.listViewCADFiles.Size = new System.Drawing.Size(637, 104);
        this.listViewCADFiles.TabIndex = 0;
        this.listViewCADFiles.UseCompatibleStateImageBehavior = false;
        this.listViewCADFiles.View = System.Windows.Forms.View.Details;
        this.listViewCADFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCADFiles_ColumnClick);
        this.listViewCADFiles.SelectedIndexChanged += new System.EventHandler(this.listViewCADFiles_SelectedIndexChanged);
        //
        //ColumnHeader1
        //
        this.ColumnHeader1.Text = "Revision";
        this.ColumnHeader1.Width = 70;
        //
        //headerCADName
        //
        this.headerCADName.Text = "Name";
        this.headerCADName.Width = 160;
        //
        //ColumnHeader2
        //
        this.ColumnHeader2.Text = "File Name";
        this.ColumnHeader2.Width = 160;
        //
        //coHeaderWFName
        //
        this.coHeaderWFName.Text = "Workflow";
        this.coHeaderWFName.Width = 160;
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
        //GroupBox6
        //
        this.GroupBox6.Controls.Add(this.cmdRoutineCreate);
        this.GroupBox6.Controls.Add(this.cmdRoutineTasks);
        this.GroupBox6.Controls.Add(this.cmdExecute);
        this.GroupBox6.Controls.Add(this.listViewRoutines);
        this.GroupBox6.Controls.Add(this.cmdRoutineDelete);
        this.GroupBox6.Controls.Add(this.cmdRoutineEdit);
        this.GroupBox6.Location = new System.Drawing.Point(6, 371);
        this.GroupBox6.Name = "GroupBox6";
        this.GroupBox6.Size = new System.Drawing.Size(735, 168);
        this.GroupBox6.TabIndex = 2;
        this.GroupBox6.TabStop = false;
        this.GroupBox6.Text = "Measurement Routines";
        //
        //cmdRoutineCreate
        //
        this.cmdRoutineCreate.Location = new System.Drawing.Point(649, 47);
        this.cmdRoutineCreate.Name = "cmdRoutineCreate";
        this.cmdRoutineCreate.Size = new System.Drawing.Size(81, 26);
        this.cmdRoutineCreate.TabIndex = 8;
        this.cmdRoutineCreate.Text = "Create...";
        this.cmdRoutineCreate.UseVisualStyleBackColor = true;
        this.cmdRoutineCreate.Click += new System.EventHandler(this.cmdRoutineCreate_Click);
        //
        //cmdRoutineTasks
        //
        this.cmdRoutineTasks.Location = new System.Drawing.Point(649, 18);
        this.cmdRoutineTasks.Name = "cmdRoutineTasks";
        this.cmdRoutineTasks.Size = new System.Drawing.Size(81, 26);
        this.cmdRoutineTasks.TabIndex = 7;
        this.cmdRoutineTasks.Text = "Tasks";
        this.cmdRoutineTasks.UseVisualStyleBackColor = true;
        this.cmdRoutineTasks.Click += new System.EventHandler(this.cmdRoutineTasks_Click);
        //
        //cmdExecute
        //
        this.cmdExecute.BackColor = System.Drawing.SystemColors.Control;
        this.cmdExecute.Location = new System.Drawing.Point(649, 74);
        this.cmdExecute.Name = "cmdExecute";
        this.cmdExecute.Size = new System.Drawing.Size(81, 26);
        this.cmdExecute.TabIndex = 6;
        this.cmdExecute.Text = "Execute";
        this.cmdExecute.UseVisualStyleBackColor = false;
        this.cmdExecute.Click += new System.EventHandler(this.cmdExecute_Click);
        //
        //listViewRoutines
        //
        this.listViewRoutines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvRoutineRevision,
            this.lvRoutineName,
            this.lvRoutineVersion,
            this.lvRoutineFileName,
            this.lvRoutineWFName,
            this.lvRoutineCreation,
            this.lvRoutineCreationUser});
        this.listViewRoutines.FullRowSelect = true;
        this.listViewRoutines.HideSelection = false;
        this.listViewRoutines.Location = new System.Drawing.Point(6, 15);
        this.listViewRoutines.MultiSelect = false;
        this.listViewRoutines.Name = "listViewRoutines";
        this.listViewRoutines.Size = new System.Drawing.Size(637, 150);
        this.listViewRoutines.TabIndex = 4;
        this.listViewRoutines.UseCompatibleStateImageBehavior = false;
        this.listViewRoutines.View = System.Windows.Forms.View.Details;
        this.listViewRoutines.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewRoutines_ColumnClick);
        this.listViewRoutines.SelectedIndexChanged += new System.EventHandler(this.listViewRoutines_SelectedIndexChanged);
        //
        //lvRoutineRevision
        //
        this.lvRoutineRevision.Text = "Revision";
        this.lvRoutineRevision.Width = 70;
        //
        //lvRoutineName
        //
        this.lvRoutineName.Text = "Name";
        this.lvRoutineName.Width = 180;
        //
        //lvRoutineVersion
        //
        this.lvRoutineVersion.Text = "Version";
        //
        //lvRoutineFileName
        //
        this.lvRoutineFileName.Text = "File Name";
        this.lvRoutineFileName.Width = 150;
        //
        //lvRoutineWFName
        //
        this.lvRoutineWFName.Text = "Workflow";
        this.lvRoutineWFName.Width = 160;
        //
        //lvRoutineCreation
        //
        this.lvRoutineCreation.Text = "Creation Date";
        this.lvRoutineCreation.Width = 140;
        //
        //lvRoutineCreationUser
        //
        this.lvRoutineCreationUser.Text = "Created By";
        this.lvRoutineCreationUser.Width = 70;
        //
        //cmdRoutineDelete
        //
        this.cmdRoutineDelete.Location = new System.Drawing.Point(649, 132);
        this.cmdRoutineDelete.Name = "cmdRoutineDelete";
        this.cmdRoutineDelete.Size = new System.Drawing.Size(81, 26);
        this.cmdRoutineDelete.TabIndex = 3;
        this.cmdRoutineDelete.Text = "Delete";
        this.cmdRoutineDelete.UseVisualStyleBackColor = true;
        this.cmdRoutineDelete.Click += new System.EventHandler(this.cmdRoutineDelete_Click);
        //
        //cmdRoutineEdit
        //
        this.cmdRoutineEdit.Location = new System.Drawing.Point(649, 106);
        this.cmdRoutineEdit.Name = "cmdRoutineEdit";
        this.cmdRoutineEdit.Size = new System.Drawing.Size(81, 26);
        this.cmdRoutineEdit.TabIndex = 2;
        this.cmdRoutineEdit.Text = "Edit";
        this.cmdRoutineEdit.UseVisualStyleBackColor = true;
        this.cmdRoutineEdit.Click += new System.EventHandler(this.cmdRoutineEdit_Click);
        //
        //GroupBox5
        //
        this.GroupBox5.Controls.Add(this.cmdIPCreate);
        this.GroupBox5.Controls.Add(this.cmdIPTasks);
        this.GroupBox5.Controls.Add(this.cmdIPDelete);
        this.GroupBox5.Controls.Add(this.cmdIPEdit);
        this.GroupBox5.Controls.Add(this.listViewIPs);
        this.GroupBox5.Location = new System.Drawing.Point(6, 211);
        this.GroupBox5.Name = "GroupBox5";
        this.GroupBox5.Size = new System.Drawing.Size(735, 160);
        this.GroupBox5.TabIndex = 1;
        this.GroupBox5.TabStop = false;
        this.GroupBox5.Text = "Inspection Plans";
        //
        //cmdIPCreate
        //
        this.cmdIPCreate.Location = new System.Drawing.Point(649, 61);
        this.cmdIPCreate.Name = "cmdIPCreate";
        this.cmdIPCreate.Size = new System.Drawing.Size(81, 26);
        this.cmdIPCreate.TabIndex = 6;
        this.cmdIPCreate.Text = "Create...";
        this.cmdIPCreate.UseVisualStyleBackColor = true;
        this.cmdIPCreate.Click += new System.EventHandler(this.cmdIPCreate_Click);
        //
        //cmdIPTasks
        //
        this.cmdIPTasks.Location = new System.Drawing.Point(649, 32);
        this.cmdIPTasks.Name = "cmdIPTasks";
        this.cmdIPTasks.Size = new System.Drawing.Size(81, 26);
        this.cmdIPTasks.TabIndex = 5;
        this.cmdIPTasks.Text = "Tasks";
        this.cmdIPTasks.UseVisualStyleBackColor = true;
        this.cmdIPTasks.Click += new System.EventHandler(this.cmdIPTasks_Click);
        //
        //cmdIPDelete
        //
        this.cmdIPDelete.Location = new System.Drawing.Point(649, 110);
        this.cmdIPDelete.Name = "cmdIPDelete";
        this.cmdIPDelete.Size = new System.Drawing.Size(81, 26);
        this.cmdIPDelete.TabIndex = 3;
        this.cmdIPDelete.Text = "Delete";
        this.cmdIPDelete.UseVisualStyleBackColor = true;
        this.cmdIPDelete.Click += new System.EventHandler(this.cmdIPDelete_Click);
        //
        //cmdIPEdit
        //
        this.cmdIPEdit.Location = new System.Drawing.Point(649, 84);
        this.cmdIPEdit.Name = "cmdIPEdit";
        this.cmdIPEdit.Size = new System.Drawing.Size(81, 26);
        this.cmdIPEdit.TabIndex = 2;
        this.cmdIPEdit.Text = "Edit";
        this.cmdIPEdit.UseVisualStyleBackColor = true;
        this.cmdIPEdit.Click += new System.EventHandler(this.cmdIPEdit_Click);
        //
        //listViewIPs
        //
        this.listViewIPs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvHeaderRevision,
            this.lvHeaderName,
            this.lvHeaderVersion,
            this.lvHeaderFileName,
            this.colHeadWFName,
            this.lvHeaderCreationDate,
            this.lvHeaderCreationUser});
        this.listViewIPs.FullRowSelect = true;
        this.listViewIPs.HideSelection = false;
        this.listViewIPs.Location = new System.Drawing.Point(6, 15);
        this.listViewIPs.MultiSelect = false;
        this.listViewIPs.Name = "listViewIPs";
        this.listViewIPs.Size = new System.Drawing.Size(637, 139);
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
        this.lvHeaderFileName.Width = 150;
        //
        //colHeadWFName
        //
        this.colHeadWFName.Text = "Workflow";
        this.colHeadWFName.Width = 160;
        //
        //lvHeaderCreationDate
        //
        this.lvHeaderCreationDate.Text = "Creation Date";
        this.lvHeaderCreationDate.Width = 140;
        //
        //lvHeaderCreationUser
        //
        this.lvHeaderCreationUser.Text = "Created By";
        this.lvHeaderCreationUser.Width = 80;
        //
        //groupBox4
        //
        this.groupBox4.Controls.Add(this.cmdToDoReassign);
        this.groupBox4.Controls.Add(this.cmdToDoComplete);
        this.groupBox4.Controls.Add(this.cmdToDoTaskDetails);
        this.groupBox4.Controls.Add(this.cmdToDoShow);
        this.groupBox4.Controls.Add(this.cmdToDoRefresh);
        this.groupBox4.Controls.Add(this.lvToDoList);
        this.groupBox4.Location = new System.Drawing.Point(6, 551);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Size = new System.Drawing.Size(1118, 187);
        this.groupBox4.TabIndex = 3;
        this.groupBox4.TabStop = false;
        this.groupBox4.Text = "Task List";
        //
        //cmdToDoReassign
        //
        this.cmdToDoReassign.Location = new System.Drawing.Point(1030, 150);
        this.cmdToDoReassign.Name = "cmdToDoReassign";
        this.cmdToDoReassign.Size = new System.Drawing.Size(81, 26);
        this.cmdToDoReassign.TabIndex = 5;
        this.cmdToDoReassign.Text = "Reassign";
        this.cmdToDoReassign.UseVisualStyleBackColor = true;
        this.cmdToDoReassign.Click += new System.EventHandler(this.cmdToDoReassign_Click);
        //
        //cmdToDoComplete
        //
        this.cmdToDoComplete.Location = new System.Drawing.Point(1030, 118);
        this.cmdToDoComplete.Name = "cmdToDoComplete";
        this.cmdToDoComplete.Size = new System.Drawing.Size(81, 26);
        this.cmdToDoComplete.TabIndex = 4;
        this.cmdToDoComplete.Text = "Complete";
        this.cmdToDoComplete.UseVisualStyleBackColor = true;
        this.cmdToDoComplete.Click += new System.EventHandler(this.cmdToDoComplete_Click);
        //
        //cmdToDoTaskDetails
        //
        this.cmdToDoTaskDetails.Location = new System.Drawing.Point(1030, 83);
        this.cmdToDoTaskDetails.Name = "cmdToDoTaskDetails";
        this.cmdToDoTaskDetails.Size = new System.Drawing.Size(81, 26);
        this.cmdToDoTaskDetails.TabIndex = 3;
        this.cmdToDoTaskDetails.Text = "Task Details";
        this.cmdToDoTaskDetails.UseVisualStyleBackColor = true;
        this.cmdToDoTaskDetails.Click += new System.EventHandler(this.cmdToDoTaskDetails_Click);
        //
        //cmdToDoShow
        //
        this.cmdToDoShow.Location = new System.Drawing.Point(1030, 49);
        this.cmdToDoShow.Name = "cmdToDoShow";
        this.cmdToDoShow.Size = new System.Drawing.Size(81, 26);
        this.cmdToDoShow.TabIndex = 2;
        this.cmdToDoShow.Text = "Show";
        this.cmdToDoShow.UseVisualStyleBackColor = true;
        this.cmdToDoShow.Click += new System.EventHandler(this.cmdToDoShow_Click);
        //
        //cmdToDoRefresh
        //
        this.cmdToDoRefresh.Location = new System.Drawing.Point(1030, 21);
        this.cmdToDoRefresh.Name = "cmdToDoRefresh";
        this.cmdToDoRefresh.Size = new System.Drawing.Size(81, 26);
        this.cmdToDoRefresh.TabIndex = 1;
        this.cmdToDoRefresh.Text = "Refresh";
        this.cmdToDoRefresh.UseVisualStyleBackColor = true;
        this.cmdToDoRefresh.Click += new System.EventHandler(this.cmdToDoRefresh_Click);
        //
        //lvToDoList
        //
        this.lvToDoList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chToDoWFName,
            this.chToDoTaskName,
            this.chToDoTaskType,
            this.chToDoTargetDate,
            this.chToDoSourceType,
            this.chToDoSourceObject,
            this.chToDoTargetObject,
            this.chToDoMessage});
        this.lvToDoList.FullRowSelect = true;
        this.lvToDoList.HideSelection = false;
        this.lvToDoList.Location = new System.Drawing.Point(7, 16);
        this.lvToDoList.Name = "lvToDoList";
        this.lvToDoList.Size = new System.Drawing.Size(1017, 166);
        this.lvToDoList.TabIndex = 0;
        this.lvToDoList.UseCompatibleStateImageBehavior = false;
        this.lvToDoList.View = System.Windows.Forms.View.Details;
        this.lvToDoList.SelectedIndexChanged += new System.EventHandler(this.lvToDoList_SelectedIndexChanged);
        this.lvToDoList.DoubleClick += new System.EventHandler(this.lvToDoList_RunTask);
        //
        //chToDoWFName
        //
        this.chToDoWFName.Text = "Workflow";
        this.chToDoWFName.Width = 120;
        //
        //chToDoTaskName
        //
        this.chToDoTaskName.Text = "Task Name";
        this.chToDoTaskName.Width = 120;
        //
        //chToDoTaskType
        //
        this.chToDoTaskType.Text = "Task Type";
        this.chToDoTaskType.Width = 100;
        //
        //chToDoTargetDate
        //
        this.chToDoTargetDate.Text = "Target Date";
        this.chToDoTargetDate.Width = 120;
        //
        //chToDoSourceType
        //
        this.chToDoSourceType.Text = "Source Type";
        this.chToDoSourceType.Width = 100;
        //
        //chToDoSourceObject
        //
        this.chToDoSourceObject.Text = "Source Object";
        this.chToDoSourceObject.Width = 120;
        //
        //chToDoTargetObject
        //
        this.chToDoTargetObject.Text = "Target Object";
        this.chToDoTargetObject.Width = 120;
        //
        //chToDoMessage
        //
        this.chToDoMessage.Text = "Message";
        this.chToDoMessage.Width = 200;
        //
        //cmdExit
        //
        this.cmdExit.Location = new System.Drawing.Point(1131, 707);
        this.cmdExit.Name = "cmdExit";
        this.cmdExit.Size = new System.Drawing.Size(81, 26);
        this.cmdExit.TabIndex = 4;
        this.cmdExit.Text = "E&xit";
        this.cmdExit.UseVisualStyleBackColor = true;
        this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
        //
        //timerToDoList
        //
        this.timerToDoList.Tick += new System.EventHandler(this.timerToDoList_Tick);
        //
        //ProductsFormWF
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1221, 738);
        this.Controls.Add(this.cmdExit);
        this.Controls.Add(this.groupBox4);
        this.Controls.Add(this.GroupBox3);
        this.Controls.Add(this.GroupBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProductsFormWF";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Products and Parts View";
        this.GroupBox1.ResumeLayout(false);
        this.GroupBox3.ResumeLayout(false);
        this.GroupBox3.PerformLayout();
        this.GroupBox2.ResumeLayout(false);
        this.GroupBox6.ResumeLayout(false);
        this.GroupBox5.ResumeLayout(false);
        this.groupBox4.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
