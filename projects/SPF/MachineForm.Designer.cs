using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SPF.Client;

public partial class MachineForm : SPFBaseForm
{
    public MachineForm()
    {
        Load += MachineForm_Load;
        InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
    }

    public MachineForm(RENVATECLoginUser pobjLoginUser, RENVATECSession pobjSession, RENVATECMachine pobjMachine) : base(pobjLoginUser)
    {
        Load += MachineForm_Load;
        InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
        mobjSession = pobjSession;
        mobjOrigSelectedMachine = pobjMachine;
    }

    // Form overrides dispose to clean up the component list.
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

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    internal System.Windows.Forms.GroupBox GroupBox1;

    internal System.Windows.Forms.TreeView tvwFactoryMachine;
    internal System.Windows.Forms.Button cmdOK;
    internal System.Windows.Forms.Button cmdCancel;
    private IContainer components;
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        GroupBox1 = new System.Windows.Forms.GroupBox();
        cmdCancel = new System.Windows.Forms.Button();
        cmdOK = new System.Windows.Forms.Button();
        tvwFactoryMachine = new System.Windows.Forms.TreeView();
        GroupBox1.SuspendLayout();
        SuspendLayout();
        // 
        // GroupBox1
        // 
        GroupBox1.Controls.Add(cmdCancel);
        GroupBox1.Controls.Add(cmdOK);
        GroupBox1.Controls.Add(tvwFactoryMachine);
        GroupBox1.Location = new System.Drawing.Point(2, 0);
        GroupBox1.Name = "GroupBox1";
        GroupBox1.Size = new System.Drawing.Size(401, 467);
        GroupBox1.TabIndex = 0;
        GroupBox1.TabStop = false;
        // 
        // cmdCancel
        // 
        cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cmdCancel.Location = new System.Drawing.Point(308, 428);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new System.Drawing.Size(85, 33);
        cmdCancel.TabIndex = 4;
        cmdCancel.Text = "Cancel";
        cmdCancel.UseVisualStyleBackColor = true;
        cmdCancel.Click += new EventHandler(cmdCancel_Click);
        // 
        // cmdOK
        // 
        cmdOK.Location = new System.Drawing.Point(217, 428);
        cmdOK.Name = "cmdOK";
        cmdOK.Size = new System.Drawing.Size(85, 33);
        cmdOK.TabIndex = 3;
        cmdOK.Text = "OK";
        cmdOK.UseVisualStyleBackColor = true;
        cmdOK.Click += new EventHandler(cmdOK_Click);
        // 
        // tvwFactoryMachine
        // 
        tvwFactoryMachine.HideSelection = false;
        tvwFactoryMachine.Location = new System.Drawing.Point(3, 12);
        tvwFactoryMachine.Name = "tvwFactoryMachine";
        tvwFactoryMachine.Size = new System.Drawing.Size(395, 410);
        tvwFactoryMachine.TabIndex = 0;
        tvwFactoryMachine.AfterSelect += new TreeViewEventHandler(tvwFactoryMachine_AfterSelect);
        tvwFactoryMachine.DoubleClick += new EventHandler(tvwFactoryMachine_DoubleClick);
        // 
        // MachineForm
        // 
        AcceptButton = cmdOK;
        AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = cmdCancel;
        ClientSize = new System.Drawing.Size(406, 470);
        Controls.Add(GroupBox1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "MachineForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Select a machine from factories";
        GroupBox1.ResumeLayout(false);
        ResumeLayout(false);
    }
}
