/*
 * Shows a ConfigurationFileType in the form's fields and, on Update, writes the edits back into
 * that same object before raising FinishedUpdate with its name and ID. LoadFileType must run
 * first, because it is the only place _FileType is set. The configuration is read there only for
 * the workflows offered in the drop-down.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    /// <summary>
    /// Edits one file type: its name, file pattern, workflow (one of the configuration's) and
    /// parameters.
    /// </summary>
    public partial class ucFileType : UserControl
    {
        public delegate void FinishedUpdateDelegate(string displayName, string id);
        public event FinishedUpdateDelegate FinishedUpdate;

        /// <summary>
        /// Held by reference, so Update changes show in the configuration that owns it.
        /// </summary>
        private ConfigurationFileType _FileType;

        public ucFileType()
        {
            InitializeComponent();
        }

        public void LoadFileType(Configuration configuration, ConfigurationFileType fileType)
        {
            _FileType = fileType;
            txtName.Text = fileType.Name;
            txtFilePattern.Text = fileType.FilePattern;

            if (null != configuration.Workflows)
            {
                foreach (ConfigurationWorkflow workflow in configuration.Workflows)
                {
                    cboWorkflow.Items.Add(workflow);
                    // The workflow whose ID equals the file type's WorkflowID is preselected. If
                    // several match, the last one wins, and if none match, nothing is selected.
                    if (workflow.ID == fileType.WorkflowID)
                    {
                        cboWorkflow.SelectedItem = workflow;
                    }
                }
            }

            if (null != fileType.Parameters)
            {
                foreach (ConfigurationFileTypeParameter parameter in fileType.Parameters)
                {
                    dgvParameters.Rows.Add(parameter.Name, parameter.Value);
                }
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            _FileType.Name = txtName.Text;
            _FileType.FilePattern = txtFilePattern.Text;

            // When nothing is selected, WorkflowID keeps its earlier value rather than being
            // cleared.
            ConfigurationWorkflow workflow = cboWorkflow.SelectedItem as ConfigurationWorkflow;
            if (null != workflow)
            {
                _FileType.WorkflowID = workflow.ID;
            }

            // A new list replaces the old one, so rows deleted in the grid are dropped.
            _FileType.Parameters = new List<ConfigurationFileTypeParameter>();
            foreach (DataGridViewRow row in dgvParameters.Rows)
            {
                // Skips the grid's blank entry row. Cells never filled give a null name or value.
                if (!row.IsNewRow)
                {
                    ConfigurationFileTypeParameter parameter = new ConfigurationFileTypeParameter();
                    parameter.Name = (string)row.Cells[0].Value;
                    parameter.Value = (string)row.Cells[1].Value;
                    _FileType.Parameters.Add(parameter);
                }
            }

            if (null != FinishedUpdate)
            {
                FinishedUpdate(_FileType.Name, _FileType.ID);
            }
        }
    }
}
