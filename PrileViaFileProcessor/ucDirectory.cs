/*
 * Shows a ConfigurationDirectory in the form's fields and, on Update, writes the edits back into
 * that same object before raising FinishedUpdate with its name and ID. LoadDirectory must run
 * first, because it is the only place _Directory is set. The configuration is read there only to
 * list the file types offered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    /// <summary>
    /// Edits one watched directory: its name, path, file types (chosen from the configuration's)
    /// and parameters.
    /// </summary>
    public partial class ucDirectory : UserControl
    {
        public delegate void FinishedUpdateDelegate(string displayName, string id);
        public event FinishedUpdateDelegate FinishedUpdate;

        /// <summary>
        /// Held by reference, so Update changes show in the configuration that owns it.
        /// </summary>
        private ConfigurationDirectory _Directory;

        public ucDirectory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds to whatever items and rows the controls already hold.
        /// </summary>
        public void LoadDirectory(Configuration configuration, ConfigurationDirectory directory)
        {
            _Directory = directory;
            txtName.Text = directory.Name;
            txtPath.Text = directory.Path;

            if (null != configuration.FileTypes)
            {
                foreach (ConfigurationFileType fileType in configuration.FileTypes)
                {
                    // A file type is ticked when its ID is in the directory's list, and a null
                    // list leaves all of them unticked. For example, with a list of {A} and types
                    // A and B, only A is ticked.
                    bool selected = (null != directory.DirectoryFileTypes) && directory.DirectoryFileTypes.Contains(fileType.ID);
                    clbFileTypes.Items.Add(fileType, selected);
                }
            }

            if (null != directory.Parameters)
            {
                foreach (ConfigurationDirectoryParameter parameter in directory.Parameters)
                {
                    dgvParameters.Rows.Add(parameter.Name, parameter.Value);
                }
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            _Directory.Name = txtName.Text;
            _Directory.Path = txtPath.Text;

            // New lists replace the old ones, so unticked types and deleted rows are dropped.
            _Directory.DirectoryFileTypes = new List<string>();
            foreach (ConfigurationFileType fileType in clbFileTypes.CheckedItems)
            {
                _Directory.DirectoryFileTypes.Add(fileType.ID);
            }

            _Directory.Parameters = new List<ConfigurationDirectoryParameter>();
            foreach (DataGridViewRow row in dgvParameters.Rows)
            {
                // Skips the grid's blank entry row. Cells never filled give a null name or value.
                if (!row.IsNewRow)
                {
                    ConfigurationDirectoryParameter parameter = new ConfigurationDirectoryParameter();
                    parameter.Name = (string)row.Cells[0].Value;
                    parameter.Value = (string)row.Cells[1].Value;
                    _Directory.Parameters.Add(parameter);
                }
            }

            if (null != FinishedUpdate)
            {
                FinishedUpdate(_Directory.Name, _Directory.ID);
            }
        }
    }
}
