/*
 * Runs an external CAD conversion executable on a CAD file and returns the path of the XML file it
 * is expected to write next to that file. The tool's path comes from a file dialog shown when it
 * is first needed, and that choice is then cached. The form also shows a wait dialog that listens
 * to its sub-task status and error events, and DisplayWaitDialog must be called before
 * CloseWaitDialog.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using SPF;
using SPF.Utilities;
using SPF.Client;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;

public class CADConversion : SPFBaseForm
{
    private string mstrCADConversionTool = string.Empty; 
    
    public CADConversion()
    {
    }

    /// <summary>
    /// While no tool has been chosen, each read opens the file dialog. If the user cancels, the
    /// getter returns an empty string.
    /// </summary>
    public string CADConversionTool
    {
        get
        {
            GetCADConversionTool();
            return mstrCADConversionTool;
        }
    }

    public string ConvertCADFile(string pstrCADToolCommand, string pstrCADFile)
    {
        if (!File.Exists(pstrCADFile))
            throw new Exception("CAD file not found, file='" + pstrCADFile + "'");

        if (!File.Exists(pstrCADToolCommand))
            throw new Exception("CAD Conversion tool not found, command='" + pstrCADToolCommand + "'");
        
        FileInfo fiCADToolCommand = new FileInfo(pstrCADToolCommand);
        FileInfo fiCADFile = new FileInfo(pstrCADFile);

        // For example, the file C:\parts\Arm.SLDPRT gives the argument
        // -CreateCADFile="C:\parts\Arm.SLDPRT".
        string parameters = string.Format("-CreateCADFile=\"{0}\"", pstrCADFile);

        // The tool is started by its bare file name, with the working directory set to the tool's
        // own folder.
        int returnValue = ExecCMDP(fiCADToolCommand.Name, fiCADToolCommand.DirectoryName, parameters);
        
        // The XML output is looked for at the CAD path with its extension changed to ".XML", so
        // Arm.SLDPRT maps to Arm.XML.
        string strConvertedCADXmlFilePath = fiCADFile.FullName.Replace(fiCADFile.Extension, ".XML");

        if (string.IsNullOrEmpty(strConvertedCADXmlFilePath) || !File.Exists(strConvertedCADXmlFilePath) || returnValue != 0)
        {
            throw new Exception("Failed to convert CAD file " + pstrCADFile);
        }

        return strConvertedCADXmlFilePath;
    }

    public int ExecCMDP(string pstrExecutableName, string pstrWorkingDir, string pstrArguments)
    {
        int iRetVal = 0;
        Process myProcess = new Process();

        myProcess.StartInfo.FileName = pstrExecutableName;
        myProcess.StartInfo.WorkingDirectory = pstrWorkingDir;
        myProcess.StartInfo.Arguments = pstrArguments;
        myProcess.Start();
        // Blocks the calling thread until the tool exits.
        myProcess.WaitForExit();

        do
        {
            Thread.Sleep(5);
        }
        while (myProcess.HasExited != true);

        // A non-zero exit code raises an exception instead of being returned to the caller.
        if (myProcess.ExitCode == 0)
        {
            iRetVal = 0;
        }
        else
        {
            iRetVal = myProcess.ExitCode;
            throw new Exception("Failed to run command with error " + Marshal.GetLastWin32Error());
        }
        

        return iRetVal;
    }

    private void GetCADConversionTool() 
    { 
        if (string.IsNullOrEmpty(mstrCADConversionTool))
        {
            OpenFileDialog browseDialog = new OpenFileDialog();
            browseDialog.Title = "Select a CAD Conversion Tool";
            browseDialog.Filter = "Executable files (*.EXE)|*.EXE|All files (*.*)|*.*";
            browseDialog.FilterIndex = 1;
            browseDialog.RestoreDirectory = true;
            browseDialog.FileName = "";

            if (browseDialog.ShowDialog() == DialogResult.OK)
            {
                mstrCADConversionTool = browseDialog.FileName;
            }
        }
    }

    public string BroseCADFile()
    {
        return BrowseCADFile(string.Empty);
    }

    private WaitDialog mfrmWait;

    public void DisplayWaitDialog(Control ParentForm, string pstrMessage)
    {
        mfrmWait = new WaitDialog(ParentForm, pstrMessage);
        mfrmWait.BringToFront();
        // The wait dialog's handlers are attached, so status and errors raised as sub-task events
        // show up in the dialog.
        SubTaskStatusChanged += new SubTaskStatusChangedEventHandler(mfrmWait.SubTaskStatusChangedHandler);
        SubTaskErrorRaised += new SubTaskErrorRaisedEventHandler(mfrmWait.SubTaskErrorRaisedHandler);
        mfrmWait.Show(ParentForm);
    }

    public void CloseWaitDialog()
    {
        mfrmWait.Close();
        // Removing handlers with new delegate instances works because delegates compare equal when
        // they have the same target and method.
        SubTaskStatusChanged -= new SubTaskStatusChangedEventHandler(mfrmWait.SubTaskStatusChangedHandler);
        SubTaskErrorRaised -= new SubTaskErrorRaisedEventHandler(mfrmWait.SubTaskErrorRaisedHandler);
        // An exception the dialog captured from a sub-task error is thrown again here, after the
        // dialog is closed and its handlers are removed.
        if (mfrmWait.SubTaskException != null)
        {
            throw mfrmWait.SubTaskException;
        }
        mfrmWait = null;
    }

    #region events
    private delegate void SubTaskErrorRaisedEventHandler(object sender, SPF.ErrorEventArgs e);
    private delegate void SubTaskStatusChangedEventHandler(object sender, SPF.MessageEventArgs e);
    event SubTaskStatusChangedEventHandler SubTaskStatusChanged;
    event SubTaskErrorRaisedEventHandler SubTaskErrorRaised; 
    #endregion

    
}
