/*
 * Shows one workflow entry's name and strong name. On Update it writes the edited text straight
 * back into that same entry, then reports the new name and the unchanged ID to FinishedUpdate
 * subscribers.
 */
using System;
using System.Windows.Forms;

using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    /// <summary>
    /// Edits one workflow entry: its name and the strong name of its type.
    /// </summary>
    public partial class ucWorkFlow : UserControl
    {
        public delegate void FinishedUpdateDelegate(string displayName, string id);
        public event FinishedUpdateDelegate FinishedUpdate;

        private ConfigurationWorkflow _Workflow;

        public ucWorkFlow()
        {
            InitializeComponent();
        }

        public void LoadWorkflow(Configuration configuration, ConfigurationWorkflow workflow)
        {
            // The entry is held by reference, so btnUpdate_Click edits the caller's object;
            // LoadWorkflow must run before Update is clicked.
            _Workflow = workflow;
            txtName.Text = workflow.Name;
            txtStrongName.Text = workflow.WorkflowStrongName;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            _Workflow.Name = txtName.Text;
            _Workflow.WorkflowStrongName = txtStrongName.Text;

            if (null != FinishedUpdate)
            {
                FinishedUpdate(_Workflow.Name, _Workflow.ID);
            }
        }
    }
}
