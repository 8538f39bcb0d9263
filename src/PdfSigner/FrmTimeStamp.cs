/*
 * Presents a dialog for editing the time-stamping settings and stores them through Settings in the
 * default configuration file. On load it selects the first item of each combo box, then copies the
 * stored values into the controls. Checking the authentication or policy box enables the matching
 * inputs. OK runs verifyConfiguration and then saveConfiguration, and closes only if both succeed.
 * Restore Defaults resets the controls without writing anything. The helpers report failures by
 * throwing prefixed exceptions, which the event handlers catch and show in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using Org.BouncyCastle.Asn1;

namespace PDFSigner
{
    /// <summary>
    /// InitializeComponent starts the credential and policy inputs disabled, which matches their
    /// unchecked boxes; interfaceCheck keeps them in step after that.
    /// </summary>
    public class FrmTimeStamp : Form
    {
        /// <summary>
        /// Form to set Time Stamp Configuration
        /// </summary>
        public FrmTimeStamp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set default values on file dialog by configfile
        /// </summary>
        private void setInitialValues()
        {
            try
            {
                // Runs before loadConfiguration, so index 0 is only the starting selection, and
                // the loaded text then replaces it.
                comboBoxTimeStampServer.SelectedIndex = 0;
                comboBoxTimeStampHashAlgorithm.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Configure interface for checking Time Stamp Settings
        /// </summary>
        private void interfaceCheck()
        {
            try
            {
                // The authentication box controls all four credential controls, and the policy box
                // controls only its text box. interfaceCheck leaves the nonce box and the hash
                // list alone, so they are never disabled here.
                labelTimeStampUsername.Enabled = checkBoxTimeStampAuthentication.Checked;
                textBoxTimeStampUserName.Enabled = checkBoxTimeStampAuthentication.Checked;
                labelTimeStampPassword.Enabled = checkBoxTimeStampAuthentication.Checked;
                textBoxTimeStampPassword.Enabled = checkBoxTimeStampAuthentication.Checked;
                textBoxTimeStampServerPolicy.Enabled = checkBoxTimeStampServerPolicy.Checked;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restore form to default values
        /// </summary>
        private void restoreDefaults()
        {
            try
            {
                // Setting a previously checked box to false below fires
                // checkBoxInterfaceCheck_CheckedChanged, which disables the cleared inputs again.
                // Nothing reaches the file until OK saves it.
                comboBoxTimeStampServer.Text = Txt.TimeStamping.defaultTsaServer;
                checkBoxTimeStampAuthentication.Checked = false;
                textBoxTimeStampUserName.Clear();
                textBoxTimeStampPassword.Clear();
                checkBoxTimeStampServerPolicy.Checked = false;
                textBoxTimeStampServerPolicy.Clear();
                checkBoxTimeStampUseNonce.Checked = false;
                comboBoxTimeStampHashAlgorithm.SelectedIndex = 0;
                checkBoxTimeStampPAdESLTV.Checked = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Verify if configuration is valid
        /// </summary>
        private void verifyConfiguration()
        {
            // The outer catch wraps every failure below once more, including the inner rethrows.
            // For example, the user sees "Invalid settings: Time Stamp Server URL format is
            // invalid: " followed by the parser's own message.
            try
            {
                // verify time stamp server
                if (string.IsNullOrEmpty(comboBoxTimeStampServer.Text))
                {
                    throw new Exception("Time Stamp Server URL cannot be empty.");
                }
                else
                {
                    try
                    {
                        // The Uri is built only to validate the text, and the instance is
                        // discarded. Text that Uri(string) cannot parse as an absolute URI throws
                        // here.
                        new Uri(comboBoxTimeStampServer.Text);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Time Stamp Server URL format is invalid: " + ex.Message);
                    }
                }

                // Only the user name is required when authentication is on; an empty password
                // passes.
                if (checkBoxTimeStampAuthentication.Checked && string.IsNullOrEmpty(textBoxTimeStampUserName.Text))
                {
                    throw new Exception("Username cannot be empty.");
                }

                if (checkBoxTimeStampServerPolicy.Checked)
                {
                    if (string.IsNullOrEmpty(textBoxTimeStampServerPolicy.Text))
                    {
                        throw new Exception("Time Stamp Server Policy cannot be empty.");
                    }
                    else
                    {
                        try
                        {
                            new DerObjectIdentifier(textBoxTimeStampServerPolicy.Text);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Time Stamp Server Policy ID is not valid: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Invalid settings: " + ex.Message);
            }
        }

        /// <summary>
        /// Save configuration on file
        /// </summary>
        /// 
        private void saveConfiguration()
        {
            try
            {
                // The file is read first so that SaveConfiguration writes back its other settings
                // unchanged, with only the time-stamp fields replaced.
                Settings cfg = new Settings(Txt.defaultConfigurationFile);

                // read current configuration in file
                cfg.ReadConfiguration();

                // updated time stamp confoguration
                cfg.TimeStampServerURL = comboBoxTimeStampServer.Text;
                // The user name, password and policy text are stored even when their check boxes
                // are off, so they reappear on the next load.
                cfg.TimeStampRequiresAuthentication = checkBoxTimeStampAuthentication.Checked;
                cfg.TimeStampUserName = textBoxTimeStampUserName.Text;
                cfg.TimeStampServerPassword = textBoxTimeStampPassword.Text;
                cfg.TimeStampRequiresPolicy = checkBoxTimeStampServerPolicy.Checked;
                cfg.TimeStampPolicy = textBoxTimeStampServerPolicy.Text;
                cfg.TimeStampUseNonce = checkBoxTimeStampUseNonce.Checked;
                // Stores the displayed item text, such as "SHA256", not the index.
                cfg.TimeStampHashAlgorithm = comboBoxTimeStampHashAlgorithm.Text;
                cfg.ApplyPadesLtv = checkBoxTimeStampPAdESLTV.Checked;

                // save updates
                cfg.SaveConfiguration();
            }
            catch (Exception ex)
            {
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
                // Uses the same file path as saveConfiguration, so a save followed by a load
                // round-trips these fields.
                Settings cfg = new Settings(Txt.defaultConfigurationFile);

                // read current configuration in file
                cfg.ReadConfiguration();

                // load time stamp configuration
                comboBoxTimeStampServer.Text = cfg.TimeStampServerURL;
                // Assigning Checked fires checkBoxInterfaceCheck_CheckedChanged only when the
                // value changes. A stored true therefore enables the credential inputs, and a
                // stored false leaves the disabled state from the designer.
                checkBoxTimeStampAuthentication.Checked = cfg.TimeStampRequiresAuthentication;
                textBoxTimeStampUserName.Text = cfg.TimeStampUserName;
                textBoxTimeStampPassword.Text = cfg.TimeStampServerPassword;
                checkBoxTimeStampServerPolicy.Checked = cfg.TimeStampRequiresPolicy;
                textBoxTimeStampServerPolicy.Text = cfg.TimeStampPolicy;
                checkBoxTimeStampUseNonce.Checked = cfg.TimeStampUseNonce;
                // The hash list is a DropDownList, so only stored text that matches one of its
                // items can appear as the selection.
                comboBoxTimeStampHashAlgorithm.Text = cfg.TimeStampHashAlgorithm;
                checkBoxTimeStampPAdESLTV.Checked = cfg.ApplyPadesLtv;
            }
            catch (Exception ex)
            {
                throw new Exception("Error on reading configuration: " + ex.Message);
            }
        }

        /// <summary>
        /// Set default configuration on form load
        /// </summary>
        private void FrmTimeStamp_Load(object sender, EventArgs e)
        {
            try
            {
                // If loading fails, an error box is shown, but the dialog still opens with
                // whatever values were set before the failure.
                setInitialValues();
                loadConfiguration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void checkBoxInterfaceCheck_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Both check boxes share this handler, and it recalculates every enable state
                // rather than only the one for the box that changed.
                interfaceCheck();
            }
            catch (Exception)
            {
            }
        }

        private void buttonRestoreDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is reset unless the user answers Yes.
                DialogResult result = MessageBox.Show("Are you sure you want to restore default values?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    restoreDefaults();

                    MessageBox.Show("Default values was loaded.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The order matters: verifyConfiguration runs first so invalid input is never
                // written. Any exception from either step skips Close, so the dialog stays open
                // and the message appears as a warning.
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
            // disposing is false when the call comes from a finalizer, so the managed components
            // are released only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxTimeStampHashAlgorithm = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxTimeStampPAdESLTV = new System.Windows.Forms.CheckBox();
            this.checkBoxTimeStampUseNonce = new System.Windows.Forms.CheckBox();
            this.checkBoxTimeStampServerPolicy = new System.Windows.Forms.CheckBox();
            this.comboBoxTimeStampServer = new System.Windows.Forms.ComboBox();
            this.labelTimeStampServer = new System.Windows.Forms.Label();
            this.textBoxTimeStampServerPolicy = new System.Windows.Forms.TextBox();
            this.checkBoxTimeStampAuthentication = new System.Windows.Forms.CheckBox();
            this.textBoxTimeStampPassword = new System.Windows.Forms.TextBox();
            this.labelTimeStampPassword = new System.Windows.Forms.Label();
            this.labelTimeStampUsername = new System.Windows.Forms.Label();
            this.textBoxTimeStampUserName = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonRestoreDefaults = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxTimeStampHashAlgorithm
            // 
            this.comboBoxTimeStampHashAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeStampHashAlgorithm.FormattingEnabled = true;
            this.comboBoxTimeStampHashAlgorithm.Items.AddRange(new object[] {
            "SHA1",
            "SHA256",
            "SHA512"});
            this.comboBoxTimeStampHashAlgorithm.Location = new System.Drawing.Point(180, 134);
            this.comboBoxTimeStampHashAlgorithm.Name = "comboBoxTimeStampHashAlgorithm";
            this.comboBoxTimeStampHashAlgorithm.Size = new System.Drawing.Size(121, 21);
            this.comboBoxTimeStampHashAlgorithm.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 138);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(159, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Hash algorithm used for request:";
            // 
            // checkBoxTimeStampPAdESLTV
            // 
            this.checkBoxTimeStampPAdESLTV.AutoSize = true;
            this.checkBoxTimeStampPAdESLTV.Location = new System.Drawing.Point(359, 129);
            this.checkBoxTimeStampPAdESLTV.Name = "checkBoxTimeStampPAdESLTV";
            this.checkBoxTimeStampPAdESLTV.Size = new System.Drawing.Size(228, 17);
            this.checkBoxTimeStampPAdESLTV.TabIndex = 12;
            this.checkBoxTimeStampPAdESLTV.Text = "Apply verification according to PAdES-LTV";
            this.checkBoxTimeStampPAdESLTV.UseVisualStyleBackColor = true;
            this.checkBoxTimeStampPAdESLTV.Visible = false;
            // 
            // checkBoxTimeStampUseNonce
            // 
            this.checkBoxTimeStampUseNonce.AutoSize = true;
            this.checkBoxTimeStampUseNonce.Location = new System.Drawing.Point(351, 107);
            this.checkBoxTimeStampUseNonce.Name = "checkBoxTimeStampUseNonce";
            this.checkBoxTimeStampUseNonce.Size = new System.Drawing.Size(86, 17);
            this.checkBoxTimeStampUseNonce.TabIndex = 9;
            this.checkBoxTimeStampUseNonce.Text = "Use NONCE";
            this.checkBoxTimeStampUseNonce.UseVisualStyleBackColor = true;
            // 
            // checkBoxTimeStampServerPolicy
            // 
            this.checkBoxTimeStampServerPolicy.AutoSize = true;
            this.checkBoxTimeStampServerPolicy.Location = new System.Drawing.Point(16, 108);
            this.checkBoxTimeStampServerPolicy.Name = "checkBoxTimeStampServerPolicy";
            this.checkBoxTimeStampServerPolicy.Size = new System.Drawing.Size(150, 17);
            this.checkBoxTimeStampServerPolicy.TabIndex = 7;
            this.checkBoxTimeStampServerPolicy.Text = "Time Stamp Server Policy:";
            this.checkBoxTimeStampServerPolicy.UseVisualStyleBackColor = true;
            this.checkBoxTimeStampServerPolicy.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // comboBoxTimeStampServer
            // 
            this.comboBoxTimeStampServer.FormattingEnabled = true;
            this.comboBoxTimeStampServer.Items.AddRange(new object[] {
            "http://timestamp.example/TSAServer.aspx",
            "http://dse200.ncipher.com/TSS/HttpTspServer",
            "http://timestamp.comodoca.com/rfc3161",
            "http://adobe-timestamp.globalsign.com/tsa/TSA_ACCESS_ID"});
            this.comboBoxTimeStampServer.Location = new System.Drawing.Point(144, 19);
            this.comboBoxTimeStampServer.Name = "comboBoxTimeStampServer";
            this.comboBoxTimeStampServer.Size = new System.Drawing.Size(289, 21);
            this.comboBoxTimeStampServer.TabIndex = 1;
            // 
            // labelTimeStampServer
            // 
            this.labelTimeStampServer.AutoSize = true;
            this.labelTimeStampServer.Location = new System.Drawing.Point(13, 22);
            this.labelTimeStampServer.Name = "labelTimeStampServer";
            this.labelTimeStampServer.Size = new System.Drawing.Size(125, 13);
            this.labelTimeStampServer.TabIndex = 0;
            this.labelTimeStampServer.Text = "Time Stamp Server URL:";
            // 
            // textBoxTimeStampServerPolicy
            // 
            this.textBoxTimeStampServerPolicy.Enabled = false;
            this.textBoxTimeStampServerPolicy.Location = new System.Drawing.Point(180, 105);
            this.textBoxTimeStampServerPolicy.Name = "textBoxTimeStampServerPolicy";
            this.textBoxTimeStampServerPolicy.Size = new System.Drawing.Size(163, 20);
            this.textBoxTimeStampServerPolicy.TabIndex = 8;
            // 
            // checkBoxTimeStampAuthentication
            // 
            this.checkBoxTimeStampAuthentication.AutoSize = true;
            this.checkBoxTimeStampAuthentication.Location = new System.Drawing.Point(16, 46);
            this.checkBoxTimeStampAuthentication.Name = "checkBoxTimeStampAuthentication";
            this.checkBoxTimeStampAuthentication.Size = new System.Drawing.Size(226, 17);
            this.checkBoxTimeStampAuthentication.TabIndex = 2;
            this.checkBoxTimeStampAuthentication.Text = "Time Stamp Server requires authentication";
            this.checkBoxTimeStampAuthentication.UseVisualStyleBackColor = true;
            this.checkBoxTimeStampAuthentication.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // textBoxTimeStampPassword
            // 
            this.textBoxTimeStampPassword.Enabled = false;
            this.textBoxTimeStampPassword.Location = new System.Drawing.Point(300, 70);
            this.textBoxTimeStampPassword.Name = "textBoxTimeStampPassword";
            this.textBoxTimeStampPassword.Size = new System.Drawing.Size(133, 20);
            this.textBoxTimeStampPassword.TabIndex = 6;
            this.textBoxTimeStampPassword.UseSystemPasswordChar = true;
            // 
            // labelTimeStampPassword
            // 
            this.labelTimeStampPassword.AutoSize = true;
            this.labelTimeStampPassword.Enabled = false;
            this.labelTimeStampPassword.Location = new System.Drawing.Point(239, 73);
            this.labelTimeStampPassword.Name = "labelTimeStampPassword";
            this.labelTimeStampPassword.Size = new System.Drawing.Size(56, 13);
            this.labelTimeStampPassword.TabIndex = 5;
            this.labelTimeStampPassword.Text = "Password:";
            // 
            // labelTimeStampUsername
            // 
            this.labelTimeStampUsername.AutoSize = true;
            this.labelTimeStampUsername.Enabled = false;
            this.labelTimeStampUsername.Location = new System.Drawing.Point(33, 73);
            this.labelTimeStampUsername.Name = "labelTimeStampUsername";
            this.labelTimeStampUsername.Size = new System.Drawing.Size(58, 13);
            this.labelTimeStampUsername.TabIndex = 3;
            this.labelTimeStampUsername.Text = "Username:";
            // 
            // textBoxTimeStampUserName
            // 
            this.textBoxTimeStampUserName.Enabled = false;
            this.textBoxTimeStampUserName.Location = new System.Drawing.Point(93, 70);
            this.textBoxTimeStampUserName.Name = "textBoxTimeStampUserName";
            this.textBoxTimeStampUserName.Size = new System.Drawing.Size(133, 20);
            this.textBoxTimeStampUserName.TabIndex = 4;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(370, 192);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(73, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(291, 192);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(73, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonRestoreDefaults
            // 
            this.buttonRestoreDefaults.Location = new System.Drawing.Point(26, 192);
            this.buttonRestoreDefaults.Name = "buttonRestoreDefaults";
            this.buttonRestoreDefaults.Size = new System.Drawing.Size(123, 23);
            this.buttonRestoreDefaults.TabIndex = 1;
            this.buttonRestoreDefaults.Text = "Restore Defaults";
            this.buttonRestoreDefaults.UseVisualStyleBackColor = true;
            this.buttonRestoreDefaults.Click += new System.EventHandler(this.buttonRestoreDefaults_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.labelTimeStampServer);
            this.groupBox1.Controls.Add(this.comboBoxTimeStampServer);
            this.groupBox1.Controls.Add(this.checkBoxTimeStampServerPolicy);
            this.groupBox1.Controls.Add(this.checkBoxTimeStampUseNonce);
            this.groupBox1.Controls.Add(this.checkBoxTimeStampAuthentication);
            this.groupBox1.Controls.Add(this.checkBoxTimeStampPAdESLTV);
            this.groupBox1.Controls.Add(this.textBoxTimeStampPassword);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.labelTimeStampPassword);
            this.groupBox1.Controls.Add(this.comboBoxTimeStampHashAlgorithm);
            this.groupBox1.Controls.Add(this.labelTimeStampUsername);
            this.groupBox1.Controls.Add(this.textBoxTimeStampServerPolicy);
            this.groupBox1.Controls.Add(this.textBoxTimeStampUserName);
            this.groupBox1.Location = new System.Drawing.Point(11, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(447, 172);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(355, 149);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "(Requires Adobe Reader X or higher)";
            this.label1.Visible = false;
            // 
            // FrmTimeStamp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(466, 231);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonRestoreDefaults);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTimeStamp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Time Stamping";
            this.Load += new System.EventHandler(this.FrmTimeStamp_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBoxTimeStampHashAlgorithm;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxTimeStampPAdESLTV;
        private System.Windows.Forms.CheckBox checkBoxTimeStampUseNonce;
        private System.Windows.Forms.CheckBox checkBoxTimeStampServerPolicy;
        private System.Windows.Forms.ComboBox comboBoxTimeStampServer;
        private System.Windows.Forms.Label labelTimeStampServer;
        private System.Windows.Forms.TextBox textBoxTimeStampServerPolicy;
        private System.Windows.Forms.CheckBox checkBoxTimeStampAuthentication;
        private System.Windows.Forms.TextBox textBoxTimeStampPassword;
        private System.Windows.Forms.Label labelTimeStampPassword;
        private System.Windows.Forms.Label labelTimeStampUsername;
        private System.Windows.Forms.TextBox textBoxTimeStampUserName;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonRestoreDefaults;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
    }

}
