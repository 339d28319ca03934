using System.Drawing;
namespace SPFMMSAdapter
{
    partial class frmCreateFrom 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ckbRevisions = new System.Windows.Forms.CheckedListBox();
            this.rdbRoutine = new System.Windows.Forms.RadioButton();
            this.rdbPlan = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.GroupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.groupBox2);
            this.GroupBox1.Controls.Add(this.rdbRoutine);
            this.GroupBox1.Controls.Add(this.rdbPlan);
            this.GroupBox1.ForeColor = System.Drawing.Color.White;
            this.GroupBox1.Location = new System.Drawing.Point(6, 9);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(382, 130);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Create";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ckbRevisions);
            this.groupBox2.Location = new System.Drawing.Point(197, 26);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(181, 85);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Revision";
            // 
            // ckbRevisions
            // 
            this.ckbRevisions.CheckOnClick = true;
            this.ckbRevisions.FormattingEnabled = true;
            this.ckbRevisions.Location = new System.Drawing.Point(9, 23);
            this.ckbRevisions.Name = "ckbRevisions";
            this.ckbRevisions.Size = new System.Drawing.Size(168, 49);
            this.ckbRevisions.TabIndex = 0;
            this.ckbRevisions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ckbRevisions_ItemCheck);
            // 
            // rdbRoutine
            // 
            this.rdbRoutine.AutoSize = true;
            this.rdbRoutine.ForeColor = System.Drawing.Color.White;
            this.rdbRoutine.Location = new System.Drawing.Point(32, 58);
            this.rdbRoutine.Name = "rdbRoutine";
            this.rdbRoutine.Size = new System.Drawing.Size(129, 17);
            this.rdbRoutine.TabIndex = 1;
            this.rdbRoutine.TabStop = true;
            this.rdbRoutine.Text = "Measurement Routine";
            this.rdbRoutine.UseVisualStyleBackColor = true;
            // 
            // rdbPlan
            // 
            this.rdbPlan.AutoSize = true;
            this.rdbPlan.ForeColor = System.Drawing.Color.White;
            this.rdbPlan.Location = new System.Drawing.Point(32, 26);
            this.rdbPlan.Name = "rdbPlan";
            this.rdbPlan.Size = new System.Drawing.Size(97, 17);
            this.rdbPlan.TabIndex = 0;
            this.rdbPlan.TabStop = true;
            this.rdbPlan.Text = "Inspection plan";
            this.rdbPlan.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(81)))), ((int)(((byte)(95)))));
            this.cmdOK.ForeColor = System.Drawing.Color.White;
            this.cmdOK.Location = new System.Drawing.Point(321, 163);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(67, 32);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(81)))), ((int)(((byte)(95)))));
            this.cmdCancel.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.Location = new System.Drawing.Point(248, 163);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(67, 32);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmCreateFrom
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            this.ClientSize = new System.Drawing.Size(395, 204);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateFrom";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create from Inspection Plan";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.RadioButton rdbRoutine;
        internal System.Windows.Forms.RadioButton rdbPlan;
        internal System.Windows.Forms.Button cmdOK;
        internal System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckedListBox ckbRevisions;
    }
}
