/*
 * Dialog that lets the user choose whether to create from the current revision or the selected
 * one. The constructor lists the current revision, checked, and adds the selected revision only
 * when the two differ. The ItemCheck handler keeps at most one item checked and disables OK when
 * none is, and CreateFromRevision reads item 0 after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace SPFMMSAdapter
{
    public partial class frmCreateFrom : Form
    {
        string mstrSelectedRevision = string.Empty;
        string mstrCurrentRevision = string.Empty;         

        public frmCreateFrom(string pstrSelectedRevision, string pstrCurrentRevision)
        {
            InitializeComponent();
            Cannoli.Colors.ApplyTheme(this);

            mstrSelectedRevision = pstrSelectedRevision;
            mstrCurrentRevision = pstrCurrentRevision;

            ckbRevisions.Items.Clear();
            int itm1 = ckbRevisions.Items.Add(Resources.SPFMMSResources.RevisionCurrentRevision + " (" + pstrCurrentRevision + ")");
            ckbRevisions.SetItemChecked(itm1, true);


            // With equal revisions there is only one list item, so the list and the plan option
            // are disabled and the result is always FromCurrentRevision.
            if (pstrSelectedRevision == pstrCurrentRevision)
            {
                rdbPlan.Enabled = false;
                ckbRevisions.Enabled = false;
            }
            else
            {
                ckbRevisions.Items.Add(Resources.SPFMMSResources.RevisionSelectedRevision + " (" + pstrSelectedRevision + ")");
            }
        }

        public SPF.ProductFormCreateFromRevisions CreateFromRevision{
            get{
                if (ckbRevisions.GetItemChecked(0))
                    return SPF.ProductFormCreateFromRevisions.FromCurrentRevision;
                else
                    return SPF.ProductFormCreateFromRevisions.FromSelectedRevision;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ckbRevisions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                // Each SetItemChecked here raises ItemCheck again with Unchecked; since
                // CheckedItems doesn't yet include the new item, that nested call sees a count of
                // 1 and disables OK, which the line after the loop enables again.
                for (int i = 0; i < ckbRevisions.Items.Count; i++)
                    if (e.Index != i)
                        ckbRevisions.SetItemChecked(i, false);

                cmdOK.Enabled = true;
            }
            else
            {
                // ItemCheck fires before the state changes, so a count of 1 means the item being
                // cleared is the last checked one and nothing would remain checked.
                if (ckbRevisions.CheckedItems.Count == 1)
                    cmdOK.Enabled = false;
            }
        }
    }
}
