/*
 * Edits the encryption settings kept in the default configuration file. On load the dialog reads
 * the file and copies each stored encryption value into its control. OK checks that a level is
 * chosen, reads the file again, overwrites only the encryption fields from the controls, writes
 * the file back and closes. Read and save errors are rewrapped with a prefix and shown in a
 * message box; a failed save leaves the dialog open, and Cancel closes it without writing
 * anything.
 */
using System;
using System.Windows.Forms;

namespace PDFSigner
{
    /// <summary>
    /// Dialog that edits the encryption settings in the default configuration file.
    /// </summary>
    public class FrmEncryption : Form
    {
        /// <summary>
        /// Form to set Encryption Configuration
        /// </summary>
        public FrmEncryption()
        {
            // Creates every control field; the Load handler relies on them, so this must run
            // before the form is shown.
            InitializeComponent();
        }

        /// <summary>
        /// Verify if configuration is valid
        /// </summary>
        private void verifyConfiguration()
        {
            // The list order is that of PDFEncryptionAlgorithm; the index is what is saved.
            if (comboBoxEncryptionLevel.SelectedIndex < 0)
                throw new Exception("Invalid settings: Encryption level must be selected.");
        }

        /// <summary>
        /// Save configuration on file
        /// </summary>
        private void saveConfiguration()
        {
            try
            {
                // Reading the stored values first means only the encryption fields assigned below
                // differ from what the file held when it is saved.
                Settings cfg = new Settings(Txt.defaultConfigurationFile);
                cfg.ReadConfiguration();

                // The combo's index is stored as the level; verifyConfiguration has already ruled
                // out -1, so it is 0 to 2 here, e.g. "AES 128 bit" gives 2.
                cfg.EncryptionLevel = comboBoxEncryptionLevel.SelectedIndex;
                // Passwords are stored exactly as typed; an empty box stores an empty string.
                cfg.EncryptionUserPassword = textBoxUserPassword.Text;
                cfg.EncryptionOwnerPassword = textBoxOwnerPassword.Text;
                cfg.EncryptionAllowPrinting = checkBoxAllowPrinting.Checked;
                cfg.EncryptionAllowContentCopying = checkBoxAllowContentCopying.Checked;
                cfg.EncryptionAllowContentCopyingForAccessibility = checkBoxAllowContentCopyingForAccessibility.Checked;
                cfg.EncryptionAllowDocumentAssembly = checkBoxAllowDocumentAssembly.Checked;
                cfg.EncryptionAllowFillingOfFormFields = checkBoxAllowFillingOfFormFields.Checked;

                cfg.SaveConfiguration();
            }
            catch (Exception ex)
            {
                // Only the message is carried on, and buttonOK_Click shows it as a warning.
                throw new Exception("Error on saving configuration: " + ex.Message);
            }
        }

        /// <summary>
        /// Load configuration
        /// </summary>
        private void loadConfiguration()
        {
            try
            {
                Settings cfg = new Settings(Txt.defaultConfigurationFile);
                cfg.ReadConfiguration();

                // Setting SelectedIndex throws for a stored value outside -1 to 2; the catch then
                // reports a read error and the controls below keep their designer defaults.
                comboBoxEncryptionLevel.SelectedIndex = cfg.EncryptionLevel;
                textBoxUserPassword.Text = cfg.EncryptionUserPassword;
                textBoxOwnerPassword.Text = cfg.EncryptionOwnerPassword;
                checkBoxAllowPrinting.Checked = cfg.EncryptionAllowPrinting;
                checkBoxAllowContentCopying.Checked = cfg.EncryptionAllowContentCopying;
                checkBoxAllowContentCopyingForAccessibility.Checked = cfg.EncryptionAllowContentCopyingForAccessibility;
                checkBoxAllowDocumentAssembly.Checked = cfg.EncryptionAllowDocumentAssembly;
                checkBoxAllowFillingOfFormFields.Checked = cfg.EncryptionAllowFillingOfFormFields;
            }
            catch (Exception ex)
            {
                // Rethrown so FrmEncryption_Load can show it as an error.
                throw new Exception("Error on reading configuration: " + ex.Message);
            }
        }

        private void FrmEncryption_Load(object sender, EventArgs e)
        {
            try
            {
                loadConfiguration();
            }
            catch (Exception ex)
            {
                // The dialog still opens, with whatever controls were filled before the failure.
                MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Verify runs before save so nothing is written without a level, and Close runs
                // only after a successful save so any failure keeps the dialog open for
                // correction.
                verifyConfiguration();
                saveConfiguration();
                this.Close();
            }
            catch (Exception ex)
            {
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
        /// The combo is a DropDownList, so a selected index is its only possible value. OK has no
        /// DialogResult and closes only through its handler, while Cancel closes through
        /// DialogResult and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelEncryptionLevel = new System.Windows.Forms.Label();
            this.comboBoxEncryptionLevel = new System.Windows.Forms.ComboBox();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.textBoxUserPassword = new System.Windows.Forms.TextBox();
            this.labelOwnerPassword = new System.Windows.Forms.Label();
            this.textBoxOwnerPassword = new System.Windows.Forms.TextBox();
            this.checkBoxAllowPrinting = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowContentCopying = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowContentCopyingForAccessibility = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowDocumentAssembly = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowFillingOfFormFields = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelEncryptionLevel
            // 
            this.labelEncryptionLevel.AutoSize = true;
            this.labelEncryptionLevel.Location = new System.Drawing.Point(13, 22);
            this.labelEncryptionLevel.Name = "labelEncryptionLevel";
            this.labelEncryptionLevel.TabIndex = 0;
            this.labelEncryptionLevel.Text = "Encryption level:";
            // 
            // comboBoxEncryptionLevel
            // 
            this.comboBoxEncryptionLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncryptionLevel.FormattingEnabled = true;
            this.comboBoxEncryptionLevel.Items.AddRange(new object[] {
            "RC4 40 bit",
            "RC4 128 bit",
            "AES 128 bit"});
            this.comboBoxEncryptionLevel.Location = new System.Drawing.Point(130, 19);
            this.comboBoxEncryptionLevel.Name = "comboBoxEncryptionLevel";
            this.comboBoxEncryptionLevel.Size = new System.Drawing.Size(150, 21);
            this.comboBoxEncryptionLevel.TabIndex = 1;
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(13, 52);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.TabIndex = 2;
            this.labelUserPassword.Text = "User password:";
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point(130, 49);
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.Size = new System.Drawing.Size(150, 20);
            this.textBoxUserPassword.TabIndex = 3;
            this.textBoxUserPassword.UseSystemPasswordChar = true;
            // 
            // labelOwnerPassword
            // 
            this.labelOwnerPassword.AutoSize = true;
            this.labelOwnerPassword.Location = new System.Drawing.Point(13, 82);
            this.labelOwnerPassword.Name = "labelOwnerPassword";
            this.labelOwnerPassword.TabIndex = 4;
            this.labelOwnerPassword.Text = "Owner password:";
            // 
            // textBoxOwnerPassword
            // 
            this.textBoxOwnerPassword.Location = new System.Drawing.Point(130, 79);
            this.textBoxOwnerPassword.Name = "textBoxOwnerPassword";
            this.textBoxOwnerPassword.Size = new System.Drawing.Size(150, 20);
            this.textBoxOwnerPassword.TabIndex = 5;
            this.textBoxOwnerPassword.UseSystemPasswordChar = true;
            // 
            // checkBoxAllowPrinting
            // 
            this.checkBoxAllowPrinting.AutoSize = true;
            this.checkBoxAllowPrinting.Location = new System.Drawing.Point(16, 112);
            this.checkBoxAllowPrinting.Name = "checkBoxAllowPrinting";
            this.checkBoxAllowPrinting.TabIndex = 6;
            this.checkBoxAllowPrinting.Text = "Allow printing";
            this.checkBoxAllowPrinting.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllowContentCopying
            // 
            this.checkBoxAllowContentCopying.AutoSize = true;
            this.checkBoxAllowContentCopying.Location = new System.Drawing.Point(16, 135);
            this.checkBoxAllowContentCopying.Name = "checkBoxAllowContentCopying";
            this.checkBoxAllowContentCopying.TabIndex = 7;
            this.checkBoxAllowContentCopying.Text = "Allow content copying";
            this.checkBoxAllowContentCopying.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllowContentCopyingForAccessibility
            // 
            this.checkBoxAllowContentCopyingForAccessibility.AutoSize = true;
            this.checkBoxAllowContentCopyingForAccessibility.Location = new System.Drawing.Point(16, 158);
            this.checkBoxAllowContentCopyingForAccessibility.Name = "checkBoxAllowContentCopyingForAccessibility";
            this.checkBoxAllowContentCopyingForAccessibility.TabIndex = 8;
            this.checkBoxAllowContentCopyingForAccessibility.Text = "Allow content copying for accessibility";
            this.checkBoxAllowContentCopyingForAccessibility.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllowDocumentAssembly
            // 
            this.checkBoxAllowDocumentAssembly.AutoSize = true;
            this.checkBoxAllowDocumentAssembly.Location = new System.Drawing.Point(16, 181);
            this.checkBoxAllowDocumentAssembly.Name = "checkBoxAllowDocumentAssembly";
            this.checkBoxAllowDocumentAssembly.TabIndex = 9;
            this.checkBoxAllowDocumentAssembly.Text = "Allow document assembly";
            this.checkBoxAllowDocumentAssembly.UseVisualStyleBackColor = true;
            // 
            // checkBoxAllowFillingOfFormFields
            // 
            this.checkBoxAllowFillingOfFormFields.AutoSize = true;
            this.checkBoxAllowFillingOfFormFields.Location = new System.Drawing.Point(16, 204);
            this.checkBoxAllowFillingOfFormFields.Name = "checkBoxAllowFillingOfFormFields";
            this.checkBoxAllowFillingOfFormFields.TabIndex = 10;
            this.checkBoxAllowFillingOfFormFields.Text = "Allow filling of form fields";
            this.checkBoxAllowFillingOfFormFields.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelEncryptionLevel);
            this.groupBox1.Controls.Add(this.comboBoxEncryptionLevel);
            this.groupBox1.Controls.Add(this.labelUserPassword);
            this.groupBox1.Controls.Add(this.textBoxUserPassword);
            this.groupBox1.Controls.Add(this.labelOwnerPassword);
            this.groupBox1.Controls.Add(this.textBoxOwnerPassword);
            this.groupBox1.Controls.Add(this.checkBoxAllowPrinting);
            this.groupBox1.Controls.Add(this.checkBoxAllowContentCopying);
            this.groupBox1.Controls.Add(this.checkBoxAllowContentCopyingForAccessibility);
            this.groupBox1.Controls.Add(this.checkBoxAllowDocumentAssembly);
            this.groupBox1.Controls.Add(this.checkBoxAllowFillingOfFormFields);
            this.groupBox1.Location = new System.Drawing.Point(11, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 232);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(159, 247);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(73, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(238, 247);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(73, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FrmEncryption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(322, 282);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEncryption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Encryption Settings";
            this.Load += new System.EventHandler(this.FrmEncryption_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelEncryptionLevel;
        private System.Windows.Forms.ComboBox comboBoxEncryptionLevel;
        private System.Windows.Forms.Label labelUserPassword;
        private System.Windows.Forms.TextBox textBoxUserPassword;
        private System.Windows.Forms.Label labelOwnerPassword;
        private System.Windows.Forms.TextBox textBoxOwnerPassword;
        private System.Windows.Forms.CheckBox checkBoxAllowPrinting;
        private System.Windows.Forms.CheckBox checkBoxAllowContentCopying;
        private System.Windows.Forms.CheckBox checkBoxAllowContentCopyingForAccessibility;
        private System.Windows.Forms.CheckBox checkBoxAllowDocumentAssembly;
        private System.Windows.Forms.CheckBox checkBoxAllowFillingOfFormFields;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
