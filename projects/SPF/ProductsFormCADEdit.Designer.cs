using Cannoli;

public partial class ProductsFormCADEdit : CADInterfaceBase
{
    //Form overrides dispose to clean up the component list.
    [System.Diagnostics.DebuggerNonUserCode()]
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
    private System.ComponentModel.IContainer components;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.GroupBox1 = new System.Windows.Forms.GroupBox();
        this.Label3 = new System.Windows.Forms.Label();
        this.cmdClearCAD = new System.Windows.Forms.Button();
        this.cmdBrowseCAD = new System.Windows.Forms.Button();
        this.txtCADFile = new System.Windows.Forms.TextBox();
        this.txtPartName = new System.Windows.Forms.TextBox();
        this.Label2 = new System.Windows.Forms.Label();
        this.Label1 = new System.Windows.Forms.Label();
        this.cmdEdit = new System.Windows.Forms.Button();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.GroupBox3 = new System.Windows.Forms.GroupBox();
        this.lstFactories = new System.Windows.Forms.CheckedListBox();
        this.rdbRestricted = new System.Windows.Forms.RadioButton();
        this.rdbAllFactories = new System.Windows.Forms.RadioButton();
        this.GroupBox4 = new System.Windows.Forms.GroupBox();
        this.lstUsers = new System.Windows.Forms.CheckedListBox();
        this.rdbPrivate = new System.Windows.Forms.RadioButton();
        this.rdbPublic = new System.Windows.Forms.RadioButton();
        this.GroupBox1.SuspendLayout();
        this.GroupBox3.SuspendLayout();
        this.GroupBox4.SuspendLayout();
        this.SuspendLayout();
        //
        //GroupBox1
        //
        this.GroupBox1.Controls.Add(this.Label3);
        this.GroupBox1.Controls.Add(this.cmdClearCAD);
        this.GroupBox1.Controls.Add(this.cmdBrowseCAD);
        this.GroupBox1.Controls.Add(this.txtCADFile);
        this.GroupBox1.Controls.Add(this.txtPartName);
        this.GroupBox1.Controls.Add(this.Label2);
        this.GroupBox1.Controls.Add(this.Label1);
        this.GroupBox1.Location = new System.Drawing.Point(2, -3);
        this.GroupBox1.Name = "GroupBox1";
        this.GroupBox1.Size = new System.Drawing.Size(547, 147);
        this.GroupBox1.TabIndex = 0;
        this.GroupBox1.TabStop = false;
        //
        //Label3
        //
        this.Label3.AutoSize = true;
        this.Label3.Location = new System.Drawing.Point(21, 106);
        this.Label3.Name = "Label3";
        this.Label3.Size = new System.Drawing.Size(224, 13);
        this.Label3.TabIndex = 17;
        this.Label3.Text = "(Note: this file will replace the original CAD file)";
        //
        //cmdClearCAD
        //
        this.cmdClearCAD.Location = new System.Drawing.Point(386, 106);
        this.cmdClearCAD.Name = "cmdClearCAD";
        this.cmdClearCAD.Size = new System.Drawing.Size(74, 30);
        this.cmdClearCAD.TabIndex = 16;
        this.cmdClearCAD.Text = "Clear";
        this.cmdClearCAD.UseVisualStyleBackColor = true;
        this.cmdClearCAD.Click += new System.EventHandler(this.cmdClearCAD_Click);
        //
        //cmdBrowseCAD
        //
        this.cmdBrowseCAD.Location = new System.Drawing.Point(462, 106);
        this.cmdBrowseCAD.Name = "cmdBrowseCAD";
        this.cmdBrowseCAD.Size = new System.Drawing.Size(74, 30);
        this.cmdBrowseCAD.TabIndex = 15;
        this.cmdBrowseCAD.Text = "Browse..";
        this.cmdBrowseCAD.UseVisualStyleBackColor = true;
        this.cmdBrowseCAD.Click += new System.EventHandler(this.cmdBrowseCAD_Click);
        //
        //txtCADFile
        //
        this.txtCADFile.Enabled = false;
        this.txtCADFile.Location = new System.Drawing.Point(16, 80);
        this.txtCADFile.Name = "txtCADFile";
        this.txtCADFile.Size = new System.Drawing.Size(520, 20);
        this.txtCADFile.TabIndex = 14;
        this.txtCADFile.TextChanged += new System.EventHandler(this.txtCADFile_TextChanged);
        //
        //txtPartName
        //
        this.txtPartName.Location = new System.Drawing.Point(16, 32);
        this.txtPartName.Name = "txtPartName";
        this.txtPartName.Size = new System.Drawing.Size(520, 20);
        this.txtPartName.TabIndex = 13;
        this.txtPartName.TextChanged += new System.EventHandler(this.txtPartName_TextChanged);
        //
        //Label2
        //
        this.Label2.AutoSize = true;
        this.Label2.Location = new System.Drawing.Point(16, 61);
        this.Label2.Name = "Label2";
        this.Label2.Size = new System.Drawing.Size(73, 13);
        this.Label2.TabIndex = 12;
        this.Label2.Text = "New CAD file:";
        //
        //Label1
        //
        this.Label1.AutoSize = true;
        this.Label1.Location = new System.Drawing.Point(16, 13);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(137, 13);
        this.Label1.TabIndex = 11;
        this.Label1.Text = "Enter new name to rename:";
        //
        //cmdEdit
        //
        this.cmdEdit.Location = new System.Drawing.Point(389, 394);
        this.cmdEdit.Name = "cmdEdit";
        this.cmdEdit.Size = new System.Drawing.Size(74, 30);
        this.cmdEdit.TabIndex = 5;
        this.cmdEdit.Text = "Save";
        this.cmdEdit.UseVisualStyleBackColor = true;
        this.cmdEdit.Click += new System.EventHandler(this.cmdOK_Click);
        //
        //cmdCancel
        //
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(469, 394);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(74, 30);
        this.cmdCancel.TabIndex = 4;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        //
        //GroupBox3
        //
        this.GroupBox3.Controls.Add(this.lstFactories);
        this.GroupBox3.Controls.Add(this.rdbRestricted);
        this.GroupBox3.Controls.Add(this.rdbAllFactories);
        this.GroupBox3.Location = new System.Drawing.Point(2, 150);
        this.GroupBox3.Name = "GroupBox3";
        this.GroupBox3.Size = new System.Drawing.Size(269, 238);
        this.GroupBox3.TabIndex = 9;
        this.GroupBox3.TabStop = false;
        this.GroupBox3.Text = "Data Scope";
        //
        //lstFactories
        //
        this.lstFactories.CheckOnClick = true;
        this.lstFactories.FormattingEnabled = true;
        this.lstFactories.Location = new System.Drawing.Point(16, 76);
        this.lstFactories.Name = "lstFactories";
        this.lstFactories.Size = new System.Drawing.Size(247, 154);
        this.lstFactories.TabIndex = 2;
        this.lstFactories.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstFactories_ItemCheck);
        //
        //rdbRestricted
        //
        this.rdbRestricted.AutoSize = true;
        this.rdbRestricted.Location = new System.Drawing.Point(17, 45);
        this.rdbRestricted.Name = "rdbRestricted";
        this.rdbRestricted.Size = new System.Drawing.Size(134, 17);
        this.rdbRestricted.TabIndex = 1;
        this.rdbRestricted.TabStop = true;
        this.rdbRestricted.Text = "Restricted to Factories:";
        this.rdbRestricted.UseVisualStyleBackColor = true;
        this.rdbRestricted.CheckedChanged += new System.EventHandler(this.rdbRestricted_CheckedChanged);
        //
        //rdbAllFactories
        //
        this.rdbAllFactories.AutoSize = true;
        this.rdbAllFactories.Location = new System.Drawing.Point(16, 21);
        this.rdbAllFactories.Name = "rdbAllFactories";
        this.rdbAllFactories.Size = new System.Drawing.Size(82, 17);
        this.rdbAllFactories.TabIndex = 0;
        this.rdbAllFactories.TabStop = true;
        this.rdbAllFactories.Text = "All Factories";
        this.rdbAllFactories.UseVisualStyleBackColor = true;
        this.rdbAllFactories.CheckedChanged += new System.EventHandler(this.rdbAllFactories_CheckedChanged);
        //
        //GroupBox4
        //
        this.GroupBox4.Controls.Add(this.lstUsers);
        this.GroupBox4.Controls.Add(this.rdbPrivate);
        this.GroupBox4.Controls.Add(this.rdbPublic);
        this.GroupBox4.Location = new System.Drawing.Point(279, 150);
        this.GroupBox4.Name = "GroupBox4";
        this.GroupBox4.Size = new System.Drawing.Size(270, 238);
        this.GroupBox4.TabIndex = 10;
        this.GroupBox4.TabStop = false;
        this.GroupBox4.Text = "Data Access Level";
        //
        //lstUsers
        //
        this.lstUsers.CheckOnClick = true;
        this.lstUsers.FormattingEnabled = true;
        this.lstUsers.Location = new System.Drawing.Point(16, 76);
        this.lstUsers.Name = "lstUsers";
        this.lstUsers.Size = new System.Drawing.Size(248, 154);
        this.lstUsers.TabIndex = 2;
        this.lstUsers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstUsers_ItemCheck);
        //
        //rdbPrivate
        //
        this.rdbPrivate.AutoSize = true;
        this.rdbPrivate.Location = new System.Drawing.Point(16, 46);
        this.rdbPrivate.Name = "rdbPrivate";
        this.rdbPrivate.Size = new System.Drawing.Size(58, 17);
        this.rdbPrivate.TabIndex = 1;
        this.rdbPrivate.Text = "Private";
        this.rdbPrivate.UseVisualStyleBackColor = true;
        this.rdbPrivate.CheckedChanged += new System.EventHandler(this.rdbPrivate_CheckedChanged);
        //
        //rdbPublic
        //
        this.rdbPublic.AutoSize = true;
        this.rdbPublic.Location = new System.Drawing.Point(16, 21);
        this.rdbPublic.Name = "rdbPublic";
        this.rdbPublic.Size = new System.Drawing.Size(54, 17);
        this.rdbPublic.TabIndex = 0;
        this.rdbPublic.Text = "Public";
        this.rdbPublic.UseVisualStyleBackColor = true;
        this.rdbPublic.CheckedChanged += new System.EventHandler(this.rdbPublic_CheckedChanged);
        //
        //ProductsFormCADEdit
        //
        this.AcceptButton = this.cmdEdit;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(552, 431);
        this.Controls.Add(this.GroupBox4);
        this.Controls.Add(this.GroupBox3);
        this.Controls.Add(this.GroupBox1);
        this.Controls.Add(this.cmdEdit);
        this.Controls.Add(this.cmdCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProductsFormCADEdit";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Edit";
        this.GroupBox1.ResumeLayout(false);
        this.GroupBox1.PerformLayout();
        this.GroupBox3.ResumeLayout(false);
        this.GroupBox3.PerformLayout();
        this.GroupBox4.ResumeLayout(false);
        this.GroupBox4.PerformLayout();
        this.ResumeLayout(false);

    }
    internal System.Windows.Forms.GroupBox GroupBox1;
    private System.Windows.Forms.Button cmdEdit;
    private System.Windows.Forms.Button cmdCancel;
    internal System.Windows.Forms.GroupBox GroupBox3;
    private System.Windows.Forms.CheckedListBox lstFactories;
    private System.Windows.Forms.RadioButton rdbRestricted;
    private System.Windows.Forms.RadioButton rdbAllFactories;
    internal System.Windows.Forms.GroupBox GroupBox4;
    private System.Windows.Forms.CheckedListBox lstUsers;
    private System.Windows.Forms.RadioButton rdbPrivate;
    private System.Windows.Forms.RadioButton rdbPublic;
    private System.Windows.Forms.Button cmdClearCAD;
    private System.Windows.Forms.Button cmdBrowseCAD;
    private System.Windows.Forms.TextBox txtCADFile;
    private System.Windows.Forms.TextBox txtPartName;
    internal System.Windows.Forms.Label Label2;
    internal System.Windows.Forms.Label Label1;
    internal System.Windows.Forms.Label Label3;
}
