using System;
using System.Windows.Forms;

/// <summary>
/// Asks for the CAD model of a new revision of the selected part; on OK the caller's
/// ProductsFormResult carries the CADRevise action and the choices.
/// </summary>
public class ProductsFormCADRevise : CADInterfaceBase
{
    private readonly SPF.ProductsFormResult mobjProductsFormResult;
    internal readonly TextBox txtCADFile = new TextBox();

    public ProductsFormCADRevise(RENVATECLoginUser pobjLoginUser, TreeNode pobjSelectedNode, SPF.ProductsFormResult pobjProductsFormResult) : base(pobjLoginUser)
    {
        mobjProductsFormResult = pobjProductsFormResult;
        var browse = new Button { Text = "Browse..." };
        browse.Click += (s, e) => SelectFromCADFile(txtCADFile);
        Button ok = DialogLayout.Build(this, "Revise Part" + (pobjSelectedNode != null ? " " + pobjSelectedNode.Text : ""),
            DialogLayout.Caption("CAD file of the new revision"), txtCADFile, browse);
        ok.Click += cmdOK_Click;
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
        CADInterfaceResult objCADResult = new CADInterfaceResult();
        objCADResult.ProductName = mobjProductsFormResult.CurrentPartComplexDocument.DocumentMaster.IObject.Name;
        objCADResult.CADFile = txtCADFile.Text;
        mobjProductsFormResult.FormAction = SPF.ProductFormAction.CADRevise;
        mobjProductsFormResult.CADInterfaceResult = objCADResult;
    }
}
