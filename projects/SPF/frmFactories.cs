/*
 * Lists the factory names in the order they are enumerated and preselects the current one. Factory
 * maps the selected list position back into the dictionary by index.
 */
using System;
using System.Windows.Forms;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;

/// <summary>
/// Lets the user pick one factory from a list.
/// </summary>
public class frmFactories : Form
{
    /// <summary>
    /// Kept so that Factory can index it by the position selected in the list.
    /// </summary>
    private readonly IObjectDictionary mobjFactories;
    private readonly ListBox lstFactories = new ListBox { Height = 150 };

    public frmFactories(IObjectDictionary pobjFactories, string pstrCurrentFactory, string pstrTitle)
    {
        mobjFactories = pobjFactories;
        IObjectEnumerator factories = pobjFactories.GetEnumerator();
        while (factories.MoveNext())
        {
            int index = lstFactories.Items.Add(factories.Value.Name);
            // When more than one name matches, the last one stays selected; when none matches,
            // nothing is selected and Factory returns null.
            if (factories.Value.Name == pstrCurrentFactory) lstFactories.SelectedIndex = index;
        }
        DialogLayout.Build(this, pstrTitle, DialogLayout.Caption("Factories"), lstFactories);
        // Replaces the size Build computed.
        ClientSize = new System.Drawing.Size(400, 260);
    }

    /// <summary>The factory chosen, or null when none is selected.</summary>
    public IObject Factory => lstFactories.SelectedIndex >= 0 ? mobjFactories[lstFactories.SelectedIndex] : null;
}
