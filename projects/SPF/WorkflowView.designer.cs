partial class WorkflowView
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
        this.cmdCancel = new System.Windows.Forms.Button();
        this.GroupBox2 = new System.Windows.Forms.GroupBox();
        this.lvWorkflowDetails = new System.Windows.Forms.ListView();
        this.lvHeaderStepNo = new System.Windows.Forms.ColumnHeader();
        this.lvHeaderStepName = new System.Windows.Forms.ColumnHeader();
        this.lvHeaderStepType = new System.Windows.Forms.ColumnHeader();
        this.lvHeaderAssignTo = new System.Windows.Forms.ColumnHeader();
        this.lvHeaderDuration = new System.Windows.Forms.ColumnHeader();
        this.lvHeader4StepMessage = new System.Windows.Forms.ColumnHeader();
        this.GroupBox2.SuspendLayout();
        this.SuspendLayout();
        //
        //cmdCancel
        //
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(684, 345);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 30);
        this.cmdCancel.TabIndex = 2;
        this.cmdCancel.Text = "Close";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        //
        //GroupBox2
        //
        this.GroupBox2.Controls.Add(this.lvWorkflowDetails);
        this.GroupBox2.Location = new System.Drawing.Point(0, 0);
        this.GroupBox2.Name = "GroupBox2";
        this.GroupBox2.Size = new System.Drawing.Size(770, 340);
        this.GroupBox2.TabIndex = 3;
        this.GroupBox2.TabStop = false;
        //
        //lvWorkflowDetails
        //
        this.lvWorkflowDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.lvHeaderStepNo,
			this.lvHeaderStepName,
			this.lvHeaderStepType,
			this.lvHeaderAssignTo,
			this.lvHeaderDuration,
			this.lvHeader4StepMessage
		});
        this.lvWorkflowDetails.Location = new System.Drawing.Point(6, 12);
        this.lvWorkflowDetails.Name = "lvWorkflowDetails";
        this.lvWorkflowDetails.Size = new System.Drawing.Size(758, 322);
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
        this.lvHeaderStepName.Width = 250;
        //
        //lvHeaderStepType
        //
        this.lvHeaderStepType.Text = "Type";
        this.lvHeaderStepType.Width = 70;
        //
        //lvHeaderAssignTo
        //
        this.lvHeaderAssignTo.Text = "Assign To";
        this.lvHeaderAssignTo.Width = 120;
        //
        //lvHeaderDuration
        //
        this.lvHeaderDuration.Text = "Duration";
        //
        //lvHeader4StepMessage
        //
        this.lvHeader4StepMessage.Text = "Step Message";
        this.lvHeader4StepMessage.Width = 250;
        //
        //WorkflowView
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(773, 379);
        this.Controls.Add(GroupBox2);
        this.Controls.Add(cmdCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "WorkflowView";
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Workflow Information";
        this.Load += new System.EventHandler(this.WorkflowView_Load);
        this.GroupBox2.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    internal System.Windows.Forms.Button cmdCancel;
    internal System.Windows.Forms.GroupBox GroupBox2;
    internal System.Windows.Forms.ListView lvWorkflowDetails;
    internal System.Windows.Forms.ColumnHeader lvHeaderStepNo;
    internal System.Windows.Forms.ColumnHeader lvHeaderStepName;
    internal System.Windows.Forms.ColumnHeader lvHeaderAssignTo;
    internal System.Windows.Forms.ColumnHeader lvHeader4StepMessage;
    internal System.Windows.Forms.ColumnHeader lvHeaderStepType;
    internal System.Windows.Forms.ColumnHeader lvHeaderDuration;

    #endregion
}
