namespace PrileVia.FileProcessor
{
    partial class ucService
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWorkingDirectory = new System.Windows.Forms.Label();
            this.txtWorkingDirectory = new System.Windows.Forms.TextBox();
            this.lblArchiveDirectory = new System.Windows.Forms.Label();
            this.txtArchiveDirectory = new System.Windows.Forms.TextBox();
            this.lblAssemblyDirectory = new System.Windows.Forms.Label();
            this.txtAssemblyDirectory = new System.Windows.Forms.TextBox();
            this.lblPollingTime = new System.Windows.Forms.Label();
            this.txtPollingTime = new System.Windows.Forms.TextBox();
            this.lblParameters = new System.Windows.Forms.Label();
            this.dgvParameters = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWorkingDirectory
            // 
            this.lblWorkingDirectory.AutoSize = true;
            this.lblWorkingDirectory.Location = new System.Drawing.Point(3, 6);
            this.lblWorkingDirectory.Name = "lblWorkingDirectory";
            this.lblWorkingDirectory.Size = new System.Drawing.Size(102, 13);
            this.lblWorkingDirectory.TabIndex = 0;
            this.lblWorkingDirectory.Text = "Working directory";
            // 
            // txtWorkingDirectory
            // 
            this.txtWorkingDirectory.Location = new System.Drawing.Point(110, 3);
            this.txtWorkingDirectory.Name = "txtWorkingDirectory";
            this.txtWorkingDirectory.Size = new System.Drawing.Size(380, 20);
            this.txtWorkingDirectory.TabIndex = 1;
            // 
            // lblArchiveDirectory
            // 
            this.lblArchiveDirectory.AutoSize = true;
            this.lblArchiveDirectory.Location = new System.Drawing.Point(3, 32);
            this.lblArchiveDirectory.Name = "lblArchiveDirectory";
            this.lblArchiveDirectory.Size = new System.Drawing.Size(102, 13);
            this.lblArchiveDirectory.TabIndex = 2;
            this.lblArchiveDirectory.Text = "Archive directory";
            // 
            // txtArchiveDirectory
            // 
            this.txtArchiveDirectory.Location = new System.Drawing.Point(110, 29);
            this.txtArchiveDirectory.Name = "txtArchiveDirectory";
            this.txtArchiveDirectory.Size = new System.Drawing.Size(380, 20);
            this.txtArchiveDirectory.TabIndex = 3;
            // 
            // lblAssemblyDirectory
            // 
            this.lblAssemblyDirectory.AutoSize = true;
            this.lblAssemblyDirectory.Location = new System.Drawing.Point(3, 58);
            this.lblAssemblyDirectory.Name = "lblAssemblyDirectory";
            this.lblAssemblyDirectory.Size = new System.Drawing.Size(108, 13);
            this.lblAssemblyDirectory.TabIndex = 4;
            this.lblAssemblyDirectory.Text = "Assembly directory";
            // 
            // txtAssemblyDirectory
            // 
            this.txtAssemblyDirectory.Location = new System.Drawing.Point(110, 55);
            this.txtAssemblyDirectory.Name = "txtAssemblyDirectory";
            this.txtAssemblyDirectory.Size = new System.Drawing.Size(380, 20);
            this.txtAssemblyDirectory.TabIndex = 5;
            // 
            // lblPollingTime
            // 
            this.lblPollingTime.AutoSize = true;
            this.lblPollingTime.Location = new System.Drawing.Point(3, 84);
            this.lblPollingTime.Name = "lblPollingTime";
            this.lblPollingTime.Size = new System.Drawing.Size(96, 13);
            this.lblPollingTime.TabIndex = 6;
            this.lblPollingTime.Text = "Polling time (s)";
            // 
            // txtPollingTime
            // 
            this.txtPollingTime.Location = new System.Drawing.Point(110, 81);
            this.txtPollingTime.Name = "txtPollingTime";
            this.txtPollingTime.Size = new System.Drawing.Size(380, 20);
            this.txtPollingTime.TabIndex = 7;
            // 
            // lblParameters
            // 
            this.lblParameters.AutoSize = true;
            this.lblParameters.Location = new System.Drawing.Point(3, 110);
            this.lblParameters.Name = "lblParameters";
            this.lblParameters.Size = new System.Drawing.Size(60, 13);
            this.lblParameters.TabIndex = 8;
            this.lblParameters.Text = "Parameters";
            // 
            // dgvParameters
            // 
            this.dgvParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colValue});
            this.dgvParameters.Location = new System.Drawing.Point(110, 107);
            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.Size = new System.Drawing.Size(380, 150);
            this.dgvParameters.TabIndex = 9;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.Width = 150;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(415, 267);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 10;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // ucService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblWorkingDirectory);
            this.Controls.Add(this.txtWorkingDirectory);
            this.Controls.Add(this.lblArchiveDirectory);
            this.Controls.Add(this.txtArchiveDirectory);
            this.Controls.Add(this.lblAssemblyDirectory);
            this.Controls.Add(this.txtAssemblyDirectory);
            this.Controls.Add(this.lblPollingTime);
            this.Controls.Add(this.txtPollingTime);
            this.Controls.Add(this.lblParameters);
            this.Controls.Add(this.dgvParameters);
            this.Controls.Add(this.btnUpdate);
            this.Name = "ucService";
            this.Size = new System.Drawing.Size(500, 470);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWorkingDirectory;
        private System.Windows.Forms.TextBox txtWorkingDirectory;
        private System.Windows.Forms.Label lblArchiveDirectory;
        private System.Windows.Forms.TextBox txtArchiveDirectory;
        private System.Windows.Forms.Label lblAssemblyDirectory;
        private System.Windows.Forms.TextBox txtAssemblyDirectory;
        private System.Windows.Forms.Label lblPollingTime;
        private System.Windows.Forms.TextBox txtPollingTime;
        private System.Windows.Forms.Label lblParameters;
        private System.Windows.Forms.DataGridView dgvParameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Button btnUpdate;
    }
}
