partial class SPFLogin
{
    private System.ComponentModel.IContainer components = null;

    internal System.Windows.Forms.Button btnLogIn;
    internal System.Windows.Forms.TextBox txtBoxServerHost;
    internal System.Windows.Forms.Label Label3;
    internal System.Windows.Forms.TextBox txtBoxPassword;
    internal System.Windows.Forms.Label Label2;
    internal System.Windows.Forms.TextBox txtBoxUserName;
    internal System.Windows.Forms.Label Label1;
    internal System.Windows.Forms.TextBox txtSiteName;
    internal System.Windows.Forms.Label Label4;
    internal System.Windows.Forms.GroupBox GroupBox1;
    internal System.Windows.Forms.Button btnCancel;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.btnLogIn = new System.Windows.Forms.Button();
        this.txtBoxServerHost = new System.Windows.Forms.TextBox();
        this.Label3 = new System.Windows.Forms.Label();
        this.txtBoxPassword = new System.Windows.Forms.TextBox();
        this.Label2 = new System.Windows.Forms.Label();
        this.txtBoxUserName = new System.Windows.Forms.TextBox();
        this.Label1 = new System.Windows.Forms.Label();
        this.txtSiteName = new System.Windows.Forms.TextBox();
        this.Label4 = new System.Windows.Forms.Label();
        this.GroupBox1 = new System.Windows.Forms.GroupBox();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        this.GroupBox1.SuspendLayout();
        // 
        // btnLogIn
        // 
        this.btnLogIn.Location = new System.Drawing.Point(178, 145);
        this.btnLogIn.Name = "btnLogIn";
        this.btnLogIn.Size = new System.Drawing.Size(83, 28);
        this.btnLogIn.TabIndex = 5;
        this.btnLogIn.Text = "OK";
        this.btnLogIn.UseVisualStyleBackColor = true;
        this.btnLogIn.Click += new System.EventHandler(this.btnLogIn_Click);
        // 
        // txtBoxServerHost
        // 
        this.txtBoxServerHost.Location = new System.Drawing.Point(91, 71);
        this.txtBoxServerHost.Name = "txtBoxServerHost";
        this.txtBoxServerHost.Size = new System.Drawing.Size(254, 20);
        this.txtBoxServerHost.TabIndex = 2;
        // 
        // Label3
        // 
        this.Label3.AutoSize = true;
        this.Label3.Location = new System.Drawing.Point(15, 74);
        this.Label3.Name = "Label3";
        this.Label3.Size = new System.Drawing.Size(66, 13);
        this.Label3.TabIndex = 11;
        this.Label3.Text = "Server Host:";
        // 
        // txtBoxPassword
        // 
        this.txtBoxPassword.Location = new System.Drawing.Point(91, 45);
        this.txtBoxPassword.Name = "txtBoxPassword";
        this.txtBoxPassword.PasswordChar = '*';
        this.txtBoxPassword.Size = new System.Drawing.Size(254, 20);
        this.txtBoxPassword.TabIndex = 1;
        // 
        // Label2
        // 
        this.Label2.AutoSize = true;
        this.Label2.Location = new System.Drawing.Point(15, 48);
        this.Label2.Name = "Label2";
        this.Label2.Size = new System.Drawing.Size(56, 13);
        this.Label2.TabIndex = 9;
        this.Label2.Text = "Password:";
        // 
        // txtBoxUserName
        // 
        this.txtBoxUserName.Location = new System.Drawing.Point(91, 15);
        this.txtBoxUserName.Name = "txtBoxUserName";
        this.txtBoxUserName.Size = new System.Drawing.Size(254, 20);
        this.txtBoxUserName.TabIndex = 0;
        // 
        // Label1
        // 
        this.Label1.AutoSize = true;
        this.Label1.Location = new System.Drawing.Point(15, 18);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(63, 13);
        this.Label1.TabIndex = 7;
        this.Label1.Text = "User Name:";
        // 
        // txtSiteName
        // 
        this.txtSiteName.Location = new System.Drawing.Point(91, 99);
        this.txtSiteName.Name = "txtSiteName";
        this.txtSiteName.Size = new System.Drawing.Size(254, 20);
        this.txtSiteName.TabIndex = 3;
        // 
        // Label4
        // 
        this.Label4.AutoSize = true;
        this.Label4.Location = new System.Drawing.Point(15, 99);
        this.Label4.Name = "Label4";
        this.Label4.Size = new System.Drawing.Size(59, 13);
        this.Label4.TabIndex = 14;
        this.Label4.Text = "Site Name:";
        // 
        // GroupBox1
        // 
        this.GroupBox1.Controls.Add(this.Label1);
        this.GroupBox1.Controls.Add(this.txtBoxUserName);
        this.GroupBox1.Controls.Add(this.txtSiteName);
        this.GroupBox1.Controls.Add(this.Label2);
        this.GroupBox1.Controls.Add(this.Label4);
        this.GroupBox1.Controls.Add(this.txtBoxPassword);
        this.GroupBox1.Controls.Add(this.Label3);
        this.GroupBox1.Controls.Add(this.txtBoxServerHost);
        this.GroupBox1.Location = new System.Drawing.Point(2, 4);
        this.GroupBox1.Name = "GroupBox1";
        this.GroupBox1.Size = new System.Drawing.Size(351, 135);
        this.GroupBox1.TabIndex = 18;
        this.GroupBox1.TabStop = false;
        // 
        // btnCancel
        // 
        this.btnCancel.Location = new System.Drawing.Point(268, 145);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(83, 28);
        this.btnCancel.TabIndex = 19;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // SPFLogin
        // 
        this.AcceptButton = this.btnLogIn;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(363, 181);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.GroupBox1);
        this.Controls.Add(this.btnLogIn);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SPFLogin";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Logon Information";
        this.GroupBox1.ResumeLayout(false);
        this.GroupBox1.PerformLayout();
        this.ResumeLayout(false);
    }
}
