/*
 * A modal dialog collects a product name, a CAD file path, a factory scope and an access level,
 * and returns them through a result object owned by the caller. Load sets defaults of all
 * factories and public access, then fills the factory and user lists. Shown raises a flag that
 * lets later list checks rebuild the selections. The input handlers call checkOKToCreate to enable
 * or disable Create. On Create, a CADInterfaceResult with a new GUID is stored in the caller's
 * result object and the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SPF;
using SPF.Client.Schema.Collection;

public class ProductsFormCADCreate : CADInterfaceBase
{

	/// <summary>
	/// Leaves mobjProductsFormResult unset; only the other constructor supplies the object that
	/// Create writes into.
	/// </summary>
	public ProductsFormCADCreate() : base()
	{
		Shown += new System.EventHandler(this.CADCreate_Shown);
		Load += new System.EventHandler(this.CADCreate_Load);
		InitializeComponent();
		Cannoli.Colors.ApplyTheme(this);
	}

	public ProductsFormCADCreate(RENVATECLoginUser pobjLoginUser, SPF.ProductsFormResult pobjProductsFormResult) : base(pobjLoginUser)
	{
		Shown += new System.EventHandler(this.CADCreate_Shown);
		Load += new System.EventHandler(this.CADCreate_Load);
		InitializeComponent();
		Cannoli.Colors.ApplyTheme(this);
		mobjProductsFormResult = pobjProductsFormResult;
	}

	/// <summary>
	/// The CAD path box is disabled, so its text changes only through Browse or Clear. Factories
	/// are listed before users because PopulateUserList takes the factory selection, which is still
	/// null here.
	/// </summary>
	private void CADCreate_Load(object sender, System.EventArgs e)
	{
		this.txtCADFile.Enabled = false;
		this.cmdClearCAD.Enabled = false;
		this.cmdCreate.Enabled = false;
		this.rdbAllFactories.Checked = true;
		this.rdbRestricted.Checked = false;
		PopulateFactoryList(this.lstFactories, mobjFactoriesSelected);
		this.rdbPublic.Checked = true;
		this.rdbPrivate.Checked = false;
		mobjAllUsers = PopulateUserList(mobjFactoriesSelected, lstUsers, mobjUsersSelected);
	}

	/// <summary>
	/// Until this flag is set, ItemCheck events raised while Load fills the lists leave the
	/// selection dictionaries untouched.
	/// </summary>
	private void CADCreate_Shown(object sender, System.EventArgs e)
	{
		this.Cursor = Cursors.Default;
		mbFormShown = true;
	}

	private void cmdCreate_Click(System.Object sender, System.EventArgs e)
	{
		// Disabling Create first keeps a second click from building another result while this one
		// is handled.
		cmdCreate.Enabled = false;

		try
		{
			CADInterfaceResult objCADResult = new CADInterfaceResult();
			// Each successful Create gets a fresh GUID string as its product ID.
			objCADResult.ProductID = Guid.NewGuid().ToString();
			objCADResult.ProductName = this.txtPartName.Text;
			objCADResult.CADFile = this.txtCADFile.Text;
			objCADResult.ScopeRestricted = this.rdbRestricted.Checked;
			// Factories are collected only for a restricted scope, and users only for private
			// access; otherwise these properties are not set here.
			if (rdbRestricted.Checked)
			{
				objCADResult.SelectedFactories = GetSelectedFactories(this.lstFactories);
			}
			objCADResult.PublicAccess = this.rdbPublic.Checked;
			if (!rdbPublic.Checked)
			{
				// Checked rows are mapped back through mobjAllUsers, the list that
				// PopulateUserList last returned.
				objCADResult.SelectedUsers = GetSelectedUsers(lstUsers, mobjAllUsers);
			}

			mobjProductsFormResult.FormAction = ProductFormAction.CADCreate;
			mobjProductsFormResult.CADInterfaceResult = objCADResult;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		catch (System.Exception ex)
		{
			// On a modal form, setting DialogResult also closes it, so a failure ends the dialog
			// with Cancel after the error is shown.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			ExceptionDialog.ShowException(ex, new SPF.Client.SPFWindowsClient());
		}
	}

	private void cmdCancel_Click(System.Object sender, System.EventArgs e)
	{
		this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	}

	private void cmdClearCAD_Click(System.Object sender, System.EventArgs e)
	{
		txtCADFile.Text = "";
		cmdClearCAD.Enabled = false;
		checkOKToCreate();
	}

	private void txtPartName_TextChanged(System.Object sender, System.EventArgs e)
	{
		checkOKToCreate();
	}

	private void cmdBrowseCAD_Click(System.Object sender, System.EventArgs e)
	{
		// SelectFromCADFile writes the chosen path into the text box, and Clear is enabled only if
		// a path results.
		SelectFromCADFile(txtCADFile);

		cmdClearCAD.Enabled = !string.IsNullOrEmpty(txtCADFile.Text);
		checkOKToCreate();
	}

	private void txtCADFile_TextChanged(System.Object sender, System.EventArgs e)
	{
		checkOKToCreate();
	}

	private void lstFactories_ItemCheck(System.Object sender, System.Windows.Forms.ItemCheckEventArgs e)
	{
		if (mbFormShown)
		{
			// The event arrives before the item's check state changes, so e is passed along to
			// give the new state. The user list is then rebuilt, which keeps mobjAllUsers matched
			// to the rows that lstUsers shows.
			mobjFactoriesSelected = UpdateSelectedFactories(e, lstFactories);
			this.mobjAllUsers = PopulateUserList(mobjFactoriesSelected, lstUsers, mobjUsersSelected);
			checkOKToCreate();
		}
	}

	private void lstUsers_ItemCheck(System.Object sender, System.Windows.Forms.ItemCheckEventArgs e)
	{
		if (mbFormShown)
		{
			mobjUsersSelected = UpdateSelectedUsers(e, lstUsers, mobjAllUsers);
			checkOKToCreate();
		}
	}

	private void rdbPublic_CheckedChanged(object sender, EventArgs e)
	{
		// The user list can be edited only while Private is chosen.
		if (rdbPublic.Checked)
		{
			lstUsers.Enabled = false;
		}
		else
		{
			lstUsers.Enabled = true;
		}
		checkOKToCreate();
	}

	private void rdbAllFactories_CheckedChanged(object sender, EventArgs e)
	{
		// The factory list can be edited only while Restricted is chosen.
		if (rdbAllFactories.Checked)
		{
			lstFactories.Enabled = false;
		}
		else
		{
			lstFactories.Enabled = true;
		}
		checkOKToCreate();
	}

	private void rdbRestricted_CheckedChanged(object sender, EventArgs e)
	{
		checkOKToCreate();
	}

	private void rdbPrivate_CheckedChanged(object sender, EventArgs e)
	{
		checkOKToCreate();
	}

	private void checkOKToCreate()
	{
		bool bOKToCreate;

		// The first test fails only when both boxes are empty. For example, name "Bracket" with no
		// file passes, and an empty name with an empty path fails.
		bOKToCreate = !(string.IsNullOrEmpty(txtCADFile.Text) && string.IsNullOrEmpty(txtPartName.Text));
		if (bOKToCreate)
		{
			//Must select at least 1 factory if the Restricted button is checked.
			if (this.rdbRestricted.Checked)
			{
				if (mobjFactoriesSelected == null || mobjFactoriesSelected.Count < 1)
				{
					bOKToCreate = false;
				}
			}
			//Must select at least 1 user if the Private radio button is checked.
			if (rdbPrivate.Checked)
			{
				if (mobjUsersSelected == null || mobjUsersSelected.Count < 1)
				{
					bOKToCreate = false;
				}
			}
		}
		// Create stays enabled only if every test above passed.
		cmdCreate.Enabled = bOKToCreate;
	}

#region "ProductsFormCADCreate Generated Code"
#region " Windows Form Designer generated code "

	//Form overrides dispose to clean up the component list.
	[System.Diagnostics.DebuggerNonUserCode()]
	protected override void Dispose(bool disposing)
	{
		try {
			if (disposing && components != null)
				components.Dispose();
		}
		finally {
			base.Dispose(disposing);
		}
	}

	//Required by the Windows Form Designer
	private System.ComponentModel.IContainer components;
	internal System.Windows.Forms.GroupBox GroupBox1;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.Button cmdCreate;
	internal System.Windows.Forms.GroupBox GroupBox2;
	private System.Windows.Forms.TextBox txtPartName;
	internal System.Windows.Forms.Label Label1;
	private System.Windows.Forms.Button cmdClearCAD;
	private System.Windows.Forms.Button cmdBrowseCAD;
	private System.Windows.Forms.TextBox txtCADFile;
	internal System.Windows.Forms.Label Label2;
	internal System.Windows.Forms.GroupBox GroupBox4;
	private System.Windows.Forms.CheckedListBox lstUsers;
	private System.Windows.Forms.RadioButton rdbPrivate;
	private System.Windows.Forms.RadioButton rdbPublic;
	internal System.Windows.Forms.GroupBox GroupBox3;
	private System.Windows.Forms.CheckedListBox lstFactories;
	private System.Windows.Forms.RadioButton rdbRestricted;
	private System.Windows.Forms.RadioButton rdbAllFactories;

	//NOTE: The following procedure is required by the Windows Form Designer
	//It can be modified using the Windows Form Designer.  
	//Do not modify it using the code editor.
	[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
		this.GroupBox1 = new System.Windows.Forms.GroupBox();
		this.GroupBox4 = new System.Windows.Forms.GroupBox();
		this.lstUsers = new System.Windows.Forms.CheckedListBox();
		this.rdbPrivate = new System.Windows.Forms.RadioButton();
		this.rdbPublic = new System.Windows.Forms.RadioButton();
		this.GroupBox2 = new System.Windows.Forms.GroupBox();
		this.cmdClearCAD = new System.Windows.Forms.Button();
		this.cmdBrowseCAD = new System.Windows.Forms.Button();
		this.txtCADFile = new System.Windows.Forms.TextBox();
		this.Label2 = new System.Windows.Forms.Label();
		this.txtPartName = new System.Windows.Forms.TextBox();
		this.Label1 = new System.Windows.Forms.Label();
		this.GroupBox3 = new System.Windows.Forms.GroupBox();
		this.lstFactories = new System.Windows.Forms.CheckedListBox();
		this.rdbRestricted = new System.Windows.Forms.RadioButton();
		this.rdbAllFactories = new System.Windows.Forms.RadioButton();
		this.cmdCancel = new System.Windows.Forms.Button();
		this.cmdCreate = new System.Windows.Forms.Button();
		this.GroupBox1.SuspendLayout();
		this.GroupBox4.SuspendLayout();
		this.GroupBox2.SuspendLayout();
		this.GroupBox3.SuspendLayout();
		this.SuspendLayout();
		// 
		// GroupBox1
		// 
		this.GroupBox1.Controls.Add(this.GroupBox4);
		this.GroupBox1.Controls.Add(this.GroupBox2);
		this.GroupBox1.Controls.Add(this.GroupBox3);
		this.GroupBox1.Controls.Add(this.cmdCancel);
		this.GroupBox1.Controls.Add(this.cmdCreate);
		this.GroupBox1.Location = new System.Drawing.Point(1, -2);
		this.GroupBox1.Name = "GroupBox1";
		this.GroupBox1.Size = new System.Drawing.Size(626, 433);
		this.GroupBox1.TabIndex = 0;
		this.GroupBox1.TabStop = false;
		// 
		// GroupBox4
		// 
		this.GroupBox4.Controls.Add(this.lstUsers);
		this.GroupBox4.Controls.Add(this.rdbPrivate);
		this.GroupBox4.Controls.Add(this.rdbPublic);
		this.GroupBox4.Location = new System.Drawing.Point(318, 177);
		this.GroupBox4.Name = "GroupBox4";
		this.GroupBox4.Size = new System.Drawing.Size(301, 209);
		this.GroupBox4.TabIndex = 11;
		this.GroupBox4.TabStop = false;
		this.GroupBox4.Text = "Data Access Level";
		// 
		// lstUsers
		// 
		this.lstUsers.CheckOnClick = true;
		this.lstUsers.FormattingEnabled = true;
		this.lstUsers.Location = new System.Drawing.Point(17, 76);
		this.lstUsers.Name = "lstUsers";
		this.lstUsers.Size = new System.Drawing.Size(279, 124);
		this.lstUsers.TabIndex = 2;
		this.lstUsers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstUsers_ItemCheck);
		// 
		// rdbPrivate
		// 
		this.rdbPrivate.AutoSize = true;
		this.rdbPrivate.Location = new System.Drawing.Point(16, 45);
		this.rdbPrivate.Name = "rdbPrivate";
		this.rdbPrivate.Size = new System.Drawing.Size(58, 17);
		this.rdbPrivate.TabIndex = 1;
		this.rdbPrivate.TabStop = true;
		this.rdbPrivate.Text = "Private";
		this.rdbPrivate.UseVisualStyleBackColor = true;
		this.rdbPrivate.CheckedChanged += new System.EventHandler(this.rdbPrivate_CheckedChanged);
		// 
		// rdbPublic
		// 
		this.rdbPublic.AutoSize = true;
		this.rdbPublic.Location = new System.Drawing.Point(16, 21);
		this.rdbPublic.Name = "rdbPublic";
		this.rdbPublic.Size = new System.Drawing.Size(54, 17);
		this.rdbPublic.TabIndex = 0;
		this.rdbPublic.TabStop = true;
		this.rdbPublic.Text = "Public";
		this.rdbPublic.UseVisualStyleBackColor = true;
		this.rdbPublic.CheckedChanged += new System.EventHandler(this.rdbPublic_CheckedChanged);
		// 
		// GroupBox2
		// 
		this.GroupBox2.Controls.Add(this.cmdClearCAD);
		this.GroupBox2.Controls.Add(this.cmdBrowseCAD);
		this.GroupBox2.Controls.Add(this.txtCADFile);
		this.GroupBox2.Controls.Add(this.Label2);
		this.GroupBox2.Controls.Add(this.txtPartName);
		this.GroupBox2.Controls.Add(this.Label1);
		this.GroupBox2.Location = new System.Drawing.Point(3, 7);
		this.GroupBox2.Name = "GroupBox2";
		this.GroupBox2.Size = new System.Drawing.Size(616, 162);
		this.GroupBox2.TabIndex = 5;
		this.GroupBox2.TabStop = false;
		// 
		// cmdClearCAD
		// 
		this.cmdClearCAD.Location = new System.Drawing.Point(440, 118);
		this.cmdClearCAD.Name = "cmdClearCAD";
		this.cmdClearCAD.Size = new System.Drawing.Size(84, 32);
		this.cmdClearCAD.TabIndex = 7;
		this.cmdClearCAD.Text = "Clear";
		this.cmdClearCAD.UseVisualStyleBackColor = true;
		this.cmdClearCAD.Click += new System.EventHandler(this.cmdClearCAD_Click);
		// 
		// cmdBrowseCAD
		// 
		this.cmdBrowseCAD.Location = new System.Drawing.Point(530, 118);
		this.cmdBrowseCAD.Name = "cmdBrowseCAD";
		this.cmdBrowseCAD.Size = new System.Drawing.Size(80, 32);
		this.cmdBrowseCAD.TabIndex = 1;
		this.cmdBrowseCAD.Text = "Browse...";
		this.cmdBrowseCAD.UseVisualStyleBackColor = true;
		this.cmdBrowseCAD.Click += new System.EventHandler(this.cmdBrowseCAD_Click);
		// 
		// txtCADFile
		// 
		this.txtCADFile.Location = new System.Drawing.Point(19, 92);
		this.txtCADFile.Name = "txtCADFile";
		this.txtCADFile.Size = new System.Drawing.Size(591, 20);
		this.txtCADFile.TabIndex = 5;
		this.txtCADFile.TextChanged += new System.EventHandler(this.txtCADFile_TextChanged);
		// 
		// Label2
		// 
		this.Label2.AutoSize = true;
		this.Label2.Location = new System.Drawing.Point(19, 75);
		this.Label2.Name = "Label2";
		this.Label2.Size = new System.Drawing.Size(51, 13);
		this.Label2.TabIndex = 4;
		this.Label2.Text = "CAD File:";
		// 
		// txtPartName
		// 
		this.txtPartName.Location = new System.Drawing.Point(19, 42);
		this.txtPartName.Name = "txtPartName";
		this.txtPartName.Size = new System.Drawing.Size(591, 20);
		this.txtPartName.TabIndex = 0;
		this.txtPartName.TextChanged += new System.EventHandler(this.txtPartName_TextChanged);
		// 
		// Label1
		// 
		this.Label1.AutoSize = true;
		this.Label1.Location = new System.Drawing.Point(19, 21);
		this.Label1.Name = "Label1";
		this.Label1.Size = new System.Drawing.Size(76, 13);
		this.Label1.TabIndex = 2;
		this.Label1.Text = "Product name:";
		// 
		// GroupBox3
		// 
		this.GroupBox3.Controls.Add(this.lstFactories);
		this.GroupBox3.Controls.Add(this.rdbRestricted);
		this.GroupBox3.Controls.Add(this.rdbAllFactories);
		this.GroupBox3.Location = new System.Drawing.Point(11, 177);
		this.GroupBox3.Name = "GroupBox3";
		this.GroupBox3.Size = new System.Drawing.Size(301, 209);
		this.GroupBox3.TabIndex = 10;
		this.GroupBox3.TabStop = false;
		this.GroupBox3.Text = "Data Scope";
		// 
		// lstFactories
		// 
		this.lstFactories.CheckOnClick = true;
		this.lstFactories.FormattingEnabled = true;
		this.lstFactories.Location = new System.Drawing.Point(17, 76);
		this.lstFactories.Name = "lstFactories";
		this.lstFactories.Size = new System.Drawing.Size(279, 124);
		this.lstFactories.TabIndex = 2;
		this.lstFactories.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstFactories_ItemCheck);
		// 
		// rdbRestricted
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
		// rdbAllFactories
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
		// cmdCancel
		// 
		this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cmdCancel.Location = new System.Drawing.Point(539, 392);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(80, 32);
		this.cmdCancel.TabIndex = 4;
		this.cmdCancel.Text = "Cancel";
		this.cmdCancel.UseVisualStyleBackColor = true;
		this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
		// 
		// cmdCreate
		// 
		this.cmdCreate.Location = new System.Drawing.Point(453, 392);
		this.cmdCreate.Name = "cmdCreate";
		this.cmdCreate.Size = new System.Drawing.Size(80, 32);
		this.cmdCreate.TabIndex = 3;
		this.cmdCreate.Text = "Create...";
		this.cmdCreate.UseVisualStyleBackColor = true;
		this.cmdCreate.Click += new System.EventHandler(this.cmdCreate_Click);
		// 
		// ProductsFormCADCreate
		// 
		this.AcceptButton = this.cmdCreate;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new System.Drawing.Size(629, 433);
		this.Controls.Add(this.GroupBox1);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ProductsFormCADCreate";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Create";
		this.GroupBox1.ResumeLayout(false);
		this.GroupBox4.ResumeLayout(false);
		this.GroupBox4.PerformLayout();
		this.GroupBox2.ResumeLayout(false);
		this.GroupBox2.PerformLayout();
		this.GroupBox3.ResumeLayout(false);
		this.GroupBox3.PerformLayout();
		this.ResumeLayout(false);
	}

#endregion
#endregion
	/// <summary>
	/// Supplied by the caller and written only on a successful Create.
	/// </summary>
	private SPF.ProductsFormResult mobjProductsFormResult;
	private bool mbFormShown = false;
	//Keep track of the factories that are selected,
	//because if a user has also been selected prior to
	//adding or removing a factory from the selected
	//list, there is going to be the possibility of removing
	//the selected user, so we're going to reselect the users
	//every time a new factory is selected or deselected so that
	//we can maintain compatibility between the Factory and
	//User lists.
	private IObjectDictionary mobjFactoriesSelected = null;
	/// <summary>
	/// The full user set from the last PopulateUserList call, used to turn checked rows into user
	/// entries.
	/// </summary>
	private IObjectDictionary mobjAllUsers = null;
	private IObjectDictionary mobjUsersSelected = null;
}
