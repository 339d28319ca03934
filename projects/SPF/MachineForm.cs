/*
 * Lists each session factory as a top-level tree node with its machines as child nodes, each node
 * tagged with its IObject. Load fills the tree while SPFSession.IgnoreConfig is forced on, then
 * restores the earlier value. OK, or a double-click on a machine node, saves the selected node in
 * mobjPickedNode and hides the form with DialogResult.OK. Factory and Machine then read from that
 * saved node.
 */
using System;
using System.Windows.Forms;
using SPF.Client;
using SPF.Client.Schema.Interface;

public partial class MachineForm {
  private RENVATECSession mobjSession = null;
  private RENVATECMachine mobjOrigSelectedMachine = null;
  // The node picked when OK was pressed: under Mono the tree has no selected node once ShowDialog has returned.
  private TreeNode mobjPickedNode = null;

  /// <summary>
  /// Null when nothing was picked or when the pick is a top-level factory node.
  /// </summary>
  public IObject Factory {
    get {
      // A null Parent marks a factory node. For a machine node, the parent's tag is its factory.
      if (mobjPickedNode != null && mobjPickedNode.Parent != null) {
        return (IObject)mobjPickedNode.Parent.Tag;
      } else {
        return null;
      }
    }
  }

  /// <summary>
  /// Returns the tag of the picked node, which may be a factory rather than a machine.
  /// </summary>
  public IObject Machine {
    get {
      if (mobjPickedNode != null) {
        return (IObject)mobjPickedNode.Tag;
      } else {
        return null;
      }
    }
  }

  private void populateTreeViewNew() {
    foreach (RENVATECFactory loopRENVATECFactory in this.mobjSession.Factories) {
      TreeNode loopTreeNode1 = new TreeNode(loopRENVATECFactory.Name);
      loopTreeNode1.Tag = loopRENVATECFactory.IObject;
      tvwFactoryMachine.Nodes.Add(loopTreeNode1);

      foreach (RENVATECMachine loopMachine in loopRENVATECFactory.Machines) {
        TreeNode loopTreeNode2 = new TreeNode(loopMachine.Name);
        loopTreeNode2.Tag = loopMachine.IObject;
        loopTreeNode1.Nodes.Add(loopTreeNode2);
        // Machines are matched by UID. If several match, the last one stays selected. OK is
        // enabled here because Load disabled it just before.
        if (this.mobjOrigSelectedMachine != null && this.mobjOrigSelectedMachine.UID == loopMachine.IObject.UID) {
          tvwFactoryMachine.SelectedNode = loopTreeNode2;
          cmdOK.Enabled = true;
        }
      }
      // Expands only the factory that owns the preselected machine.
      if (this.mobjOrigSelectedMachine != null && this.mobjOrigSelectedMachine.Factory.UID == loopRENVATECFactory.IObject.UID) loopTreeNode1.ExpandAll();
      // If CreateConfigurationItem is not NULL and is the current factory, select by default
      if (this.mobjOrigSelectedMachine == null && this.mobjSession.RENVATECLoginUser.CreateConfigurationItem != null
        && this.mobjSession.RENVATECLoginUser.CreateConfigurationItem.UID == loopRENVATECFactory.UID) {
        tvwFactoryMachine.SelectedNode = loopTreeNode1;
        loopTreeNode1.ExpandAll();
      }
    }
  }

  private void tvwFactoryMachine_AfterSelect(object sender, TreeViewEventArgs e) {
    IObject selectedObject = (IObject)e.Node.Tag;
    // OK is enabled only for objects whose class definition is RENVATECMachine, so selecting a
    // factory node disables it.
    if (selectedObject.ClassDefinitionUID == "RENVATECMachine") {
      cmdOK.Enabled = true;
    } else {
      cmdOK.Enabled = false;
    }
  }

  private void MachineForm_Load(object sender, EventArgs e) {
    // Disabled first so that only a preselected machine or a later selection can enable it.
    cmdOK.Enabled = false;
    // The flag is static and shared, so the finally block restores the saved value even if
    // populating throws.
    bool orig_IgnoreConfig = SPFSession.IgnoreConfig;
    try {
      SPFSession.IgnoreConfig = true;
      this.Cursor = Cursors.WaitCursor;

      populateTreeViewNew();
    } catch (Exception ex) {
      throw ex;
    } finally {
      SPFSession.IgnoreConfig = orig_IgnoreConfig;
      this.Cursor = Cursors.Default;
    }
  }

  private void cmdOK_Click(object sender, EventArgs e) {
    // Saved before hiding so that Factory and Machine still answer after ShowDialog returns.
    mobjPickedNode = tvwFactoryMachine.SelectedNode;
    this.DialogResult = DialogResult.OK;
    this.Hide();
  }

  private void cmdCancel_Click(object sender, EventArgs e) {
    // The designer sets this button's DialogResult to Cancel, which the caller receives.
    this.Hide();
  }

  private void tvwFactoryMachine_DoubleClick(object sender, EventArgs e) {
    // With no selected node nothing happens, and a factory node only disables OK.
    if (tvwFactoryMachine.SelectedNode != null) {
      IObject selectedObject = (IObject)tvwFactoryMachine.SelectedNode.Tag;
      if (selectedObject.ClassDefinitionUID == "RENVATECMachine") {
        cmdOK.Enabled = true;
        mobjPickedNode = tvwFactoryMachine.SelectedNode;
        this.DialogResult = DialogResult.OK;
        this.Hide();
      } else {
        cmdOK.Enabled = false;
      }
    }
  }
}
