/*
 * Gives each plain dialog the same frame: fixed border, centred on its parent, the given controls
 * stacked top down in a scrolling panel, and an OK and Cancel row docked at the bottom. Build
 * returns the OK button so that callers can hook their own Click handler onto it, and Caption
 * makes the labels placed above inputs.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Lays out the plain dialogs of the adapter: controls stacked top to bottom, with OK and Cancel
/// buttons at the bottom (OK accepts, Cancel and Escape cancel).
/// </summary>
internal static class DialogLayout
{
    internal static Button Build(Form pobjForm, string pstrTitle, params Control[] pcolControls)
    {
        pobjForm.Text = pstrTitle;
        pobjForm.FormBorderStyle = FormBorderStyle.FixedDialog;
        pobjForm.MinimizeBox = false;
        pobjForm.MaximizeBox = false;
        pobjForm.StartPosition = FormStartPosition.CenterParent;
        var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(8) };
        foreach (Control c in pcolControls)
        {
            // Inputs narrower than 360 are widened to fill the 400-wide dialog; labels, radio
            // buttons and check boxes keep their own size.
            if (c.Width < 360 && !(c is Label) && !(c is RadioButton) && !(c is CheckBox)) c.Width = 360;
            panel.Controls.Add(c);
        }
        // The row flows right to left, so Cancel, added first, sits at the right edge with OK to
        // its left.
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);
        pobjForm.Controls.Add(panel);
        pobjForm.Controls.Add(buttons);
        pobjForm.AcceptButton = ok;
        pobjForm.CancelButton = cancel;
        // The height grows by 30 for each control, e.g. 5 controls give 90 + 150 = 240; several
        // dialogs set their own ClientSize afterwards.
        pobjForm.ClientSize = new Size(400, 90 + pcolControls.Length * 30);
        return ok;
    }

    /// <summary>
    /// The top margin of 8 sets each caption apart from the control above it.
    /// </summary>
    internal static Label Caption(string pstrText) => new Label { Text = pstrText, AutoSize = true, Margin = new Padding(3, 8, 3, 0) };
}
