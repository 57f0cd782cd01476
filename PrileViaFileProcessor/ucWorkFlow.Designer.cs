namespace PrileVia.FileProcessor
{
    partial class ucWorkFlow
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblStrongName = new System.Windows.Forms.Label();
            this.txtStrongName = new System.Windows.Forms.TextBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(24, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(380, 20);
            this.txtName.TabIndex = 1;
            // 
            // lblStrongName
            // 
            this.lblStrongName.AutoSize = true;
            this.lblStrongName.Location = new System.Drawing.Point(3, 32);
            this.lblStrongName.Name = "lblStrongName";
            this.lblStrongName.Size = new System.Drawing.Size(66, 13);
            this.lblStrongName.TabIndex = 2;
            this.lblStrongName.Text = "Strong name";
            // 
            // txtStrongName
            // 
            this.txtStrongName.Location = new System.Drawing.Point(110, 29);
            this.txtStrongName.Name = "txtStrongName";
            this.txtStrongName.Size = new System.Drawing.Size(380, 20);
            this.txtStrongName.TabIndex = 3;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(415, 59);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // ucWorkFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblStrongName);
            this.Controls.Add(this.txtStrongName);
            this.Controls.Add(this.btnUpdate);
            this.Name = "ucWorkFlow";
            this.Size = new System.Drawing.Size(500, 470);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblStrongName;
        private System.Windows.Forms.TextBox txtStrongName;
        private System.Windows.Forms.Button btnUpdate;
    }
}
