/*
 * Builds a self-signed certificate from the subject fields, key size, signature algorithm and
 * validity period entered in the dialog, then either writes it to a password-protected PFX file or
 * installs it into the current user's personal certificate store. The OK handler puts a new
 * generator in the shared cert field and fills it through GetCertificateTemplate. It then branches
 * on the radio buttons to GeneratePFX or GenerateMicrosoftStore, and both ask the generator for
 * PFX bytes. When the checkbox is ticked, either path also writes the configuration so the new
 * certificate becomes the current one. Any exception on the way becomes one error message box, and
 * the form closes only when every step succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using PDFSignDll;

namespace PDFSigner
{
    public class FrmCreateCert : Form
    {
        #region Constructor
        public FrmCreateCert()
        {

            InitializeComponent();
        }
        #endregion

        #region Local Variables

        /// <summary>
        /// Shared by the OK handler and the helper methods. Each OK click replaces it with a new
        /// instance, so subject entries and extensions from a failed attempt are not carried into
        /// the next one.
        /// </summary>
        X509CertificateGenerator cert;
        #endregion

        #region Local Procedures

        /// <summary>
        /// Selects the first item of each drop-down, which gives 1 Year, 1024 and SHA1WithRSA. Any
        /// exception is swallowed, so the form still loads.
        /// </summary>
        void setInitialValues()
        {
            try
            {
                comboBoxValidity.SelectedIndex = 0;
                comboBoxRSAKey.SelectedIndex = 0;
                comboBoxHashAlgorithm.SelectedIndex = 0;
            }
            catch 
            {

                //Ignore
            }
        }

        /// <summary>
        /// Copies the dialog input into cert. It throws if the Issued to field is blank, and any
        /// other exception from the generator is passed on to the caller.
        /// </summary>
        void GetCertificateTemplate()
        {
            try
            {
                // The check trims the text, so a field holding only spaces counts as empty. The
                // untrimmed text is what gets added to the subject.
                if (string.IsNullOrEmpty(textBoxCN.Text.Trim()))
                {
                    throw new Exception("Issued to (CN=) field is mandatory!");
                }

                // Subject parts go to the generator in the order C, E, T, OU, O, and then CN.
                // Optional fields that are blank are skipped.
                if (!string.IsNullOrEmpty(textBoxC.Text.Trim()))
                {
                    cert.AddToSubject(SubjectType.Country, textBoxC.Text);
                }
                if (!string.IsNullOrEmpty(textBoxE.Text.Trim()))
                {
                    cert.AddToSubject(SubjectType.Email, textBoxE.Text);
                }

                if (!string.IsNullOrEmpty(textBoxT.Text.Trim()))
                {
                    cert.AddToSubject(SubjectType.Title, textBoxT.Text);
                }
                
                if (!string.IsNullOrEmpty(textBoxOU.Text.Trim()))
                {
                    cert.AddToSubject(SubjectType.OrganizationalUnit, textBoxOU.Text);
                }
                
                if (!string.IsNullOrEmpty(textBoxO.Text.Trim()))
                {
                    cert.AddToSubject(SubjectType.Organization, textBoxO.Text);
                }

                // This check always passes, because a blank CN has already thrown above.
                if (!string.IsNullOrEmpty(textBoxCN.Text.Trim()))
                {
                    cert.AddToSubject(SubjectType.CommonName, textBoxCN.Text);
                }

                

                // The key size is matched on the displayed text. The combo is a DropDownList
                // holding only "1024" and "2048", so with no selection neither branch runs and the
                // generator keeps its own setting.
                if (comboBoxRSAKey.Text == "1024")
                {
                    cert.KeySize = KeySize._1024_bits;
                }
                if (comboBoxRSAKey.Text == "2048")
                {
                    cert.KeySize = KeySize._2048_bits;
                }

                // The three strings match the designer items exactly. Renaming an item there
                // without changing it here would leave the generator's own algorithm in place.
                if (comboBoxHashAlgorithm.Text == "SHA1WithRSA")
                {
                    cert.SignatureAlgorithm = SignatureAlgorithm.SHA1WithRSA;
                }
                if (comboBoxHashAlgorithm.Text == "SHA256WithRSA")
                {
                    cert.SignatureAlgorithm = SignatureAlgorithm.SHA256WithRSA;
                }

                if (comboBoxHashAlgorithm.Text == "SHA512WithRSA")
                {
                    cert.SignatureAlgorithm = SignatureAlgorithm.SHA512WithRSA;
                }
                
                //Set validity period
                
                cert.ValidFrom = DateTime.Now.AddDays(-1);
                // ValidFrom is set one day before now. Index 0, 1 and 2 add 1, 2 and 3 years to
                // that start. For example, index 1 gives a ValidTo of this moment minus one day
                // plus two years. With index -1, ValidTo is left unset.
                if (comboBoxValidity.SelectedIndex == 0)
                {
                    cert.ValidTo = cert.ValidFrom.AddYears(1);
                }
                if (comboBoxValidity.SelectedIndex == 1)
                {
                    cert.ValidTo = cert.ValidFrom.AddYears(2);
                }
                if (comboBoxValidity.SelectedIndex == 2)
                {
                    cert.ValidTo = cert.ValidFrom.AddYears(3);
                }

                // Every certificate gets the same four key usages and three enhanced key usages,
                // whatever destination is chosen.
                cert.Extensions.AddKeyUsage(CertificateKeyUsage.DigitalSignature);
                cert.Extensions.AddKeyUsage(CertificateKeyUsage.NonRepudiation);
                cert.Extensions.AddKeyUsage(CertificateKeyUsage.KeyEncipherment);
                cert.Extensions.AddKeyUsage(CertificateKeyUsage.DataEncipherment);
                cert.Extensions.AddEnhancedKeyUsage(CertificateEnhancedKeyUsage.EmailProtection);
                cert.Extensions.AddEnhancedKeyUsage(CertificateEnhancedKeyUsage.ClientAuthentication);
                cert.Extensions.AddEnhancedKeyUsage(CertificateEnhancedKeyUsage.AdobeAuthenticDocuments);
                cert.Extensions.EnhancedKeyUsageIsCritical = true; //Required by MS Outlook S/MIME digital signature and encryption
                                
            }
            catch 
            {

                throw;
            }
        }

        /// <summary>
        /// Shows the password dialog modally and disposes it through the using block. It returns
        /// the entered password on OK and null on any other result. The caller treats null and
        /// empty alike.
        /// </summary>
        string GetPFXPassword()
        {
            try
            {
                using (FormPFXPassword frm = new FormPFXPassword())
                {
                    DialogResult res = frm.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        return frm.PFXPassword;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch 
            {

                throw;
            }
        }

        /// <summary>
        /// isRoot picks the Root store instead of the personal (My) store, both under CurrentUser.
        /// A non-root certificate is loaded with Exportable and PersistKeySet, so its private key
        /// is kept with the stored certificate and can be exported. A root certificate is loaded
        /// with default flags. The Contains check stops a second Add of an identical certificate.
        /// Failures after Open are rethrown with a store-specific prefix, and the store is closed
        /// in every case. A failure in Open itself propagates unwrapped.
        /// </summary>
        void InstallCertificate(byte[] certificate, string password, bool isRoot)
        {

            StoreName storeName = StoreName.My;
            if (isRoot)
            {
                storeName = StoreName.Root;
            }

            // Store the certificate in Current User store
            X509Store store = new X509Store(storeName, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            X509Certificate2 certCert;
            try
            {
                if (!isRoot)
                {
                    certCert = new X509Certificate2(certificate, password, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                }
                else
                {
                    certCert = new X509Certificate2(certificate, password);
                }

                if (!store.Certificates.Contains(certCert))
                {
                    store.Add(certCert);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Microsoft Store certificate installation problem: " + ex.Message);
            }
            finally
            {
                store.Close();
            }

        }

        /// <summary>
        /// Gets the password first, then the target path. A cancelled or empty password and a
        /// cancelled save dialog each throw, which the OK handler shows as an error and which keeps
        /// the form open. The same password that protects the PFX bytes is the one written to the
        /// configuration.
        /// </summary>
        void GeneratePFX()
        {

            try
            {
                //getPFXPassword() will lunch the dialog to get the certificate store password
                string password = GetPFXPassword();
    
                if (String.IsNullOrEmpty(password))
                {
                    throw new Exception("The password for PFX file is not set!");
                }

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.AddExtension = true;
                saveFileDialog.Filter = "PFX certificates (*.pfx)|*.pfx";
                saveFileDialog.Title = "Save the PFX certificate";


                if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    throw new Exception("Operation aborted.");
                }
                else
                {

                    //PKCS#12 format with password


                    // Convert the  self-signed certificate to PFX bytes format:
                    byte[] certBytes = cert.GenerateCertificate(password, false);


                    //Save certificate in a file
                    System.IO.File.WriteAllBytes(saveFileDialog.FileName, certBytes);

                    // The existing configuration is read before PFX mode, the file path and the
                    // password are set and saved.
                    if (checkBoxSetAsCurrentDigitalCertificate.Checked)
                    {
                        Settings settings = new Settings(Txt.defaultConfigurationFile);
                        settings.ReadConfiguration();
                        settings.UseCertificatesFromMicrosoftStore = false;
                        settings.PFXFileDigitalCertificatePath = saveFileDialog.FileName;
                        settings.PFXDigitalCertificatePassword = password;

                        settings.SaveConfiguration();
                        System.Windows.Forms.MessageBox.Show("The PFX certificate was issued on the file: " + System.IO.Path.GetFileName(saveFileDialog.FileName) + "\r\nand was set as the current certificate", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("The PFX certificate was issued on the file: " + System.IO.Path.GetFileName(saveFileDialog.FileName), "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }

                }
            }
            catch
            {
                throw;
            }
        }

    

        /// <summary>
        /// Uses a fixed temporary password only to carry the PFX bytes into the store import. The
        /// installed certificate is in the personal store, because isRoot is false.
        /// </summary>
        void GenerateMicrosoftStore()
        {
            try
            {
                string password = "temp password"; //Password for PFX file before intallation
                // Convert the  certificate to PFX bytes format:
                byte[] certBytes = cert.GenerateCertificate(password, false);
                //Install certificate into Microsoft Store
                InstallCertificate(certBytes, password, false);

                //Save as default certificate
                if (checkBoxSetAsCurrentDigitalCertificate.Checked)
                {
                    Settings settings = new Settings(Txt.defaultConfigurationFile);
                    settings.ReadConfiguration();

                    settings.UseCertificatesFromMicrosoftStore = true;
                    settings.CertificateStore = Txt.DigitalCertificates.defaultCertificateStoreCurrentUser;
                    // Reloading the same bytes with the same password gives the thumbprint of the
                    // certificate just installed. Smart card PIN use is switched off, so the
                    // stored certificate is selected by that thumbprint alone.
                    settings.MicrosoftStoreDigitalCertificateThumbprint = new X509Certificate2(certBytes, password).Thumbprint;
                    settings.UseSmartCardPIN = false;
                    settings.SmartCardPIN = string.Empty;
                    settings.SaveConfiguration();
                    System.Windows.Forms.MessageBox.Show("The certificate was installed on Microsoft Personal Store - Current User\r\nand was set as the current certificate.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The certificate was installed on Microsoft Personal Store - Current User.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// The wait cursor is set and DoEvents is called, so the cursor repaints before the
        /// blocking key generation. The order matters: a new generator, then the template, then one
        /// destination. Errors leave the dialog open for another try, and the finally block always
        /// restores the cursor.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                //Let the user know what we're doing.
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                cert = new X509CertificateGenerator();
                cert.DoNotCreateCert = "doNotCreateCert";

                GetCertificateTemplate();

                if (radioButtonPFXFile.Checked)
                {
                    GeneratePFX();
                }
                else
                {
                    GenerateMicrosoftStore();
                }
                this.Close();

            }
            catch (Exception ex)
            {

                System.Windows.Forms.MessageBox.Show("Error on creating the digital certificate: " + ex.Message, Txt.MsgBox.error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Only fills the defaults. Failures are ignored, and the designer values stay as they are.
        /// </summary>
        private void FrmCreateCert_Load(object sender, EventArgs e)
        {
            try
            {
                setInitialValues();
            }
            catch
            {
            }
        }

        #endregion

        #region Designer Procedures

        private IContainer components = null;

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxCertificateSubject;
        private System.Windows.Forms.Label labelE;
        private System.Windows.Forms.Label labelO;
        private System.Windows.Forms.Label labelCN;
        private System.Windows.Forms.Label labelC;
        private System.Windows.Forms.Label labelOU;
        private System.Windows.Forms.TextBox textBoxE;
        private System.Windows.Forms.TextBox textBoxC;
        private System.Windows.Forms.TextBox textBoxOU;
        private System.Windows.Forms.TextBox textBoxCN;
        private System.Windows.Forms.TextBox textBoxO;
        private System.Windows.Forms.Label labelT;
        private System.Windows.Forms.TextBox textBoxT;
        private System.Windows.Forms.ComboBox comboBoxRSAKey;
        private System.Windows.Forms.Label labelRSABits;
        private System.Windows.Forms.Label labelRSAKeyLength;
        private System.Windows.Forms.Label labelValidityPeriod;
        private System.Windows.Forms.ComboBox comboBoxValidity;
        private System.Windows.Forms.RadioButton radioButtonPFXFile;
        private System.Windows.Forms.RadioButton radioButtonMicrosoftStore;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxSetAsCurrentDigitalCertificate;
        private System.Windows.Forms.ComboBox comboBoxHashAlgorithm;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Disposes the designer's component container when called from Dispose, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Codes

        /// <summary>
        /// Lays out the dialog and sets its defaults: the certificate store option is selected, and
        /// the set-as-current checkbox is ticked. The drop-downs are DropDownList, so their text is
        /// always one of the listed items. The country box takes at most 2 characters and the other
        /// text boxes at most 64. Cancel closes the dialog through its DialogResult and the form's
        /// CancelButton, with no handler of its own. Only the OK click and the Load event are wired
        /// to code.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxCertificateSubject = new System.Windows.Forms.GroupBox();
            this.checkBoxSetAsCurrentDigitalCertificate = new System.Windows.Forms.CheckBox();
            this.labelT = new System.Windows.Forms.Label();
            this.textBoxT = new System.Windows.Forms.TextBox();
            this.comboBoxHashAlgorithm = new System.Windows.Forms.ComboBox();
            this.comboBoxRSAKey = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelRSABits = new System.Windows.Forms.Label();
            this.labelRSAKeyLength = new System.Windows.Forms.Label();
            this.labelValidityPeriod = new System.Windows.Forms.Label();
            this.comboBoxValidity = new System.Windows.Forms.ComboBox();
            this.labelE = new System.Windows.Forms.Label();
            this.labelO = new System.Windows.Forms.Label();
            this.labelCN = new System.Windows.Forms.Label();
            this.labelC = new System.Windows.Forms.Label();
            this.labelOU = new System.Windows.Forms.Label();
            this.textBoxE = new System.Windows.Forms.TextBox();
            this.textBoxC = new System.Windows.Forms.TextBox();
            this.textBoxOU = new System.Windows.Forms.TextBox();
            this.textBoxCN = new System.Windows.Forms.TextBox();
            this.textBoxO = new System.Windows.Forms.TextBox();
            this.radioButtonPFXFile = new System.Windows.Forms.RadioButton();
            this.radioButtonMicrosoftStore = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxCertificateSubject.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(330, 382);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(249, 382);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxCertificateSubject
            // 
            this.groupBoxCertificateSubject.Controls.Add(this.checkBoxSetAsCurrentDigitalCertificate);
            this.groupBoxCertificateSubject.Controls.Add(this.labelT);
            this.groupBoxCertificateSubject.Controls.Add(this.textBoxT);
            this.groupBoxCertificateSubject.Controls.Add(this.comboBoxHashAlgorithm);
            this.groupBoxCertificateSubject.Controls.Add(this.comboBoxRSAKey);
            this.groupBoxCertificateSubject.Controls.Add(this.label2);
            this.groupBoxCertificateSubject.Controls.Add(this.labelRSABits);
            this.groupBoxCertificateSubject.Controls.Add(this.labelRSAKeyLength);
            this.groupBoxCertificateSubject.Controls.Add(this.labelValidityPeriod);
            this.groupBoxCertificateSubject.Controls.Add(this.comboBoxValidity);
            this.groupBoxCertificateSubject.Controls.Add(this.labelE);
            this.groupBoxCertificateSubject.Controls.Add(this.labelO);
            this.groupBoxCertificateSubject.Controls.Add(this.labelCN);
            this.groupBoxCertificateSubject.Controls.Add(this.labelC);
            this.groupBoxCertificateSubject.Controls.Add(this.labelOU);
            this.groupBoxCertificateSubject.Controls.Add(this.textBoxE);
            this.groupBoxCertificateSubject.Controls.Add(this.textBoxC);
            this.groupBoxCertificateSubject.Controls.Add(this.textBoxOU);
            this.groupBoxCertificateSubject.Controls.Add(this.textBoxCN);
            this.groupBoxCertificateSubject.Controls.Add(this.textBoxO);
            this.groupBoxCertificateSubject.Location = new System.Drawing.Point(12, 98);
            this.groupBoxCertificateSubject.Name = "groupBoxCertificateSubject";
            this.groupBoxCertificateSubject.Size = new System.Drawing.Size(404, 272);
            this.groupBoxCertificateSubject.TabIndex = 3;
            this.groupBoxCertificateSubject.TabStop = false;
            this.groupBoxCertificateSubject.Tag = "";
            // 
            // checkBoxSetAsCurrentDigitalCertificate
            // 
            this.checkBoxSetAsCurrentDigitalCertificate.AutoSize = true;
            this.checkBoxSetAsCurrentDigitalCertificate.Checked = true;
            this.checkBoxSetAsCurrentDigitalCertificate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetAsCurrentDigitalCertificate.Location = new System.Drawing.Point(12, 241);
            this.checkBoxSetAsCurrentDigitalCertificate.Name = "checkBoxSetAsCurrentDigitalCertificate";
            this.checkBoxSetAsCurrentDigitalCertificate.Size = new System.Drawing.Size(171, 17);
            this.checkBoxSetAsCurrentDigitalCertificate.TabIndex = 9;
            this.checkBoxSetAsCurrentDigitalCertificate.Text = "Set as current digital certificate";
            this.checkBoxSetAsCurrentDigitalCertificate.UseVisualStyleBackColor = true;
            // 
            // labelT
            // 
            this.labelT.AutoSize = true;
            this.labelT.Location = new System.Drawing.Point(99, 73);
            this.labelT.Name = "labelT";
            this.labelT.Size = new System.Drawing.Size(52, 13);
            this.labelT.TabIndex = 46;
            this.labelT.Text = "Title (T=):";
            // 
            // textBoxT
            // 
            this.textBoxT.Location = new System.Drawing.Point(157, 70);
            this.textBoxT.MaxLength = 64;
            this.textBoxT.Name = "textBoxT";
            this.textBoxT.Size = new System.Drawing.Size(236, 20);
            this.textBoxT.TabIndex = 2;
            // 
            // comboBoxHashAlgorithm
            // 
            this.comboBoxHashAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHashAlgorithm.FormattingEnabled = true;
            this.comboBoxHashAlgorithm.Items.AddRange(new object[] {
            "SHA1WithRSA",
            "SHA256WithRSA",
            "SHA512WithRSA"});
            this.comboBoxHashAlgorithm.Location = new System.Drawing.Point(157, 201);
            this.comboBoxHashAlgorithm.Name = "comboBoxHashAlgorithm";
            this.comboBoxHashAlgorithm.Size = new System.Drawing.Size(110, 21);
            this.comboBoxHashAlgorithm.TabIndex = 8;
            // 
            // comboBoxRSAKey
            // 
            this.comboBoxRSAKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRSAKey.FormattingEnabled = true;
            this.comboBoxRSAKey.Items.AddRange(new object[] {
            "1024",
            "2048"});
            this.comboBoxRSAKey.Location = new System.Drawing.Point(157, 174);
            this.comboBoxRSAKey.Name = "comboBoxRSAKey";
            this.comboBoxRSAKey.Size = new System.Drawing.Size(81, 21);
            this.comboBoxRSAKey.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 205);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "Signature Algorithm:";
            // 
            // labelRSABits
            // 
            this.labelRSABits.AutoSize = true;
            this.labelRSABits.Location = new System.Drawing.Point(244, 178);
            this.labelRSABits.Name = "labelRSABits";
            this.labelRSABits.Size = new System.Drawing.Size(23, 13);
            this.labelRSABits.TabIndex = 9;
            this.labelRSABits.Text = "bits";
            // 
            // labelRSAKeyLength
            // 
            this.labelRSAKeyLength.AutoSize = true;
            this.labelRSAKeyLength.Location = new System.Drawing.Point(48, 178);
            this.labelRSAKeyLength.Name = "labelRSAKeyLength";
            this.labelRSAKeyLength.Size = new System.Drawing.Size(99, 13);
            this.labelRSAKeyLength.TabIndex = 43;
            this.labelRSAKeyLength.Text = "RSA Key Algorithm:";
            // 
            // labelValidityPeriod
            // 
            this.labelValidityPeriod.AutoSize = true;
            this.labelValidityPeriod.Location = new System.Drawing.Point(72, 150);
            this.labelValidityPeriod.Name = "labelValidityPeriod";
            this.labelValidityPeriod.Size = new System.Drawing.Size(75, 13);
            this.labelValidityPeriod.TabIndex = 41;
            this.labelValidityPeriod.Text = "Validity period:";
            // 
            // comboBoxValidity
            // 
            this.comboBoxValidity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxValidity.FormattingEnabled = true;
            this.comboBoxValidity.Items.AddRange(new object[] {
            "1 Year",
            "2 Years",
            "3 Years"});
            this.comboBoxValidity.Location = new System.Drawing.Point(157, 147);
            this.comboBoxValidity.Name = "comboBoxValidity";
            this.comboBoxValidity.Size = new System.Drawing.Size(81, 21);
            this.comboBoxValidity.TabIndex = 6;
            // 
            // labelE
            // 
            this.labelE.AutoSize = true;
            this.labelE.Location = new System.Drawing.Point(51, 125);
            this.labelE.Name = "labelE";
            this.labelE.Size = new System.Drawing.Size(100, 13);
            this.labelE.TabIndex = 38;
            this.labelE.Text = "E-mail address (E=):";
            // 
            // labelO
            // 
            this.labelO.AutoSize = true;
            this.labelO.Location = new System.Drawing.Point(28, 46);
            this.labelO.Name = "labelO";
            this.labelO.Size = new System.Drawing.Size(123, 13);
            this.labelO.TabIndex = 38;
            this.labelO.Text = "Organization Name (O=):";
            // 
            // labelCN
            // 
            this.labelCN.AutoSize = true;
            this.labelCN.Location = new System.Drawing.Point(6, 20);
            this.labelCN.Name = "labelCN";
            this.labelCN.Size = new System.Drawing.Size(145, 13);
            this.labelCN.TabIndex = 38;
            this.labelCN.Text = "Issued to (e.g. Jane Doe)*:";
            // 
            // labelC
            // 
            this.labelC.AutoSize = true;
            this.labelC.Location = new System.Drawing.Point(297, 125);
            this.labelC.Name = "labelC";
            this.labelC.Size = new System.Drawing.Size(68, 13);
            this.labelC.TabIndex = 5;
            this.labelC.Text = "Country (C=):";
            // 
            // labelOU
            // 
            this.labelOU.AutoSize = true;
            this.labelOU.Location = new System.Drawing.Point(21, 99);
            this.labelOU.Name = "labelOU";
            this.labelOU.Size = new System.Drawing.Size(130, 13);
            this.labelOU.TabIndex = 38;
            this.labelOU.Text = "Organizational Unit (OU=):";
            // 
            // textBoxE
            // 
            this.textBoxE.Location = new System.Drawing.Point(157, 122);
            this.textBoxE.MaxLength = 64;
            this.textBoxE.Name = "textBoxE";
            this.textBoxE.Size = new System.Drawing.Size(134, 20);
            this.textBoxE.TabIndex = 4;
            // 
            // textBoxC
            // 
            this.textBoxC.Location = new System.Drawing.Point(369, 122);
            this.textBoxC.MaxLength = 2;
            this.textBoxC.Name = "textBoxC";
            this.textBoxC.Size = new System.Drawing.Size(24, 20);
            this.textBoxC.TabIndex = 5;
            // 
            // textBoxOU
            // 
            this.textBoxOU.Location = new System.Drawing.Point(157, 96);
            this.textBoxOU.MaxLength = 64;
            this.textBoxOU.Name = "textBoxOU";
            this.textBoxOU.Size = new System.Drawing.Size(236, 20);
            this.textBoxOU.TabIndex = 3;
            // 
            // textBoxCN
            // 
            this.textBoxCN.Location = new System.Drawing.Point(157, 17);
            this.textBoxCN.MaxLength = 64;
            this.textBoxCN.Name = "textBoxCN";
            this.textBoxCN.Size = new System.Drawing.Size(236, 20);
            this.textBoxCN.TabIndex = 0;
            // 
            // textBoxO
            // 
            this.textBoxO.Location = new System.Drawing.Point(157, 43);
            this.textBoxO.MaxLength = 64;
            this.textBoxO.Name = "textBoxO";
            this.textBoxO.Size = new System.Drawing.Size(236, 20);
            this.textBoxO.TabIndex = 1;
            // 
            // radioButtonPFXFile
            // 
            this.radioButtonPFXFile.AutoSize = true;
            this.radioButtonPFXFile.Location = new System.Drawing.Point(12, 72);
            this.radioButtonPFXFile.Name = "radioButtonPFXFile";
            this.radioButtonPFXFile.Size = new System.Drawing.Size(233, 17);
            this.radioButtonPFXFile.TabIndex = 2;
            this.radioButtonPFXFile.Text = "On a password protected PKCS#12 PFX file";
            this.radioButtonPFXFile.UseVisualStyleBackColor = true;
            // 
            // radioButtonMicrosoftStore
            // 
            this.radioButtonMicrosoftStore.AutoSize = true;
            this.radioButtonMicrosoftStore.Checked = true;
            this.radioButtonMicrosoftStore.Location = new System.Drawing.Point(12, 49);
            this.radioButtonMicrosoftStore.Name = "radioButtonMicrosoftStore";
            this.radioButtonMicrosoftStore.Size = new System.Drawing.Size(163, 17);
            this.radioButtonMicrosoftStore.TabIndex = 1;
            this.radioButtonMicrosoftStore.TabStop = true;
            this.radioButtonMicrosoftStore.Text = "On Microsoft Certificate Store";
            this.radioButtonMicrosoftStore.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(308, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Where would you like to save your self-signed digital certificate?";
            // 
            // FrmCreateCert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(429, 420);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButtonMicrosoftStore);
            this.Controls.Add(this.groupBoxCertificateSubject);
            this.Controls.Add(this.radioButtonPFXFile);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCreateCert";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create a Digital Certificate";
            this.Load += new System.EventHandler(this.FrmCreateCert_Load);
            this.groupBoxCertificateSubject.ResumeLayout(false);
            this.groupBoxCertificateSubject.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
        #endregion
    }
}
