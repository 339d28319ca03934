using System;
using System.Windows.Forms;

/// <summary>
/// Shows an error to the user: the innermost message, with the outer messages below it.
/// </summary>
public static class ExceptionDialog
{
    public static void ShowException(Exception pobjException, SPF.Client.SPFWindowsClient pobjClient)
    {
        string strMessage = HelperModule.GetInnerException(pobjException).Message;
        for (Exception ex = pobjException; ex != null && ex.InnerException != null; ex = ex.InnerException)
            strMessage += Environment.NewLine + Environment.NewLine + ex.Message;
        MessageBox.Show(strMessage, pobjClient != null ? pobjClient.Name : "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
}
