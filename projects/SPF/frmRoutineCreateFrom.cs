/*
 * Offers two independent choices: create from the selected routine or from a file, and use the
 * current revision or the selected one. Each pair of radio buttons sits in its own group box, so
 * each pair excludes only its own partner. CreateFromRevision turns the revision choice into the
 * enum the caller uses.
 */
using System.Windows.Forms;

/// <summary>
/// Asks where a new measurement routine comes from: the selected routine or a routine file, and
/// from which revision of the part.
/// </summary>
public class frmRoutineCreateFrom : Form
{
    internal readonly RadioButton rdbSelectedRoutine = new RadioButton { Text = "Selected routine", Checked = true, AutoSize = true };
    internal readonly RadioButton rdbFile = new RadioButton { Text = "Routine file", AutoSize = true };
    internal readonly TextBox txtRoutineFile = new TextBox();
    private readonly RadioButton rdbCurrentRevision;
    private readonly RadioButton rdbSelectedRevision;

    public frmRoutineCreateFrom(string pstrSelectedRevision, string pstrCurrentRevision)
    {
        // Each revision label ends with the revision text, e.g. "(B)", after its resource caption.
        rdbCurrentRevision = new RadioButton { Text = Resources.SPFMMSResources.RevisionCurrentRevision + " (" + pstrCurrentRevision + ")", Checked = true, AutoSize = true };
        // When the selected revision equals the current one, this option is disabled and the
        // current revision stays checked.
        rdbSelectedRevision = new RadioButton { Text = Resources.SPFMMSResources.RevisionSelectedRevision + " (" + pstrSelectedRevision + ")", AutoSize = true, Enabled = pstrSelectedRevision != pstrCurrentRevision };
        var browse = new Button { Text = "Browse..." };
        browse.Click += (s, e) =>
        {
            // Picking a file fills the text box and also switches the choice to Routine file.
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Routine files (*.PRG)|*.PRG|All files (*.*)|*.*" })
                if (dlg.ShowDialog(this) == DialogResult.OK) { txtRoutineFile.Text = dlg.FileName; rdbFile.Checked = true; }
        };
        var revisions = new GroupBox { Text = "Revision", Height = 70 };
        var create = new GroupBox { Text = "Create from", Height = 70 };
        // A separate container per pair lets one radio button of each group be checked at the same
        // time.
        create.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Controls = { rdbSelectedRoutine, rdbFile } });
        revisions.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Controls = { rdbCurrentRevision, rdbSelectedRevision } });
        // Build widens both group boxes and the text box to 360.
        DialogLayout.Build(this, "Create Routine from", create, txtRoutineFile, browse, revisions);
        ClientSize = new System.Drawing.Size(400, 300);
    }

    /// <summary>
    /// Anything other than a checked selected-revision button, including the default, yields
    /// FromCurrentRevision.
    /// </summary>
    public SPF.ProductFormCreateFromRevisions CreateFromRevision => rdbSelectedRevision.Checked
        ? SPF.ProductFormCreateFromRevisions.FromSelectedRevision
        : SPF.ProductFormCreateFromRevisions.FromCurrentRevision;
}
