using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Drives the adapter's dialogs while the host waits in ShowDialog: a timer runs the steps in turn,
/// each on the topmost visible window once that window is of the type it names and idle. A step's
/// action is posted to the window, so a dialog it opens runs in its own loop while the timer goes on
/// with the next step.
/// A message box that no step waits for is recorded and closed.
/// </summary>
internal sealed class FormDriver
{
    private readonly Queue<Tuple<string, Action<Form>>> mcolSteps = new Queue<Tuple<string, Action<Form>>>();
    private readonly Timer mobjTimer = new Timer { Interval = 150 };
    private DateTime mdtDeadline = DateTime.UtcNow.AddSeconds(60);
    public readonly List<string> Errors = new List<string>();

    public FormDriver() { mobjTimer.Tick += Tick; }

    public FormDriver On(string pstrFormType, Action<Form> pobjAction) { mcolSteps.Enqueue(Tuple.Create(pstrFormType, pobjAction)); return this; }

    /// <summary>Starts the steps and runs the host's call; returns its result once every step ran.</summary>
    public T Run<T>(Func<T> pobjHostCall)
    {
        mobjTimer.Start();
        try { return pobjHostCall(); }
        finally
        {
            mobjTimer.Stop();
            if (mcolSteps.Count > 0) Errors.Add("Steps not reached: " + string.Join(", ", mcolSteps.Select(s => s.Item1)));
        }
    }

    public void Run(Action pobjHostCall) => Run(() => { pobjHostCall(); return 0; });

    private void Tick(object sender, EventArgs e)
    {
        var open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
        string waitFor = mcolSteps.Count > 0 ? mcolSteps.Peek().Item1 : null;
        foreach (var box in open.Where(f => f.GetType().Name == "MessageBoxForm" && waitFor != "MessageBoxForm"))
        {
            Errors.Add("Message: " + Text(box));
            box.Close();
        }
        // as a user, only on the topmost window and once it is idle: not behind an open dialog and not
        // while the host's handler still runs under the wait cursor (it may pump messages meanwhile)
        var top = open.LastOrDefault(f => f.GetType().Name != "MessageBoxForm" || waitFor == "MessageBoxForm");
        var form = top != null && top.GetType().Name == waitFor && top.Cursor != Cursors.WaitCursor ? top : null;
        if (form == null)
        {
            if (DateTime.UtcNow > mdtDeadline) { Errors.Add("Timed out waiting for " + waitFor); foreach (var f in open) f.Close(); mcolSteps.Clear(); }
            return;
        }
        var step = mcolSteps.Dequeue();
        mdtDeadline = DateTime.UtcNow.AddSeconds(60);
        form.BeginInvoke(new Action(() => { try { step.Item2(form); } catch (Exception ex) { Errors.Add(ex.ToString()); form.Close(); } }));
    }

    /// <summary>The texts a message box shows.</summary>
    public static string Text(Form pobjForm)
        => pobjForm.Text + ": " + string.Join(" ", pobjForm.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(pobjForm)));

    public static T Control<T>(Form pobjForm, string pstrName) where T : class
    {
        for (var t = pobjForm.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(pstrName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(pobjForm);
        }
        throw new MissingFieldException(pobjForm.GetType().Name, pstrName);
    }

    /// <summary>Clicks a button of the form as the user would; a disabled button cannot be clicked.</summary>
    public static void Click(Form pobjForm, string pstrButton) => Press(Control<ButtonBase>(pobjForm, pstrButton), pstrButton);

    /// <summary>Clicks the button with the caption (the plain dialogs keep their OK button in no field).</summary>
    public static void ClickText(Form pobjForm, string pstrText)
    {
        var all = new List<Control> { pobjForm };
        for (int i = 0; i < all.Count; i++) all.AddRange(all[i].Controls.Cast<Control>());
        Press(all.OfType<ButtonBase>().First(b => b.Text == pstrText), pstrText);
    }

    private static void Press(ButtonBase pobjButton, string pstrName)
    {
        if (!pobjButton.Enabled) throw new InvalidOperationException(pstrName + " is disabled.");
        typeof(ButtonBase).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pobjButton, new object[] { EventArgs.Empty });
    }

    /// <summary>Selects the product whose entry contains the text, then the top part of its tree.</summary>
    public static void SelectProduct(Form pobjForm, string pstrName)
    {
        var products = Control<ComboBox>(pobjForm, "cmbProducts");
        products.SelectedIndex = products.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains(pstrName));
        var tree = Control<TreeView>(pobjForm, "TreeView1");
        tree.SelectedNode = null;
        tree.SelectedNode = tree.Nodes[0];
    }

    public static void SelectRow(Form pobjForm, string pstrList, string pstrText)
    {
        var list = Control<ListView>(pobjForm, pstrList);
        var item = list.Items.Cast<ListViewItem>().First(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text.Contains(pstrText)));
        item.Selected = true;
    }
}
