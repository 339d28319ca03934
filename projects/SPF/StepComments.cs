using System.Windows.Forms;

/// <summary>
/// Asks for the comments on a workflow step and the message to the next step.
/// </summary>
public class StepComments : Form
{
    private readonly TextBox txtComments = new TextBox { Multiline = true, Height = 60 };
    private readonly TextBox txtMsgToNextStep = new TextBox { Multiline = true, Height = 60 };

    public StepComments(string pstrStepDescription)
    {
        DialogLayout.Build(this, "Step: " + pstrStepDescription, DialogLayout.Caption("Comments"), txtComments, DialogLayout.Caption("Message to next step"), txtMsgToNextStep);
        ClientSize = new System.Drawing.Size(400, 240);
    }

    public string Comments => txtComments.Text;

    public string MsgToNextStep => txtMsgToNextStep.Text;
}
