/*
 * Collects a name and a CAD file for a new part, using the Browse button and the base class's file
 * picker. When OK is pressed, the click handler fills the caller's ProductsFormResult, which is
 * the only way the choices reach the caller.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Asks for the name and CAD model of a part to insert under the selected part; on OK the
/// caller's ProductsFormResult carries the CADInsert action and the choices.
/// </summary>
public class ProductsFormCADInsert : CADInterfaceBase
{
    private readonly SPF.ProductsFormResult mobjProductsFormResult;
    internal readonly TextBox txtPartName = new TextBox();
    internal readonly TextBox txtCADFile = new TextBox();

    public ProductsFormCADInsert(RENVATECLoginUser pobjLoginUser, TreeNode pobjSelectedNode, SPF.ProductsFormResult pobjProductsFormResult) : base(pobjLoginUser)
    {
        mobjProductsFormResult = pobjProductsFormResult;
        var browse = new Button { Text = "Browse..." };
        // The Browse button hands the text box to the base class's SelectFromCADFile.
        browse.Click += (s, e) => SelectFromCADFile(txtCADFile);
        // A selected node labelled "Bracket" gives the title "Insert Part under Bracket"; with no
        // node, the title is "Insert Part".
        Button ok = DialogLayout.Build(this, "Insert Part" + (pobjSelectedNode != null ? " under " + pobjSelectedNode.Text : ""),
            DialogLayout.Caption("Part name"), txtPartName, DialogLayout.Caption("CAD file"), txtCADFile, browse);
        ok.Click += cmdOK_Click;
    }

    /// <summary>
    /// Builds a new CADInterfaceResult on each press, so every OK gets a fresh GUID as its product
    /// ID. The parent is the master object of the current part document, taken from the shared
    /// result.
    /// </summary>
    private void cmdOK_Click(object sender, EventArgs e)
    {
        CADInterfaceResult objCADResult = new CADInterfaceResult();
        objCADResult.ProductID = Guid.NewGuid().ToString();
        objCADResult.ProductName = txtPartName.Text;
        objCADResult.CADFile = txtCADFile.Text;
        objCADResult.ParentPartMaster = mobjProductsFormResult.CurrentPartComplexDocument.DocumentMaster.IObject;
        mobjProductsFormResult.FormAction = SPF.ProductFormAction.CADInsert;
        mobjProductsFormResult.CADInterfaceResult = objCADResult;
    }
}
