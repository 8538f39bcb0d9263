/*
 * Registers the application with a serial number and user name. Register trims both inputs,
 * rejects an empty serial, and passes them together with the application's product name and
 * version to Registration.RegisterLibrary. On success a confirmation is shown and the dialog
 * closes; on failure a warning is shown and it stays open. Enter triggers Register and Esc
 * cancels.
 */
using System;
using System.Windows.Forms;

namespace PDFSigner
{
    /// <summary>
    /// Dialog that registers the product with a serial number and a user name.
    /// </summary>
    public class FrmRegistration : Form
    {
        public FrmRegistration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the serial number and user name through Registration. Throws when the serial
        /// number is empty or Registration refuses it; nothing is stored then.
        /// </summary>
        private void register()
        {
            // Trimming makes a blank serial such as "  " count as empty.
            string serialNumber = textBoxSerialNumber.Text.Trim();
            if (string.IsNullOrEmpty(serialNumber))
            {
                throw new Exception("Serial number cannot be empty.");
            }

            // Product name and version are taken from the running application's assembly through
            // Application.
            Registration r = new Registration(Application.ProductName, Application.ProductVersion);
            // Only the serial is checked; an empty user name is passed through, and a false result
            // becomes an exception.
            if (!r.RegisterLibrary(serialNumber, textBoxUserName.Text.Trim()))
            {
                throw new Exception("The serial number is not valid.");
            }
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            try
            {
                register();
                MessageBox.Show("PDF Signer was registered successfully.", Txt.MsgBox.registration, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reached only after the confirmation box is dismissed.
                this.Close();
            }
            catch (Exception ex)
            {
                // On a refusal the dialog stays open so the serial number can be corrected.
                MessageBox.Show(ex.Message, Txt.MsgBox.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton bind Enter to Register and Esc to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(12, 18);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(76, 13);
            this.labelSerialNumber.TabIndex = 0;
            this.labelSerialNumber.Text = "Serial number:";
            // 
            // textBoxSerialNumber
            // 
            this.textBoxSerialNumber.Location = new System.Drawing.Point(100, 15);
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.Size = new System.Drawing.Size(230, 20);
            this.textBoxSerialNumber.TabIndex = 1;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(12, 48);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(61, 13);
            this.labelUserName.TabIndex = 2;
            this.labelUserName.Text = "User name:";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new System.Drawing.Point(100, 45);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(230, 20);
            this.textBoxUserName.TabIndex = 3;
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point(174, 80);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(75, 23);
            this.buttonRegister.TabIndex = 4;
            this.buttonRegister.Text = "Register";
            this.buttonRegister.UseVisualStyleBackColor = true;
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(255, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FrmRegistration
            // 
            this.AcceptButton = this.buttonRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(342, 115);
            this.Controls.Add(this.labelSerialNumber);
            this.Controls.Add(this.textBoxSerialNumber);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegistration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register PDF Signer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.TextBox textBoxSerialNumber;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Button buttonRegister;
        private System.Windows.Forms.Button buttonCancel;
    }
}
