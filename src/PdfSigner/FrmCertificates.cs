/*
 * Lets the user choose the signing certificate and saves the choice to the default configuration
 * file through Settings. The certificate is either a PFX file with its password or a row from the
 * personal store of the current user or the local machine. On Load, the store combo gets its first
 * item and the saved settings are copied into the controls. The store is then listed with the
 * saved thumbprint selected, and the groups are enabled to match the radio buttons. OK validates,
 * then saves and closes, and any failure shows as a warning and keeps the dialog open.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace PDFSigner
{
    /// <summary>
    /// Dialog that selects the signing certificate (a PFX file or one of the certificate store)
    /// in the default configuration file.
    /// </summary>
    public class FrmCertificates : Form
    {
        public FrmCertificates()
        {
            InitializeComponent();
        }

        private void setInitialValues()
        {
            // This gives the DropDownList combo a selection before loadConfiguration runs; index 0
            // is "Current User".
            comboBoxCertificateStore.SelectedIndex = 0;
        }

        /// <summary>
        /// Enable the controls of the chosen certificate source
        /// </summary>
        private void interfaceCheck()
        {
            try
            {
                // Each group follows its radio button. The PIN box is enabled only when its check
                // box is ticked.
                groupBoxPFX.Enabled = radioButtonPFXFile.Checked;
                groupBoxStore.Enabled = radioButtonStore.Checked;
                textBoxSmartCardPIN.Enabled = checkBoxUseSmartCardPIN.Checked;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// List the personal (My) certificates of the chosen store and select the one with the
        /// given thumbprint.
        /// </summary>
        private void fillCertificates(string thumbprint)
        {
            listViewCertificates.Items.Clear();
            // Only text equal to defaultCertificateStoreCurrentUser selects CurrentUser; any other
            // text falls back to LocalMachine.
            StoreLocation location = comboBoxCertificateStore.Text == Txt.DigitalCertificates.defaultCertificateStoreCurrentUser ? StoreLocation.CurrentUser : StoreLocation.LocalMachine;
            X509Store store = new X509Store(StoreName.My, location);
            try
            {
                // OpenExistingOnly makes opening a missing store fail instead of creating it, and
                // the catch below then leaves the list empty.
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                foreach (X509Certificate2 cert in store.Certificates)
                {
                    // The columns are the subject's simple name, the issuer's simple name (the
                    // true argument asks for the issuer), and the expiry date in the short local
                    // format.
                    ListViewItem item = new ListViewItem(new string[] {
                        cert.GetNameInfo(X509NameType.SimpleName, false),
                        cert.GetNameInfo(X509NameType.SimpleName, true),
                        cert.NotAfter.ToShortDateString() });
                    // The thumbprint kept in Tag is what selectedThumbprint returns and what
                    // saveConfiguration stores.
                    item.Tag = cert.Thumbprint;
                    // Matching ignores letter case, so "ab12" and "AB12" select the same row. An
                    // empty thumbprint selects no row.
                    item.Selected = string.Equals(cert.Thumbprint, thumbprint, StringComparison.OrdinalIgnoreCase);
                    listViewCertificates.Items.Add(item);
                }
            }
            catch (Exception)
            {
                // A store that does not exist lists no certificates.
            }
            finally
            {
                // Close runs even when Open threw.
                store.Close();
            }
        }

        private string selectedThumbprint()
        {
            // With MultiSelect off, at most one row is selected. No selection gives the empty
            // string, which callers read as nothing chosen.
            return listViewCertificates.SelectedItems.Count > 0 ? (string)listViewCertificates.SelectedItems[0].Tag : string.Empty;
        }

        /// <summary>
        /// Verify if configuration is valid
        /// </summary>
        private void verifyConfiguration()
        {
            try
            {
                if (radioButtonPFXFile.Checked)
                {
                    if (!File.Exists(textBoxPFXFile.Text))
                        throw new Exception("PFX file does not exist.");
                    try
                    {
                        // Loading the certificate is the password test. The object is discarded,
                        // and any load error is passed on with its message.
                        new X509Certificate2(textBoxPFXFile.Text, textBoxPFXPassword.Text);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("PFX file cannot be opened with this password: " + ex.Message);
                    }
                }
                else
                {
                    // Store mode needs a selected row, and the PIN is required only when its box
                    // is ticked.
                    if (selectedThumbprint() == string.Empty)
                        throw new Exception("Select a digital certificate from the list.");
                    if (checkBoxUseSmartCardPIN.Checked && string.IsNullOrEmpty(textBoxSmartCardPIN.Text))
                        throw new Exception("Smart card PIN cannot be empty.");
                }
            }
            catch (Exception ex)
            {
                // Every message gets a prefix, so a bad password reads "Invalid settings: PFX file
                // cannot be opened with this password: ...".
                throw new Exception("Invalid settings: " + ex.Message);
            }
        }

        /// <summary>
        /// Save configuration on file
        /// </summary>
        private void saveConfiguration()
        {
            try
            {
                Settings cfg = new Settings(Txt.defaultConfigurationFile);
                // Reading first means any field this dialog does not assign keeps the value
                // ReadConfiguration loaded.
                cfg.ReadConfiguration();

                // The PFX fields and the store fields are written whichever radio button is
                // checked; this flag records which one was chosen.
                cfg.UseCertificatesFromMicrosoftStore = radioButtonStore.Checked;
                cfg.PFXFileDigitalCertificatePath = textBoxPFXFile.Text;
                cfg.PFXDigitalCertificatePassword = textBoxPFXPassword.Text;
                cfg.CertificateStore = comboBoxCertificateStore.Text;
                // With a PFX file chosen, an empty selection keeps the stored certificate.
                if (selectedThumbprint() != string.Empty)
                    cfg.MicrosoftStoreDigitalCertificateThumbprint = selectedThumbprint();
                cfg.UseSmartCardPIN = checkBoxUseSmartCardPIN.Checked;
                // The PIN text is saved even when its check box is unticked.
                cfg.SmartCardPIN = textBoxSmartCardPIN.Text;
                cfg.IncludeCRLRevocationInfo = checkBoxIncludeCRLRevocationInfo.Checked;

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
                Settings cfg = new Settings(Txt.defaultConfigurationFile);
                cfg.ReadConfiguration();

                // Both radios are set explicitly, so the designer's default of PFX is overridden
                // in either direction.
                radioButtonStore.Checked = cfg.UseCertificatesFromMicrosoftStore;
                radioButtonPFXFile.Checked = !cfg.UseCertificatesFromMicrosoftStore;
                textBoxPFXFile.Text = cfg.PFXFileDigitalCertificatePath;
                textBoxPFXPassword.Text = cfg.PFXDigitalCertificatePassword;
                comboBoxCertificateStore.Text = cfg.CertificateStore;
                checkBoxUseSmartCardPIN.Checked = cfg.UseSmartCardPIN;
                textBoxSmartCardPIN.Text = cfg.SmartCardPIN;
                checkBoxIncludeCRLRevocationInfo.Checked = cfg.IncludeCRLRevocationInfo;
                // Listing comes last so it uses the store just put into the combo and selects the
                // saved thumbprint.
                fillCertificates(cfg.MicrosoftStoreDigitalCertificateThumbprint);
            }
            catch (Exception ex)
            {
                throw new Exception("Error on reading configuration: " + ex.Message);
            }
        }

        private void FrmCertificates_Load(object sender, EventArgs e)
        {
            try
            {
                setInitialValues();
                loadConfiguration();
                // This call is explicit because CheckedChanged fires only for controls whose state
                // actually changed while loading.
                interfaceCheck();
                // Attached only now, so loading lists the store once, with the stored selection.
                comboBoxCertificateStore.SelectedIndexChanged += new EventHandler(this.comboBoxCertificateStore_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                // After a load error, the controls may be only partly filled and the combo handler
                // stays unattached.
                MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void interfaceCheck_Changed(object sender, EventArgs e)
        {
            interfaceCheck();
        }

        private void comboBoxCertificateStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching stores drops the selection, so a certificate must be picked again from the
            // new list.
            fillCertificates(string.Empty);
        }

        private void buttonBrowsePFX_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                // The first filter shows .pfx and .p12 files together, and a second filter shows
                // all files.
                dialog.Filter = "PFX files (*.pfx;*.p12)|*.pfx;*.p12|All files (*.*)|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                    textBoxPFXFile.Text = dialog.FileName;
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
                // Validation runs before saving, so an invalid choice never reaches the file.
                // Close without a DialogResult reports Cancel to a ShowDialog caller even after a
                // successful save.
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

        private void InitializeComponent()
        {
            this.radioButtonPFXFile = new System.Windows.Forms.RadioButton();
            this.radioButtonStore = new System.Windows.Forms.RadioButton();
            this.groupBoxPFX = new System.Windows.Forms.GroupBox();
            this.labelPFXFile = new System.Windows.Forms.Label();
            this.textBoxPFXFile = new System.Windows.Forms.TextBox();
            this.buttonBrowsePFX = new System.Windows.Forms.Button();
            this.labelPFXPassword = new System.Windows.Forms.Label();
            this.textBoxPFXPassword = new System.Windows.Forms.TextBox();
            this.groupBoxStore = new System.Windows.Forms.GroupBox();
            this.labelCertificateStore = new System.Windows.Forms.Label();
            this.comboBoxCertificateStore = new System.Windows.Forms.ComboBox();
            this.listViewCertificates = new System.Windows.Forms.ListView();
            this.columnHeaderIssuedTo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIssuedBy = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValidTo = new System.Windows.Forms.ColumnHeader();
            this.checkBoxUseSmartCardPIN = new System.Windows.Forms.CheckBox();
            this.textBoxSmartCardPIN = new System.Windows.Forms.TextBox();
            this.checkBoxIncludeCRLRevocationInfo = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxPFX.SuspendLayout();
            this.groupBoxStore.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonPFXFile
            // 
            this.radioButtonPFXFile.AutoSize = true;
            this.radioButtonPFXFile.Checked = true;
            this.radioButtonPFXFile.Location = new System.Drawing.Point(14, 10);
            this.radioButtonPFXFile.Name = "radioButtonPFXFile";
            this.radioButtonPFXFile.TabIndex = 0;
            this.radioButtonPFXFile.TabStop = true;
            this.radioButtonPFXFile.Text = "Digital certificate from a PFX file";
            this.radioButtonPFXFile.UseVisualStyleBackColor = true;
            this.radioButtonPFXFile.CheckedChanged += new System.EventHandler(this.interfaceCheck_Changed);
            // 
            // labelPFXFile
            // 
            this.labelPFXFile.AutoSize = true;
            this.labelPFXFile.Location = new System.Drawing.Point(13, 22);
            this.labelPFXFile.Name = "labelPFXFile";
            this.labelPFXFile.TabIndex = 0;
            this.labelPFXFile.Text = "PFX file:";
            // 
            // textBoxPFXFile
            // 
            this.textBoxPFXFile.Location = new System.Drawing.Point(100, 19);
            this.textBoxPFXFile.Name = "textBoxPFXFile";
            this.textBoxPFXFile.Size = new System.Drawing.Size(340, 20);
            this.textBoxPFXFile.TabIndex = 1;
            // 
            // buttonBrowsePFX
            // 
            this.buttonBrowsePFX.Location = new System.Drawing.Point(446, 17);
            this.buttonBrowsePFX.Name = "buttonBrowsePFX";
            this.buttonBrowsePFX.Size = new System.Drawing.Size(73, 23);
            this.buttonBrowsePFX.TabIndex = 2;
            this.buttonBrowsePFX.Text = "Browse...";
            this.buttonBrowsePFX.UseVisualStyleBackColor = true;
            this.buttonBrowsePFX.Click += new System.EventHandler(this.buttonBrowsePFX_Click);
            // 
            // labelPFXPassword
            // 
            this.labelPFXPassword.AutoSize = true;
            this.labelPFXPassword.Location = new System.Drawing.Point(13, 52);
            this.labelPFXPassword.Name = "labelPFXPassword";
            this.labelPFXPassword.TabIndex = 3;
            this.labelPFXPassword.Text = "Password:";
            // 
            // textBoxPFXPassword
            // 
            this.textBoxPFXPassword.Location = new System.Drawing.Point(100, 49);
            this.textBoxPFXPassword.Name = "textBoxPFXPassword";
            this.textBoxPFXPassword.Size = new System.Drawing.Size(160, 20);
            this.textBoxPFXPassword.TabIndex = 4;
            this.textBoxPFXPassword.UseSystemPasswordChar = true;
            // 
            // groupBoxPFX
            // 
            this.groupBoxPFX.Controls.Add(this.labelPFXFile);
            this.groupBoxPFX.Controls.Add(this.textBoxPFXFile);
            this.groupBoxPFX.Controls.Add(this.buttonBrowsePFX);
            this.groupBoxPFX.Controls.Add(this.labelPFXPassword);
            this.groupBoxPFX.Controls.Add(this.textBoxPFXPassword);
            this.groupBoxPFX.Location = new System.Drawing.Point(11, 33);
            this.groupBoxPFX.Name = "groupBoxPFX";
            this.groupBoxPFX.Size = new System.Drawing.Size(530, 80);
            this.groupBoxPFX.TabIndex = 1;
            this.groupBoxPFX.TabStop = false;
            // 
            // radioButtonStore
            // 
            this.radioButtonStore.AutoSize = true;
            this.radioButtonStore.Location = new System.Drawing.Point(14, 122);
            this.radioButtonStore.Name = "radioButtonStore";
            this.radioButtonStore.TabIndex = 2;
            this.radioButtonStore.Text = "Digital certificate from the certificate store";
            this.radioButtonStore.UseVisualStyleBackColor = true;
            this.radioButtonStore.CheckedChanged += new System.EventHandler(this.interfaceCheck_Changed);
            // 
            // labelCertificateStore
            // 
            this.labelCertificateStore.AutoSize = true;
            this.labelCertificateStore.Location = new System.Drawing.Point(13, 22);
            this.labelCertificateStore.Name = "labelCertificateStore";
            this.labelCertificateStore.TabIndex = 0;
            this.labelCertificateStore.Text = "Store:";
            // 
            // comboBoxCertificateStore
            // 
            this.comboBoxCertificateStore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCertificateStore.FormattingEnabled = true;
            this.comboBoxCertificateStore.Items.AddRange(new object[] {
            "Current User",
            "Local Machine"});
            this.comboBoxCertificateStore.Location = new System.Drawing.Point(100, 19);
            this.comboBoxCertificateStore.Name = "comboBoxCertificateStore";
            this.comboBoxCertificateStore.Size = new System.Drawing.Size(160, 21);
            this.comboBoxCertificateStore.TabIndex = 1;
            // 
            // listViewCertificates
            // 
            this.listViewCertificates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderIssuedTo,
            this.columnHeaderIssuedBy,
            this.columnHeaderValidTo});
            this.listViewCertificates.FullRowSelect = true;
            this.listViewCertificates.HideSelection = false;
            this.listViewCertificates.Location = new System.Drawing.Point(16, 48);
            this.listViewCertificates.MultiSelect = false;
            this.listViewCertificates.Name = "listViewCertificates";
            this.listViewCertificates.Size = new System.Drawing.Size(503, 120);
            this.listViewCertificates.TabIndex = 2;
            this.listViewCertificates.UseCompatibleStateImageBehavior = false;
            this.listViewCertificates.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderIssuedTo
            // 
            this.columnHeaderIssuedTo.Text = "Issued to";
            this.columnHeaderIssuedTo.Width = 190;
            // 
            // columnHeaderIssuedBy
            // 
            this.columnHeaderIssuedBy.Text = "Issued by";
            this.columnHeaderIssuedBy.Width = 190;
            // 
            // columnHeaderValidTo
            // 
            this.columnHeaderValidTo.Text = "Valid to";
            this.columnHeaderValidTo.Width = 100;
            // 
            // checkBoxUseSmartCardPIN
            // 
            this.checkBoxUseSmartCardPIN.AutoSize = true;
            this.checkBoxUseSmartCardPIN.Location = new System.Drawing.Point(16, 178);
            this.checkBoxUseSmartCardPIN.Name = "checkBoxUseSmartCardPIN";
            this.checkBoxUseSmartCardPIN.TabIndex = 3;
            this.checkBoxUseSmartCardPIN.Text = "Smart card PIN:";
            this.checkBoxUseSmartCardPIN.UseVisualStyleBackColor = true;
            this.checkBoxUseSmartCardPIN.CheckedChanged += new System.EventHandler(this.interfaceCheck_Changed);
            // 
            // textBoxSmartCardPIN
            // 
            this.textBoxSmartCardPIN.Enabled = false;
            this.textBoxSmartCardPIN.Location = new System.Drawing.Point(130, 176);
            this.textBoxSmartCardPIN.Name = "textBoxSmartCardPIN";
            this.textBoxSmartCardPIN.Size = new System.Drawing.Size(130, 20);
            this.textBoxSmartCardPIN.TabIndex = 4;
            this.textBoxSmartCardPIN.UseSystemPasswordChar = true;
            // 
            // groupBoxStore
            // 
            this.groupBoxStore.Controls.Add(this.labelCertificateStore);
            this.groupBoxStore.Controls.Add(this.comboBoxCertificateStore);
            this.groupBoxStore.Controls.Add(this.listViewCertificates);
            this.groupBoxStore.Controls.Add(this.checkBoxUseSmartCardPIN);
            this.groupBoxStore.Controls.Add(this.textBoxSmartCardPIN);
            this.groupBoxStore.Enabled = false;
            this.groupBoxStore.Location = new System.Drawing.Point(11, 145);
            this.groupBoxStore.Name = "groupBoxStore";
            this.groupBoxStore.Size = new System.Drawing.Size(530, 208);
            this.groupBoxStore.TabIndex = 3;
            this.groupBoxStore.TabStop = false;
            // 
            // checkBoxIncludeCRLRevocationInfo
            // 
            this.checkBoxIncludeCRLRevocationInfo.AutoSize = true;
            this.checkBoxIncludeCRLRevocationInfo.Location = new System.Drawing.Point(14, 364);
            this.checkBoxIncludeCRLRevocationInfo.Name = "checkBoxIncludeCRLRevocationInfo";
            this.checkBoxIncludeCRLRevocationInfo.TabIndex = 4;
            this.checkBoxIncludeCRLRevocationInfo.Text = "Include CRL revocation information";
            this.checkBoxIncludeCRLRevocationInfo.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(389, 390);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(73, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(468, 390);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(73, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FrmCertificates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(552, 425);
            this.Controls.Add(this.radioButtonPFXFile);
            this.Controls.Add(this.groupBoxPFX);
            this.Controls.Add(this.radioButtonStore);
            this.Controls.Add(this.groupBoxStore);
            this.Controls.Add(this.checkBoxIncludeCRLRevocationInfo);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCertificates";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select the Digital Certificate";
            this.Load += new System.EventHandler(this.FrmCertificates_Load);
            this.groupBoxPFX.ResumeLayout(false);
            this.groupBoxPFX.PerformLayout();
            this.groupBoxStore.ResumeLayout(false);
            this.groupBoxStore.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radioButtonPFXFile;
        private System.Windows.Forms.RadioButton radioButtonStore;
        private System.Windows.Forms.GroupBox groupBoxPFX;
        private System.Windows.Forms.Label labelPFXFile;
        private System.Windows.Forms.TextBox textBoxPFXFile;
        private System.Windows.Forms.Button buttonBrowsePFX;
        private System.Windows.Forms.Label labelPFXPassword;
        private System.Windows.Forms.TextBox textBoxPFXPassword;
        private System.Windows.Forms.GroupBox groupBoxStore;
        private System.Windows.Forms.Label labelCertificateStore;
        private System.Windows.Forms.ComboBox comboBoxCertificateStore;
        private System.Windows.Forms.ListView listViewCertificates;
        private System.Windows.Forms.ColumnHeader columnHeaderIssuedTo;
        private System.Windows.Forms.ColumnHeader columnHeaderIssuedBy;
        private System.Windows.Forms.ColumnHeader columnHeaderValidTo;
        private System.Windows.Forms.CheckBox checkBoxUseSmartCardPIN;
        private System.Windows.Forms.TextBox textBoxSmartCardPIN;
        private System.Windows.Forms.CheckBox checkBoxIncludeCRLRevocationInfo;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
