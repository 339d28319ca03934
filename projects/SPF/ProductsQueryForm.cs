using System.Windows.Forms;

/// <summary>
/// Asks for the criteria of a product search: name, product ID, top-line products only, and age.
/// </summary>
public class ProductsQueryForm : Form
{
    internal readonly TextBox txtName = new TextBox();
    internal readonly TextBox txtProductID = new TextBox();
    internal readonly CheckBox ckbTopline = new CheckBox { Text = "Top-line products only", Checked = true, AutoSize = true };
    internal readonly NumericUpDown txtDays = new NumericUpDown { Minimum = 0, Maximum = 36500 };

    public ProductsQueryForm()
    {
        DialogLayout.Build(this, "Find Products", DialogLayout.Caption("Name"), txtName, DialogLayout.Caption("Product ID"), txtProductID, ckbTopline,
            DialogLayout.Caption("Created in the last days (0: any)"), txtDays);
    }
}
