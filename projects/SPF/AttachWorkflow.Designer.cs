using System;
using System.Diagnostics;
using System.Windows.Forms;

public partial class AttachWorkflow : SPFBaseForm
{
	private System.ComponentModel.IContainer components;
	internal System.Windows.Forms.GroupBox GroupBox1;
	internal System.Windows.Forms.ListView lsvWorkflow;
	internal System.Windows.Forms.Button cmdAssign;
	internal System.Windows.Forms.Button cmdCancel;
	internal System.Windows.Forms.ColumnHeader ColumnHeader2;
	internal System.Windows.Forms.ColumnHeader ColumnHeader3;
	internal System.Windows.Forms.GroupBox GroupBox2;
	internal System.Windows.Forms.GroupBox GroupBox3;
	internal System.Windows.Forms.ListView lvWorkflowDetails;
	internal System.Windows.Forms.ColumnHeader lvHeaderStepNo;
	internal System.Windows.Forms.ColumnHeader lvHeaderStepName;
	internal System.Windows.Forms.ColumnHeader lvHeaderAssignTo;
	internal System.Windows.Forms.ColumnHeader ColumnHeader4;
	internal System.Windows.Forms.ColumnHeader lvHeaderStepType;
	internal System.Windows.Forms.ColumnHeader lvHeaderDuration;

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

	[DebuggerStepThrough()]
	private void InitializeComponent()
    {
		this.cmdAssign = new System.Windows.Forms.Button();
		this.cmdCancel = new System.Windows.Forms.Button();
		this.GroupBox2 = new System.Windows.Forms.GroupBox();
		this.GroupBox3 = new System.Windows.Forms.GroupBox();
		this.lvWorkflowDetails = new System.Windows.Forms.ListView();
		this.lvHeaderStepNo = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderStepName = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderStepType = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderAssignTo = new System.Windows.Forms.ColumnHeader();
		this.lvHeaderDuration = new System.Windows.Forms.ColumnHeader();
		this.GroupBox1 = new System.Windows.Forms.GroupBox();
		this.lsvWorkflow = new System.Windows.Forms.ListView();
		this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
		this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
		this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
		this.GroupBox2.SuspendLayout();
		this.GroupBox3.SuspendLayout();
		this.GroupBox1.SuspendLayout();
		this.SuspendLayout();
		//
		//cmdAssign
		//
		this.cmdAssign.Location = new System.Drawing.Point(879, 344);
		this.cmdAssign.Name = "cmdAssign";
		this.cmdAssign.Size = new System.Drawing.Size(75, 30);
		this.cmdAssign.TabIndex = 1;
		this.cmdAssign.Text = "Assign";
		this.cmdAssign.UseVisualStyleBackColor = true;
		this.cmdAssign.Click += new System.EventHandler(this.cmdAssign_Click);
		//
		//cmdCancel
		//
		this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cmdCancel.Location = new System.Drawing.Point(960, 344);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(75, 30);
		this.cmdCancel.TabIndex = 2;
		this.cmdCancel.Text = "Cancel";
		this.cmdCancel.UseVisualStyleBackColor = true;
		this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
		//
		//GroupBox2
		//
		this.GroupBox2.Controls.Add(this.GroupBox3);
		this.GroupBox2.Controls.Add(this.GroupBox1);
		this.GroupBox2.Location = new System.Drawing.Point(0, 0);
		this.GroupBox2.Name = "GroupBox2";
		this.GroupBox2.Size = new System.Drawing.Size(1047, 340);
		this.GroupBox2.TabIndex = 3;
		this.GroupBox2.TabStop = false;
		//
		//GroupBox3
		//
		this.GroupBox3.Controls.Add(this.lvWorkflowDetails);
		this.GroupBox3.Location = new System.Drawing.Point(518, 13);
		this.GroupBox3.Name = "GroupBox3";
		this.GroupBox3.Size = new System.Drawing.Size(522, 322);
		this.GroupBox3.TabIndex = 1;
		this.GroupBox3.TabStop = false;
		this.GroupBox3.Text = "Workflow Detail";
		//
		//lvWorkflowDetails
		//
		this.lvWorkflowDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
		this.lvHeaderStepNo,
		this.lvHeaderStepName,
		this.lvHeaderStepType,
		this.lvHeaderAssignTo,
		this.lvHeaderDuration
	});
		this.lvWorkflowDetails.Location = new System.Drawing.Point(7, 16);
		this.lvWorkflowDetails.Name = "lvWorkflowDetails";
		this.lvWorkflowDetails.Size = new System.Drawing.Size(508, 300);
		this.lvWorkflowDetails.TabIndex = 0;
		this.lvWorkflowDetails.UseCompatibleStateImageBehavior = false;
		this.lvWorkflowDetails.View = System.Windows.Forms.View.Details;
		this.lvWorkflowDetails.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvWorkflowDetails_ColumnClick);
		//
		//lvHeaderStepNo
		//
		this.lvHeaderStepNo.Text = "Step";
		this.lvHeaderStepNo.Width = 50;
		//
		//lvHeaderStepName
		//
		this.lvHeaderStepName.Text = "Task Name";
		this.lvHeaderStepName.Width = 180;
		//
		//lvHeaderStepType
		//
		this.lvHeaderStepType.Text = "Type";
		this.lvHeaderStepType.Width = 75;
		//
		//lvHeaderAssignTo
		//
		this.lvHeaderAssignTo.Text = "Assign To";
		this.lvHeaderAssignTo.Width = 130;
		//
		//lvHeaderDuration
		//
		this.lvHeaderDuration.Text = "Duration";
		//
		//GroupBox1
		//
		this.GroupBox1.Controls.Add(this.lsvWorkflow);
		this.GroupBox1.Location = new System.Drawing.Point(2, 12);
		this.GroupBox1.Name = "GroupBox1";
		this.GroupBox1.Size = new System.Drawing.Size(511, 322);
		this.GroupBox1.TabIndex = 0;
		this.GroupBox1.TabStop = false;
		this.GroupBox1.Tag = "";
		this.GroupBox1.Text = "Workflow List";
		//
		//lsvWorkflow
		//
		this.lsvWorkflow.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
		this.ColumnHeader2,
		this.ColumnHeader3,
		this.ColumnHeader4
	});
		this.lsvWorkflow.FullRowSelect = true;
		this.lsvWorkflow.HideSelection = false;
		this.lsvWorkflow.Location = new System.Drawing.Point(6, 16);
		this.lsvWorkflow.MultiSelect = false;
		this.lsvWorkflow.Name = "lsvWorkflow";
		this.lsvWorkflow.Size = new System.Drawing.Size(500, 300);
		this.lsvWorkflow.TabIndex = 0;
		this.lsvWorkflow.UseCompatibleStateImageBehavior = false;
		this.lsvWorkflow.View = System.Windows.Forms.View.Details;
		this.lsvWorkflow.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvWorkflow_ColumnClick);
		this.lsvWorkflow.SelectedIndexChanged += new System.EventHandler(this.lsvWorkflow_SelectedIndexChanged);
		//
		//ColumnHeader2
		//
		this.ColumnHeader2.Text = "Workflow Name";
		this.ColumnHeader2.Width = 230;
		//
		//ColumnHeader3
		//
		this.ColumnHeader3.Text = "Creation Date";
		this.ColumnHeader3.Width = 130;
		//
		//ColumnHeader4
		//
		this.ColumnHeader4.Text = "Created By";
		this.ColumnHeader4.Width = 130;
		//
		//AttachWorkflow
		//
		this.AcceptButton = this.cmdAssign;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new System.Drawing.Size(1051, 379);
		this.Controls.Add(this.GroupBox2);
		this.Controls.Add(this.cmdCancel);
		this.Controls.Add(this.cmdAssign);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "AttachWorkflow";
		this.ShowIcon = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Assign Tasks";
		this.Load += new System.EventHandler(this.AttachWorkflow_Load);
		this.GroupBox2.ResumeLayout(false);
		this.GroupBox3.ResumeLayout(false);
		this.GroupBox1.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
