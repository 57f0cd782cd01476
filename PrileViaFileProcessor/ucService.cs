/*
 * Shows a services settings object in text boxes and a parameter grid. On Update it builds a fresh
 * settings object from what the controls hold and hands it to the UpdateServiceSettings
 * subscribers. The object given to LoadServiceConfiguration is never written back, so a caller
 * keeps its old settings until it takes the one passed to the event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    /// <summary>
    /// Edits the services settings: the working, archive and assembly folders, the polling time
    /// and the parameters. Update hands back a new settings object built from the fields.
    /// </summary>
    public partial class ucService : UserControl
    {
        /// <summary>
        /// Subscribers receive the newly built settings; the control itself keeps no reference to
        /// them.
        /// </summary>
        public delegate void UpdateServiceSettingsDelegate(ConfigurationServices services);
        public event UpdateServiceSettingsDelegate UpdateServiceSettings;

        public ucService()
        {
            InitializeComponent();
        }

        public void LoadServiceConfiguration(ConfigurationServices services)
        {
            txtWorkingDirectory.Text = services.WorkingDirectory;
            txtArchiveDirectory.Text = services.ArchiveDirectory;
            txtAssemblyDirectory.Text = services.AssemblyDirectory;
            txtPollingTime.Text = services.PollingTime;

            // A settings object with no Parameters array leaves the grid as it is.
            if (null != services.Parameters)
            {
                foreach (ConfigurationServicesParameter parameter in services.Parameters)
                {
                    // Each parameter is appended as one row, name in the first column and value in
                    // the second; btnUpdate_Click reads them back by those two positions.
                    dgvParameters.Rows.Add(parameter.Name, parameter.Value);
                }
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            ConfigurationServices services = new ConfigurationServices();
            services.WorkingDirectory = txtWorkingDirectory.Text;
            services.ArchiveDirectory = txtArchiveDirectory.Text;
            services.AssemblyDirectory = txtAssemblyDirectory.Text;
            services.PollingTime = txtPollingTime.Text;

            List<ConfigurationServicesParameter> parameters = new List<ConfigurationServicesParameter>();
            foreach (DataGridViewRow row in dgvParameters.Rows)
            {
                // The grid's placeholder row for new input is skipped, so two filled rows give a
                // Parameters array of exactly two.
                if (!row.IsNewRow)
                {
                    ConfigurationServicesParameter parameter = new ConfigurationServicesParameter();
                    parameter.Name = (string)row.Cells[0].Value;
                    parameter.Value = (string)row.Cells[1].Value;
                    parameters.Add(parameter);
                }
            }
            services.Parameters = parameters.ToArray();

            // With no subscriber the built settings are simply dropped.
            if (null != UpdateServiceSettings)
            {
                UpdateServiceSettings(services);
            }
        }
    }
}
