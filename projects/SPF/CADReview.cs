/*
 * Shows a CAD assembly as a tree built by recursion: each assembly becomes a node named after its
 * part, its sub components become leaf nodes, and its sub assemblies become child nodes built the
 * same way.
 */
using System.Windows.Forms;

/// <summary>
/// Shows the parts of a CAD assembly as a tree for the user to confirm.
/// </summary>
public class CADReview : Form
{
    private readonly TreeView tvAssembly = new TreeView { Height = 220 };

    /// <summary>
    /// A null assembly leaves the tree empty; otherwise the whole tree is expanded before it is
    /// shown.
    /// </summary>
    public CADReview(RENVATECLoginUser pobjLoginUser, CADAssembly pobjAssembly)
    {
        if (pobjAssembly != null)
        {
            tvAssembly.Nodes.Add(AddNode(pobjAssembly));
            tvAssembly.ExpandAll();
        }
        DialogLayout.Build(this, "Review CAD Assembly", tvAssembly);
        // Set after Build, this replaces the height Build gives one control (90 + 30 = 120) with
        // 320, so the tree has room.
        ClientSize = new System.Drawing.Size(400, 320);
    }

    private static TreeNode AddNode(CADAssembly pobjAssembly)
    {
        // An assembly without a CADPart still gets a node, with an empty label.
        TreeNode node = new TreeNode(pobjAssembly.CADPart != null ? pobjAssembly.CADPart.PartName : "");
        if (pobjAssembly.SubComponents != null)
            foreach (CADPart part in pobjAssembly.SubComponents) node.Nodes.Add(part.PartName);
        if (pobjAssembly.SubAssemblies != null)
            foreach (CADAssembly sub in pobjAssembly.SubAssemblies) node.Nodes.Add(AddNode(sub));
        return node;
    }
}
