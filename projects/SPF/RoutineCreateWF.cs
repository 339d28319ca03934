using System.Windows.Forms;

/// <summary>
/// Asks how to create a measurement routine for a to-do item: a new routine, from the selected
/// routine (when allowed), or from a routine file.
/// </summary>
public class RoutineCreateWF : Form
{
    internal readonly RadioButton rdbNewRoutine = new RadioButton { Text = "New routine", Checked = true, AutoSize = true };
    internal readonly RadioButton rdbSelectedRoutine = new RadioButton { Text = "From the selected routine", AutoSize = true };
    internal readonly RadioButton rdbFile = new RadioButton { Text = "From a routine file", AutoSize = true };
    internal readonly TextBox txtRoutineFile = new TextBox();

    public RoutineCreateWF(ListView pobjToDoList, bool pbAllowSelectedRoutine)
    {
        rdbSelectedRoutine.Enabled = pbAllowSelectedRoutine;
        var browse = new Button { Text = "Browse..." };
        browse.Click += (s, e) =>
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Routine files (*.PRG)|*.PRG|All files (*.*)|*.*" })
                if (dlg.ShowDialog(this) == DialogResult.OK) { txtRoutineFile.Text = dlg.FileName; rdbFile.Checked = true; }
        };
        string strItem = pobjToDoList != null && pobjToDoList.SelectedItems.Count > 0 ? pobjToDoList.SelectedItems[0].Text : "";
        DialogLayout.Build(this, "Create Routine" + (strItem.Length > 0 ? " for " + strItem : ""), rdbNewRoutine, rdbSelectedRoutine, rdbFile, txtRoutineFile, browse);
    }
}
