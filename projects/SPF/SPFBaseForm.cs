/*
 * Provides a Windows Forms base class that keeps a login user, that user's settings and a
 * current-factory value, and gives derived forms helpers for choosing files into text boxes and
 * for saving a CAD file. The constructor that takes a user reads the settings from it, and the
 * session and configuration-item properties pass through that same user. All the open helpers
 * share one OpenFileDialog. Each call resets Title, Filter, FilterIndex and FileName before
 * showing it, but it sets InitialDirectory only when a start path is known, so otherwise the value
 * from an earlier call stays in place.
 */
using System;
using System.Windows.Forms;
using System.IO;

using SPF.Client.Schema.Interface;


public class SPFBaseForm : Form
{
    /// <summary>
    /// Read once in the constructor from the user's settings and kept for derived forms; it stays
    /// null when the parameterless constructor is used.
    /// </summary>
    protected string mstrCurrentFactorySetting;
    RENVATECSettings mobjRENVATECSettings;
    RENVATECLoginUser mobjRENVATECLoginUser;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The one dialog reused by every Select and Browse helper, so settings left by one call can
    /// carry into the next.
    /// </summary>
    internal OpenFileDialog OpenFileDialog1;

    /// <summary>
    /// This constructor leaves the login user null. SPFSession, RENVATECLoginUser and
    /// CreateConfigurationItem then fail or return null, so it suits only the designer or forms
    /// that never touch the session.
    /// </summary>
    public SPFBaseForm()
    {
        InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
    }

    public SPFBaseForm(RENVATECLoginUser pobjLoginUser)
    {
        InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);

        this.mobjRENVATECLoginUser = pobjLoginUser;
        // A null user fails here with a NullReferenceException before any settings are read.
        this.mobjRENVATECSettings = this.mobjRENVATECLoginUser.RENVATECSettings;

        this.mstrCurrentFactorySetting = this.mobjRENVATECSettings.GetRENVATECSettingsKey(".//CurrentFactory");
    }

    protected SPF.Client.Administration.SPFSession SPFSession
    {
        get
        {
            return this.mobjRENVATECLoginUser.IObject.SPFSession;
        }
    }

    protected RENVATECLoginUser RENVATECLoginUser
    {
        get
        {
            return this.mobjRENVATECLoginUser;
        }
    }

    protected IObject CreateConfigurationItem
    {
        get
        {
            return this.mobjRENVATECLoginUser.CreateConfigurationItem;
        }
    }

    /// <summary>
    /// A null file returns at once with no dialog shown.
    /// </summary>
    protected void SaveCADFile(ISPFFile pobjISPFFile)
    {
        if (pobjISPFFile == null)
            return;
        SaveFileDialog objSaveDialog = new SaveFileDialog();
        objSaveDialog.FileName = pobjISPFFile.SPFLocalFileName;
        objSaveDialog.Filter = "CAD files (*.CAD)|*.CAD|All files (*.*)|*.*";
        objSaveDialog.FilterIndex = 1;
        objSaveDialog.RestoreDirectory = true;

        // The start folder is used only if it still exists on disk; otherwise the dialog's own
        // default folder applies.
        if (!String.IsNullOrEmpty(pobjISPFFile.SPFLocalDirectory) &&
            Directory.Exists(pobjISPFFile.SPFLocalDirectory))
        {
            objSaveDialog.InitialDirectory = pobjISPFFile.SPFLocalDirectory;
        }

        if (objSaveDialog.ShowDialog() == DialogResult.OK)
        {
            string strFilePath = objSaveDialog.FileName;
            // Only the directory part of the chosen path reaches Download, and the file name
            // picked in the dialog is not passed on.
            pobjISPFFile.Download(new FileInfo(strFilePath).DirectoryName);
        }
    }

    protected void SelectModelFile(TextBox txtFileTextBox)
    {
        OpenFileDialog1.Title = "Select a CAD Model file";
        if (!String.IsNullOrEmpty(txtFileTextBox.Text))
        {
            // The folder comes from the current text, so a text that is not a valid path makes
            // FileInfo throw to the caller.
            OpenFileDialog1.InitialDirectory = new FileInfo(txtFileTextBox.Text).DirectoryName;
        }

        OpenFileDialog1.Filter = "XML files (*.XML)|*.XML|All files (*.*)|*.*";
        OpenFileDialog1.FilterIndex = 1;
        OpenFileDialog1.RestoreDirectory = true;
        // This clears the designer's placeholder name "OpenFileDialog1" and any earlier selection,
        // so the dialog opens with an empty name box.
        OpenFileDialog1.FileName = "";

        // On cancel the text box keeps its old value.
        if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
        {
            txtFileTextBox.Text = OpenFileDialog1.FileName;
        }
    }

    protected void SelectFromCADFile(TextBox txtFileTextBox)
    {
        string initialDirectory = string.Empty;

        if (!String.IsNullOrEmpty(txtFileTextBox.Text))
        {
            initialDirectory = new FileInfo(txtFileTextBox.Text).DirectoryName;
        }

        // BrowseCADFile returns an empty string on cancel, and the check below then leaves the
        // text box unchanged.
        string resultFilename = BrowseCADFile(initialDirectory);
        if (!String.IsNullOrEmpty(resultFilename))
        {
            txtFileTextBox.Text = resultFilename;
        }
    }

    /// <summary>
    /// Returns the full selected path, or string.Empty if the user cancels.
    /// </summary>
    protected string BrowseCADFile(string pstrInitialDirectory)
    {
        string returnVal = string.Empty;

        OpenFileDialog1.Title = "Select a CAD file";

        if (!string.IsNullOrEmpty(pstrInitialDirectory))
        {
            OpenFileDialog1.InitialDirectory = pstrInitialDirectory;
        }

        OpenFileDialog1.Filter = "PCDMIS Files (*.CAD, *.DRAW)|*.CAD;*.DRAW|Desktop CAD Files " +
                                    "(*.DES)|*.DES|AUTOCAD Files (*.dxf, *.dwg)|*.dxf;*.dwg|IGES Files " +
                                    "(*.igs, *.iges)|*.igs;*.iges|STEP Files (*.stp, *.step)|*.stp;*.step|" +
                                    "STL Files (*.stl)|*.stl|Wavefront Files (*.obj)|*.obj|VDAFS Files (*.vda)" +
                                    "|*.vda|XYZ Files (*.xyz)|*.xyz|CATIA4 Files (*.mod*, *.exp, *.iso, *.cat)" +
                                    "|*.mod*;*.exp;*.iso;*.cat|CATIA5 Files (*.catpart, *.catproduct)" +
                                    "|*.catpart;*.catproduct|CATIA6 Files (*.3dxml)" +
                                    "|*.3dxml|JT Files (*.jt)|*.jt" +
                                    "|Parasolid Files (*.x_t, *.x_b,*.xmt_txt,*.xmt_bin) |*.x_t;*.x_b;*.xmt_txt;*.xmt_bin|" +
                                    "Pro/Engineer Files (*.prt*, *.asm*, *.xpr, *.xas)" +
                                    "|*.prt*;*.asm*;*.xpr*;*.xas*|Unigraphics Files " +
                                    "(*.prt)|*.prt|ACIS Files (*.sat, *.sab)|*.sat;*.sab|SolidWorks " +
                                    "(*.sldprt,*.sldasm) |*.sldprt;*.sldasm|Solid Edge Files" +
                                    " (*.par,*.asm)|*.par;*.asm|Autodesk Inventor (*.ipt, *.iam)" +
                                    "|*.ipt;*.iam|DataView File (*.as3)|*.as3|All files (*.*)|*.*";

        // Filter indexes start at 1, and the list above has 22 entries, so 22 preselects the last
        // one, "All files (*.*)".
        OpenFileDialog1.FilterIndex = 22;
        OpenFileDialog1.RestoreDirectory = true;
        OpenFileDialog1.FileName = "";

        if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
        {
            returnVal = OpenFileDialog1.FileName;
        }

        return returnVal;
    }

    protected void SelectRoutineFile(TextBox txtRoutineFile)
    {
        OpenFileDialog1.Title = "Select a measurement routine file";
        if (!String.IsNullOrEmpty(txtRoutineFile.Text))
        {
            OpenFileDialog1.InitialDirectory = new FileInfo(txtRoutineFile.Text).DirectoryName;
        }

        OpenFileDialog1.Filter = "Measurement routine files (*.PRG)|*.PRG|All files (*.*)|*.*";
        OpenFileDialog1.FilterIndex = 1;
        OpenFileDialog1.RestoreDirectory = true;
        OpenFileDialog1.FileName = "";
        if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
        {
            txtRoutineFile.Text = OpenFileDialog1.FileName;
        }
    }

    protected void SelectInspectionPlanFile(TextBox txtInspectionPlanFile)
    {
        OpenFileDialog1.Title = "Select an inspection plan file";
        if (!String.IsNullOrEmpty(txtInspectionPlanFile.Text))
        {
            OpenFileDialog1.InitialDirectory = new FileInfo(txtInspectionPlanFile.Text).DirectoryName;
        }

        OpenFileDialog1.Filter = "Inspection plan files (*.XML,*.IP)|*.XML;*.IP|All files (*.*)|*.*";
        OpenFileDialog1.FilterIndex = 1;
        OpenFileDialog1.RestoreDirectory = true;
        OpenFileDialog1.FileName = "";
        if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
        {
            txtInspectionPlanFile.Text = OpenFileDialog1.FileName;
        }
    }

    /// <summary>
    /// The finally block makes sure the base Form is disposed even if disposing the container
    /// throws.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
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

    /// <summary>
    /// Both constructors call this first, so OpenFileDialog1 exists before any helper uses it. The
    /// layout is suspended and resumed around the property assignments so the form does not lay
    /// itself out once per change.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        this.OpenFileDialog1 = new OpenFileDialog();
        this.SuspendLayout();
        //
        // OpenFileDialog1
        //
        this.OpenFileDialog1.FileName = "OpenFileDialog1";
        //
        // SPFBaseForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 273);
        this.Name = "SPFBaseForm";
        this.Text = "SPFBaseForm";
        this.ResumeLayout(false);
    }

}
