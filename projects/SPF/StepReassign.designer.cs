partial class StepReassign
{
    private System.ComponentModel.IContainer components;

    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    #region Windows Form Designer generated code

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.GroupBox1 = new System.Windows.Forms.GroupBox();
        this.Label2 = new System.Windows.Forms.Label();
        this.Label1 = new System.Windows.Forms.Label();
        this.cmbRoles = new System.Windows.Forms.ComboBox();
        this.cmbUsers = new System.Windows.Forms.ComboBox();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.cmdOK = new System.Windows.Forms.Button();
        this.GroupBox1.SuspendLayout();
        this.SuspendLayout();
        //
        //GroupBox1
        //
        this.GroupBox1.Controls.Add(Label2);
        this.GroupBox1.Controls.Add(Label1);
        this.GroupBox1.Controls.Add(cmbRoles);
        this.GroupBox1.Controls.Add(cmbUsers);
        this.GroupBox1.Location = new System.Drawing.Point(4, 5);
        this.GroupBox1.Name = "GroupBox1";
        this.GroupBox1.Size = new System.Drawing.Size(437, 183);
        this.GroupBox1.TabIndex = 0;
        this.GroupBox1.TabStop = false;
        //
        //Label2
        //
        this.Label2.AutoSize = true;
        this.Label2.Location = new System.Drawing.Point(22, 105);
        this.Label2.Name = "Label2";
        this.Label2.Size = new System.Drawing.Size(90, 13);
        this.Label2.TabIndex = 3;
        this.Label2.Text = "Re-Assign to role:";
        //
        //Label1
        //
        this.Label1.AutoSize = true;
        this.Label1.Location = new System.Drawing.Point(22, 44);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(93, 13);
        this.Label1.TabIndex = 2;
        this.Label1.Text = "Re-Assign to user:";
        //
        //cmbRoles
        //
        this.cmbRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbRoles.FormattingEnabled = true;
        this.cmbRoles.Location = new System.Drawing.Point(150, 102);
        this.cmbRoles.Name = "cmbRoles";
        this.cmbRoles.Size = new System.Drawing.Size(263, 21);
        this.cmbRoles.TabIndex = 1;
        this.cmbRoles.SelectedIndexChanged += new System.EventHandler(this.cmbRoles_SelectedIndexChanged);
        //
        //cmbUsers
        //
        this.cmbUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbUsers.FormattingEnabled = true;
        this.cmbUsers.Location = new System.Drawing.Point(150, 40);
        this.cmbUsers.Name = "cmbUsers";
        this.cmbUsers.Size = new System.Drawing.Size(263, 21);
        this.cmbUsers.TabIndex = 0;
        this.cmbUsers.SelectedIndexChanged += new System.EventHandler(this.cmbUsers_SelectedIndexChanged);
        //
        //cmdCancel
        //
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(343, 196);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(90, 28);
        this.cmdCancel.TabIndex = 1;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        //
        //cmdOK
        //
        this.cmdOK.Location = new System.Drawing.Point(247, 196);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(90, 28);
        this.cmdOK.TabIndex = 2;
        this.cmdOK.Text = "OK";
        this.cmdOK.UseVisualStyleBackColor = true;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        //
        //StepReassign
        //
        this.AcceptButton = this.cmdOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(442, 229);
        this.Controls.Add(cmdOK);
        this.Controls.Add(cmdCancel);
        this.Controls.Add(GroupBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "StepReassign";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Reassign task";
        this.GroupBox1.ResumeLayout(false);
        this.GroupBox1.PerformLayout();
        this.ResumeLayout(false);
    }
    internal System.Windows.Forms.GroupBox GroupBox1;
    internal System.Windows.Forms.Label Label2;
    internal System.Windows.Forms.Label Label1;
    internal System.Windows.Forms.ComboBox cmbRoles;
    internal System.Windows.Forms.ComboBox cmbUsers;
    internal System.Windows.Forms.Button cmdCancel;
    internal System.Windows.Forms.Button cmdOK;

    #endregion
}
