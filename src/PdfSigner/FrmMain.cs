/*
 * Main window of a desktop tool that digitally signs one PDF document or every PDF in a folder,
 * and keeps its options in a configuration file that it moves into and out of its controls.
 * saveConfiguration rereads the default configuration file, lays the form's values over it and
 * writes the result. loadConfiguration reads a file into a Settings object and pushes its values
 * back into the controls. Signing starts in buttonApplyDigitalSignature_Click, which checks the
 * licence state, validates the paths, saves the configuration and then writes each signed document
 * with a PDFSign object built by Helper. Dialogs that change stored settings elsewhere get a save
 * before them and a reload after them, so edits in the form survive. The
 * digitalCertificateIsAvailable and isCanceled fields carry state between loading, validation, the
 * Cancel button and the folder loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;

using PDFSignDll;

namespace PDFSigner
{
    /// <summary>
    /// Most private helpers report failure by throwing a plain Exception whose message becomes the
    /// text of a message box. The event handlers that call them catch these exceptions and show
    /// them, so the wording of each thrown message is what the user reads.
    /// </summary>
    public class FrmMain : Form
    {

        internal static string doNotsignSignedFiles = "2939827cef29ae0540a5";
        /// <summary>
        /// Set by loadConfiguration. It is true only when the certificate named in the
        /// configuration, from the certificate store or from a PFX file, could be opened and
        /// described. verifyConfiguration reads it to decide whether to open the certificate dialog
        /// before signing.
        /// </summary>
        bool digitalCertificateIsAvailable = false;
        /// <summary>
        /// Reset to false at the start of each folder run. The loop sees a Cancel click only
        /// because Application.DoEvents lets that click's handler run while signing is in progress.
        /// </summary>
        private bool isCanceled = false;// true, when the user click on "cancel" button, while sign all pdf documents in a folder

        /// <summary>
        /// Designer component container; Dispose releases it only when it was actually created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxPath;
        private System.Windows.Forms.TextBox textBoxPDFPassword;
        private System.Windows.Forms.CheckBox checkBoxRequirePDFPassword;
        private System.Windows.Forms.Label labelDigitallySign;
        private System.Windows.Forms.Button buttonSelectDestination;
        private System.Windows.Forms.Label labelDestination;
        private System.Windows.Forms.TextBox textBoxDestinationPath;
        private System.Windows.Forms.RadioButton radioButtonFolderWithDocuments;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.RadioButton radioButtonSingleDocument;
        private System.Windows.Forms.Button buttonSelectSource;
        private System.Windows.Forms.TextBox textBoxSourcePath;
        private System.Windows.Forms.CheckBox checkBoxTimestampDocument;
        private System.Windows.Forms.Label labelSigningReason;
        private System.Windows.Forms.ComboBox comboBoxSigningReason;
        private System.Windows.Forms.Label labelSigningLocation;
        private System.Windows.Forms.TextBox textBoxSigningLocation;
        private System.Windows.Forms.CheckBox checkBoxVisibleSignatureBox;
        private System.Windows.Forms.Button buttonSignatureAppearance;
        private System.Windows.Forms.Button buttonTimeStampingSettings;
        private System.Windows.Forms.CheckBox checkBoxEncryptDocument;
        private System.Windows.Forms.Button buttonEncryptionSettings;
        private System.Windows.Forms.ComboBox comboBoxCertify;
        private System.Windows.Forms.Label labelDigitalCertificateInfo;
        private System.Windows.Forms.Button buttonSelectDigitalCertificate;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBoxCertify;
        private System.Windows.Forms.Button buttonApplyDigitalSignature;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signatureAppearanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarSign;
        private System.Windows.Forms.ToolStripMenuItem loadConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyDigitalSignatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeStampingSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem encryptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createDigitalCertificateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.LinkLabel linkLabelBuy;
        private System.Windows.Forms.Button buttonRestoreDefaults;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem restoreDefaultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem documentPropertiesToolStripMenuItem;
        private System.Windows.Forms.Button buttonRegister;
        private System.Windows.Forms.ToolStripMenuItem registerNowToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBoxHashAlgorithm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripButton toolStripButtonCancel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSeparator;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelNextSync;

        #region init

        /// <summary>
        /// When the application starts, the function sets the initial values
        /// </summary>
        private void setInitialValues()
        {
            try
            {
                // Index 1 of the hash list is SHA256. Index 0 picks the first signing reason and
                // the first certify option, "No changes allowed". FrmMain_Load calls
                // loadConfiguration right after this, so stored values replace these starting
                // choices.
                comboBoxSigningReason.SelectedIndex = 0;
                comboBoxHashAlgorithm.SelectedIndex = 1;
                comboBoxCertify.SelectedIndex = 0;
                toolStripStatusLabelVersion.Text = "Version: " + Application.ProductVersion.Substring(0, 4);
            }
            catch { }
        }

        /// <summary>
        /// Set the form controls available/unavailable depending of current configuration
        /// </summary>
        private void interfaceCheck()
        {
            try
            {
                // Each dependent control follows its checkbox: the password box, the certify
                // method list and the three settings buttons can be used only while their option
                // is checked. This runs on every CheckedChanged wired to
                // checkBoxInterfaceCheck_CheckedChanged, including the ones raised when
                // loadConfiguration sets the checkboxes.
                textBoxPDFPassword.Enabled = this.checkBoxRequirePDFPassword.Checked == true;
                comboBoxCertify.Enabled = this.checkBoxCertify.Checked == true;
                buttonSignatureAppearance.Enabled = this.checkBoxVisibleSignatureBox.Checked == true;
                buttonTimeStampingSettings.Enabled = this.checkBoxTimestampDocument.Checked == true;
                buttonEncryptionSettings.Enabled = this.checkBoxEncryptDocument.Checked == true;
            }
            catch { }
        }


        /// <summary>
        /// Verify the Configuration when the document to be signed is a single PDF document
        /// </summary>
        private void verifySinglePDFDocumentConfiguration()
        {
            // The outer catch rewraps every failure as a plain Exception with the same message,
            // which verifyConfiguration passes on to the signing handler's warning box.
            try
            {
                // Checks run in order and stop at the first failure, so the user gets one message
                // at a time: source given, source well formed, source file present, destination
                // given, destination well formed, destination different from source, then the
                // overwrite question.
                if (string.IsNullOrEmpty(textBoxSourcePath.Text))
                    throw new Exception("Select the source PDF document.");
                // Path.GetFullPath throws on a malformed path, such as one with illegal
                // characters. Its result is discarded here; the message is rewrapped to say which
                // box was wrong.
                try { Path.GetFullPath(this.textBoxSourcePath.Text); }//verify if the path is valid and throw exception if not
                catch (Exception ex) { throw new Exception("Source PDF path is invalid: " + ex.Message); }
                if (!File.Exists(textBoxSourcePath.Text)) throw new Exception("Source PDF document not exists.");

                if (string.IsNullOrEmpty(textBoxDestinationPath.Text))
                    throw new Exception("Select the destination file for the PDF signed document.");
                try { Path.GetFullPath(this.textBoxDestinationPath.Text); }//verify if the path is valid and throw exception if not
                catch (Exception ex) { throw new Exception("The Destination path for the PDF signed document is invalid: " + ex.Message); }

                #region test if the source file and the destination file are the same
                // Both paths are made absolute and upper-cased before comparing, so
                // "C:\Docs\a.pdf" and "c:\docs\A.PDF" count as the same file, as does a relative
                // path that resolves to the source.
                if (Path.GetFullPath(this.textBoxSourcePath.Text).ToUpper() == Path.GetFullPath(this.textBoxDestinationPath.Text).ToUpper())
                {// source path is the same with destination path
                    throw new Exception("The destination file for the PDF signed document cannot be the same as the source file.");
                }
                #endregion

                // Unlike the folder check, a destination file that does not exist yet is fine
                // here. Only an existing one triggers the prompt: Yes accepts the configuration,
                // No fails it with a message.
                if (File.Exists(textBoxDestinationPath.Text))
                {// destination path already exists
                    DialogResult askDialogResult = MessageBox.Show("The destination file for the PDF signed document already exists. Would you like to overwrite the existing file?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (askDialogResult == DialogResult.Yes) { return; }
                    else throw new Exception("The destination file for the PDF signed document already exists.");
                }

            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Verify the Configuration when the document to be signed is a folder with PDF documents
        /// </summary>
        private void verifyFolderWithPDFDocumentsConfiguration()
        {
            try
            {
                if (string.IsNullOrEmpty(textBoxSourcePath.Text))
                    throw new Exception("Select the source folder.");
                try { Path.GetFullPath(this.textBoxSourcePath.Text); }//verify if the path is valid and throw exception if not
                catch(Exception ex) { throw new Exception("Source PDF path is invalid: " + ex.Message); }
                if (!Directory.Exists(textBoxSourcePath.Text)) throw new Exception("Source folder not exists.");

                if (string.IsNullOrEmpty(textBoxDestinationPath.Text))
                    throw new Exception("Select the destination folder for the PDF signed documents.");
                try { Path.GetFullPath(this.textBoxDestinationPath.Text); }//verify if the path is valid and throw exception if not
                catch(Exception ex) { throw new Exception("The destination folder for the PDF signed documents is invalid: " + ex.Message); }
                // Both folders must already exist; nothing in this check creates the destination
                // folder.
                if (!Directory.Exists(textBoxDestinationPath.Text)) throw new Exception("The destination folder for the PDF signed document not exists.");

                #region test if the source folder and the destination folder are the same
                // Same absolute, case-insensitive comparison as for single files, applied to the
                // two folder paths.
                if (Path.GetFullPath(this.textBoxSourcePath.Text).ToUpper() == Path.GetFullPath(this.textBoxDestinationPath.Text).ToUpper())
                {// source path is the same with destination path
                    throw new Exception("The destination folder cannot be the same as the source folder.");
                }
                #endregion
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Get the number of the PDF documents in the specified folder
        /// </summary>
        /// <param name="folder">Path of the folder</param>
        /// <returns>Number of the PDF documents</returns>
        private int getNumberOfPdfDocumentsInFolder(string folder)
        {
            try
            {
                var dirInfo = new DirectoryInfo(folder);
                // Counts only files directly inside the folder whose names match *.pdf; subfolders
                // are not searched. Errors such as a missing folder reach the caller, and several
                // callers swallow them.
                return dirInfo.GetFiles("*.pdf").Length;
            }
            catch { throw; }
        }
        

        #endregion

        #region certificates

        /// <summary>
        /// Select the digital certificate
        /// </summary>
        private void selectTheDigitalCertificate()
        {
            // Without this save, the reload at the end would overwrite unsaved form edits with
            // whatever the file holds.
            saveConfiguration();// save the main configuration until we change the digital certificate
            FrmCertificates frmCertificates = new FrmCertificates();
            frmCertificates.ShowDialog();

            // Rereads the file into every control and refreshes the certificate label and
            // digitalCertificateIsAvailable from what the dialog stored.
            loadConfiguration(false);
        }
        #endregion

        #region configuration
        /// <summary>
        /// Verify the actual configuration
        /// Throw exception with the error message if the verification faild.
        /// </summary>
        private void verifyConfiguration()
        {
            try
            {
                #region configuration for documents to be signed
                // Mode decides which rules apply. Single mode needs an existing source file.
                // Folder mode needs both folders to exist.
                if (this.radioButtonSingleDocument.Checked)
                    verifySinglePDFDocumentConfiguration();
                else
                    verifyFolderWithPDFDocumentsConfiguration();
                #endregion

                // Text is required only while the password option is checked; with the box
                // unchecked, an empty password passes.
                if (checkBoxRequirePDFPassword.Checked == true && string.IsNullOrEmpty(textBoxPDFPassword.Text))//verify if password is supplied when "require password" is specified
                    throw new Exception("Password for opening encrypted PDF documents cannot be empty.");

                // This branch does not throw. After the dialog closes, loadConfiguration has
                // refreshed the label and the flag, and the caller goes on to save and sign.
                if (digitalCertificateIsAvailable == false)
                {
                    MessageBox.Show("Digital certificate is not set. In order to add a signature on the PDF documents, select a digital certificate.", Txt.MsgBox.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    selectTheDigitalCertificate();
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Save the actual configuration into configuration file
        /// </summary>
        /// <param name="overwriteExistingConfiguration">true - overwrite the configuration; false - change the actual configuration and save it into configuration file</param>
        private Settings saveConfiguration(bool overwriteExistingConfiguration)
        {
            try
            {
                return saveConfiguration(Txt.defaultConfigurationFile, overwriteExistingConfiguration);
            }
            catch { throw; }
        }

        /// <summary>
        /// Save the actual configuration into configuration file
        /// </summary>
        private Settings saveConfiguration()
        {
            try
            {
                // Plain save used before dialogs, on exit, on the Save menu and before signing. It
                // merges the form into the existing default configuration file rather than
                // replacing that file.
                return saveConfiguration(Txt.defaultConfigurationFile, false);
            }
            catch { throw; }
        }

        /// <summary>
        /// Save the actual configuration into configuration file
        /// </summary>
        /// <param name="path">Path of configuration file</param>
        /// <param name="overwriteExistingConfiguration">Overwrite the configuration with actual form values</param>
        /// <returns></returns>
        private Settings saveConfiguration(string path, bool overwriteExistingConfiguration)
        {
            try
            {
                // The Settings object is always bound to the default configuration file, whatever
                // path is given; path only decides where the result is written. Save As therefore
                // writes the default file's stored options plus the current form values to the new
                // file.
                Settings config = new Settings(Txt.defaultConfigurationFile);

                if (overwriteExistingConfiguration)
                {//new configuration with default values
                    // Writes the freshly constructed Settings without reading any file first, so
                    // the form is ignored and a new Settings object's values replace what was
                    // stored. buttonRestoreDefaults_Click relies on this.
                    config.SaveConfiguration(path);
                    return config;
                }

                #region save the actual configuration
                config.ReadConfiguration();//read the actual configuration to not overwrite what else that form inputs we have used to set the configuration
                config.SignFolder = radioButtonFolderWithDocuments.Checked == true;
                // Paths are stored only in folder mode. In single mode the stored folder paths
                // keep their previous values, and this method never stores single file paths.
                if (radioButtonFolderWithDocuments.Checked == true)
                {
                    config.SignSourceFolderPath = textBoxSourcePath.Text;
                    config.SignDestinationFolderPath = textBoxDestinationPath.Text;
                }

                config.RequirePDFPassword = checkBoxRequirePDFPassword.Checked == true;
                // The password is written only while it is required; unchecking the option leaves
                // the previously stored password in the file.
                if (checkBoxRequirePDFPassword.Checked == true)
                    config.PDFPassword = textBoxPDFPassword.Text;

                config.SigningReason = comboBoxSigningReason.Text;
                config.SigningLocation = textBoxSigningLocation.Text;
                config.CertifyDocument = this.checkBoxCertify.Checked == true;
                // Combo box texts are stored as strings so that loadConfiguration can put them
                // back through the Text property.
                config.CertifyDocumentMethod = this.comboBoxCertify.Text;
                config.DigitalSignatureHashAlgorithm = this.comboBoxHashAlgorithm.Text;
                config.VisibleSignatureBox = checkBoxVisibleSignatureBox.Checked == true;
                config.TimestampDocument = checkBoxTimestampDocument.Checked == true;
                config.EncryptDocument = checkBoxEncryptDocument.Checked == true;

                config.SaveConfiguration(path);
                #endregion

                return config;
            }
            catch (Exception ex) { throw new Exception("Error on saving configuration: " + ex.Message); }
        }

        /// <summary>
        /// Load the configuration in the form elements
        /// </summary>
        private Settings loadConfiguration(bool loadDefaults)
        {
            try
            {
                return loadConfiguration(loadDefaults, Txt.defaultConfigurationFile);
            }
            catch { throw; }
        }

        /// <summary>
        /// Load the configuration form specific XML file in the elements form
        /// </summary>
        /// <param name="path">System path to specific XML file</param>
        private Settings loadConfiguration(bool loadDefaults, string path)
        {
            try
            {
                // With loadDefaults true the file is never read, so the controls receive the
                // values of a fresh Settings object; the path is still passed to its constructor.
                Settings configData = new Settings(path);
                if (loadDefaults == false)
                    configData.ReadConfiguration();

                // The radios must be set before the text boxes. Any change in
                // radioButtonSingleDocument's checked state fires a handler that clears both path
                // boxes, so paths set first would be lost. Single mode stores no file path, so its
                // boxes either stay as they were or end up cleared.
                radioButtonSingleDocument.Checked = !configData.SignFolder;
                radioButtonFolderWithDocuments.Checked = configData.SignFolder;
                if (radioButtonFolderWithDocuments.Checked == true)
                {
                    textBoxSourcePath.Text = configData.SignSourceFolderPath;
                    textBoxDestinationPath.Text = configData.SignDestinationFolderPath;
                    try
                    {//get the number of pdf files in the folder and display it
                        int numberOfPdfDocumentsInFolder = getNumberOfPdfDocumentsInFolder(textBoxSourcePath.Text);
                        toolStripStatusLabel.Text = "Number of PDF documents: " + numberOfPdfDocumentsInFolder;
                    }
                    catch { }//throw the error on "verifyFolderWithPDFDocumentsConfiguration" function
                }


                // Checking the box fires CheckedChanged, which enables the password box through
                // interfaceCheck.
                if (configData.RequirePDFPassword == true)
                    checkBoxRequirePDFPassword.Checked = true;
                else
                    checkBoxRequirePDFPassword.Checked = false;

                textBoxPDFPassword.Text = configData.PDFPassword;
                // An empty stored password overrides the stored flag. RequirePDFPassword true with
                // PDFPassword "" ends with the option unchecked, so verifyConfiguration will not
                // reject an empty password on the next run.
                if (configData.PDFPassword == string.Empty) checkBoxRequirePDFPassword.Checked = false;

                comboBoxSigningReason.Text = configData.SigningReason;
                textBoxSigningLocation.Text = configData.SigningLocation;
                checkBoxCertify.Checked = configData.CertifyDocument;
                comboBoxCertify.Text = configData.CertifyDocumentMethod;
                comboBoxHashAlgorithm.Text = configData.DigitalSignatureHashAlgorithm;
                checkBoxVisibleSignatureBox.Checked = configData.VisibleSignatureBox;
                checkBoxTimestampDocument.Checked = configData.TimestampDocument;
                checkBoxEncryptDocument.Checked = configData.EncryptDocument;
                //certificate information:
                try
                {
                    // Either kind of certificate is described for the label. Any failure, such as
                    // a missing certificate, a wrong PFX password or an unreadable file, lands in
                    // the catch below. That catch marks the certificate unavailable instead of
                    // failing the whole load.
                    if (configData.UseCertificatesFromMicrosoftStore == true)
                        labelDigitalCertificateInfo.Text = Helper.getCertificateInfo(Helper.GetCertificateFromStore(configData.CertificateStore, configData.MicrosoftStoreDigitalCertificateThumbprint), false);
                    else
                        labelDigitalCertificateInfo.Text = Helper.getCertificateInfo(new X509Certificate2(configData.PFXFileDigitalCertificatePath, configData.PFXDigitalCertificatePassword), true);
                    digitalCertificateIsAvailable = true;
                }
                catch { labelDigitalCertificateInfo.Text = Txt.MainForm.certificateInfoIsNotAvailable; digitalCertificateIsAvailable = false; }

                return configData;
            }
            catch (Exception ex) { throw new Exception("Error on reading configuration: " + ex.Message); }
        }

        /// <summary>
        /// Select the PDF document to sign
        /// </summary>
        private void selectSinglePDFDocument()
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.Filter = "PDF Documents *.pdf|*.pdf";
                openFileDialog.Title = "Select the PDF document";
                if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                this.textBoxSourcePath.Text = openFileDialog.FileName;
                // The default destination sits beside the source with "[signed]" before the
                // extension: C:\in\report.pdf gives C:\in\report[signed].pdf.
                this.textBoxDestinationPath.Text = Path.Combine(Path.GetDirectoryName(this.textBoxSourcePath.Text), Path.GetFileNameWithoutExtension(this.textBoxSourcePath.Text) + "[signed]" + Path.GetExtension(this.textBoxSourcePath.Text));
                this.toolStripStatusLabel.Text = "Selected document: " + Path.GetFileName(this.textBoxSourcePath.Text);
            }
            catch (Exception ex) { throw new Exception("An error has occured: " + ex.Message); }
        }

        /// <summary>
        /// Save the signed PDF document
        /// </summary>
        private void saveSinglePDFDocument()
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                try
                {
                    // Defaults come from the source box. If deriving them fails, for example
                    // because that box is empty or invalid, the dialog simply opens without them.
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(this.textBoxSourcePath.Text);
                    saveFileDialog.FileName = Path.GetFileNameWithoutExtension(this.textBoxSourcePath.Text) + "[signed]";
                }
                catch { }
                saveFileDialog.AddExtension = true;
                saveFileDialog.Filter = "PDF Documents *.pdf|*.pdf";
                saveFileDialog.Title = "Save the signed PDF document";

                if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

                this.textBoxDestinationPath.Text = saveFileDialog.FileName;
            }
            catch (Exception ex) { throw new Exception("An error has occured: " + ex.Message); }
        }

        /// <summary>
        /// Select the Folder with PDF documents to sign
        /// </summary>
        private void selectFolderWithPDFDocuments()
        {
            try
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

                // Preselects the current source text when the dialog accepts it; errors from an
                // unusual value are ignored.
                try { folderBrowserDialog.SelectedPath = this.textBoxSourcePath.Text; }
                catch { }
                folderBrowserDialog.ShowNewFolderButton = false;
                folderBrowserDialog.Description = "Select the source folder with PDF documents";
                if (folderBrowserDialog.ShowDialog() != DialogResult.OK) return;
                this.textBoxSourcePath.Text = folderBrowserDialog.SelectedPath;
                try
                {//get the number of pdf files in the folder and display it
                    // A folder with no PDFs is still accepted after the warning. A failure to
                    // count leaves the status text unchanged and shows nothing.
                    int numberOfPdfDocumentsInFolder = getNumberOfPdfDocumentsInFolder(folderBrowserDialog.SelectedPath);
                    this.toolStripStatusLabel.Text = "Number of PDF documents: " + numberOfPdfDocumentsInFolder;
                    if (numberOfPdfDocumentsInFolder == 0) MessageBox.Show("The selected folder does not contain PDF documents.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch { }
            }
            catch (Exception ex) { throw new Exception("An error has occured: " + ex.Message); }
        }


        /// <summary>
        /// Save the folder with PDF signed documents
        /// </summary>
        private void saveFolderWithPDFSignedDocuments()
        {
            try
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

                try
                {
                    // Browsing starts at the source folder; picking it unchanged is later rejected
                    // by verifyFolderWithPDFDocumentsConfiguration.
                    folderBrowserDialog.SelectedPath = this.textBoxSourcePath.Text;
                }
                catch { }
                folderBrowserDialog.Description = "Select the destination folder for the PDF signed documents";
                if (folderBrowserDialog.ShowDialog() != DialogResult.OK) return;

                // Not guarded here: a failure to list the chosen folder goes to the outer catch
                // and becomes an "An error has occured" message.
                int numberOfPdfDocumentsInFolder = getNumberOfPdfDocumentsInFolder(folderBrowserDialog.SelectedPath);
                DialogResult askDialogResult = DialogResult.Yes;
                if (numberOfPdfDocumentsInFolder > 0)
                {//the selected folder already contains PDF documents
                    askDialogResult = MessageBox.Show("The selected folder already contains PDF documents. Would you like to use this folder as destination folder anyway?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                // askDialogResult starts as Yes, so a folder without PDFs is accepted without
                // asking. Only an explicit No leaves the destination box unchanged.
                if (askDialogResult == DialogResult.No) return;

                this.textBoxDestinationPath.Text = folderBrowserDialog.SelectedPath;
            }
            catch (Exception ex) { throw new Exception("An error has occured: " + ex.Message); }
        }


        /// <summary>
        /// Save the configuration into an XML file
        /// </summary>
        private void saveXMLConfigurationFile()
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.AddExtension = true;
                saveFileDialog.Filter = "XML Documents *.xml|*.xml";
                saveFileDialog.Title = "Save the configuration file";
                if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

                // Uses the two-argument save, which rereads the default configuration file and
                // merges the form into it. The XML written here therefore also carries options
                // kept only in that file.
                saveConfiguration(saveFileDialog.FileName, false);
                this.toolStripStatusLabel.Text = "Configuration file was saved on the file " + Path.GetFileName(saveFileDialog.FileName);
                MessageBox.Show("Configuration file was saved succesfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Load the configuration from an XML file
        /// </summary>
        private void loadXMLConfigurationFile()
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.Filter = "XML Documents *.xml|*.xml";
                openFileDialog.Title = "Load configuration file";
                if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                Settings config = this.loadConfiguration(false, openFileDialog.FileName);//only for fill the form controlls with the configuration from file

                //save the configuration readed from XML file
                config = new Settings(openFileDialog.FileName);
                // Copies every setting in the chosen file, including ones the form has no controls
                // for, into the default configuration file that the rest of the form reads and
                // writes.
                config.ReadConfiguration();
                config.SaveConfiguration(Txt.defaultConfigurationFile);

                loadConfiguration(false, Txt.defaultConfigurationFile);//load the configuration from the configuration file and verify if the configuration file is valid

                this.toolStripStatusLabel.Text = "Configuration file was loaded from file " + Path.GetFileName(openFileDialog.FileName);
                MessageBox.Show("Configuration file was loaded.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }

        #endregion

        #region registration
        /// <summary>
        /// Updates the window title and the purchase controls from the licence state and returns
        /// false only for an expired trial. It is called when the form is shown, before each
        /// signing run and after the registration dialog.
        /// </summary>
        private bool checkRegistration()
        {
            try
            {
                bool trialIsNotExpired = true;
                // A registered-by-default build skips everything below. The buy link and register
                // controls keep their designer state, which is hidden.
                if (Registration._IS_DEFAULT_REGISTERED_)
                {
                    this.Text = "PDF Signer - Registered version";
                    return trialIsNotExpired;
                }

                Registration r = new Registration(Application.ProductName, Application.ProductVersion);
                if (r.IsRegistered)
                {
                    linkLabelBuy.Visible = false;
                    buttonRegister.Visible = false;
                    this.registerNowToolStripMenuItem.Visible = false;
                    if (!string.IsNullOrEmpty(r.RegisteredTo.Trim()))
                        this.Text = "PDF Signer - Registered to " + r.RegisteredTo;
                    else
                        this.Text = "PDF Signer - Registered version";
                }
                else
                {//trial version
                    linkLabelBuy.Visible = true;
                    buttonRegister.Visible = true;
                    this.registerNowToolStripMenuItem.Visible = true;
                    // Days truncates: an expiry 2 days and 5 hours away shows "Expires in 2 days",
                    // and one less than a day away shows 0 days. Only the expired branch makes the
                    // method return false.
                    if (r.GetExpirationDate() > DateTime.Now)
                        this.Text = "PDF Signer - Expires in " + (r.GetExpirationDate() - DateTime.Now).Days.ToString() + " days";
                    else
                    {
                        this.Text = "PDF Signer - Expired on " + r.GetExpirationDate().ToShortDateString();
                        trialIsNotExpired = false;
                    }
                }
                return trialIsNotExpired;
            }
            catch (Exception ex) { throw new Exception("Registration error: " + ex.Message); }
        }
        #endregion

        private void showMessageOnToolsStrip(string message)
        {
            // Handles pending window messages first, letting the form repaint and queued clicks
            // run, and then sets the status text.
            Application.DoEvents();
            this.toolStripStatusLabel.Text = message;
        }

        #region buttons, menu, etc

        /// <summary>
        /// Sign the PDF document(s)
        /// </summary>
        private void buttonApplyDigitalSignature_Click(object sender, EventArgs e)
        {
            // Declared outside both try blocks so the second phase can read SignaturePage from the
            // configuration saved in the first.
            Settings config = null;

            try
            {
                // First phase: licence, validation and saving. Any failure shows a warning and
                // returns here, before the finally block below, so no progress bar or button state
                // needs undoing.
                bool trialIsNotExpired = checkRegistration();
                if (trialIsNotExpired == false)
                {//register
                    DialogResult askDialogResult = MessageBox.Show(Txt.MsgBox.purchaseRegisteredVersion, Txt.MsgBox.registration, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (askDialogResult == DialogResult.Yes) Process.Start("http://www.vendor.example/pdf-signer/");
                    return;
                }
                // verifyConfiguration may open the certificate dialog and reload the form. The
                // save below then stores the form as it stands after that reload.
                this.verifyConfiguration();//verify the actual configuration and throw exceptions if something is wrong
                config = saveConfiguration(); //save the configuration
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Txt.MsgBox.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                try
                {
                    #region build the PDF signature object:
                    // One signing object is reused for every document in the run, loading each
                    // document in turn.
                    PDFSign pdfSignature = Helper.BuildPDFSignatureObject();
                    #endregion

                    #region get the PDF document
                    // The registration state is read again here to decide, for each document,
                    // whether the demo text is added.
                    Registration r = new Registration(Application.ProductName, Application.ProductVersion);
                    if (this.radioButtonSingleDocument.Checked == true)
                    {
                        try
                        {
                            pdfSignature.LoadPDFDocument(this.textBoxSourcePath.Text);
                            // Only an unregistered copy stamps documents, and only documents with
                            // no digital signatures yet. PdfInsertObject inserts the text from
                            // Helper.GetDemoMessageText, opening the file with the same password
                            // the signing object holds. The resulting document is then loaded in
                            // place of the original.
                            if (r.IsRegistered == false && pdfSignature.DocumentProperties.DigitalSignatures.Count == 0)
                            {
                                PdfInsertObject pdfInsertObject = new PdfInsertObject();
                                pdfInsertObject.DocumentProperties.Password = pdfSignature.DocumentProperties.Password;
                                pdfInsertObject.LoadPdfDocument(this.textBoxSourcePath.Text);
                                pdfInsertObject.AddText(Helper.GetDemoMessageText());
                                pdfSignature.LoadPDFDocument(pdfInsertObject.InsertObjects());
                            }

                            // With "Last Page" the page number is the document's page count, for
                            // example 12 for a 12-page file. Any other value leaves SignaturePage
                            // as the signing object already had it.
                            if (config.SignaturePage == "Last Page")
                                pdfSignature.SignaturePage = pdfSignature.DocumentProperties.NumberOfPages;
                            this.showMessageOnToolsStrip("Applying the digital signature.");
                            // Writes straight to the destination box's path; the overwrite
                            // question was already answered during verification.
                            File.WriteAllBytes(this.textBoxDestinationPath.Text, pdfSignature.ApplyDigitalSignature());
                            this.showMessageOnToolsStrip("Operation finished.");
                            MessageBox.Show("The file was digitally signed succesfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex) { MessageBox.Show("An error has occured: " + ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
                    }
                    #endregion
                    #region get the PDF documents in specific folder
                    else
                    {//show a progress bar and inform the user
                        // Cleared before the loop so that a Cancel click from an earlier run does
                        // not stop this one.
                        isCanceled = false;
                        this.Cursor = Cursors.WaitCursor;

                        // Both folders are read once here: the path boxes may be cleared or
                        // changed while DoEvents runs below, and the run keeps to these folders.
                        DirectoryInfo dirInfo = new DirectoryInfo(this.textBoxSourcePath.Text);
                        // Signed files are written into this snapshot, not into whatever the box
                        // holds later.
                        string destinationFolder = this.textBoxDestinationPath.Text;
                        var pdfFiles = dirInfo.GetFiles("*.pdf");
                        // Maximum is the file count plus one because the bar's Minimum is 1 and
                        // the loop increments i before assigning it: with 3 files the values are
                        // 2, 3 and 4, the last equal to Maximum. With no files Maximum is 1, the
                        // loop body never runs, and the success message is shown.
                        this.toolStripProgressBarSign.Maximum = pdfFiles.Length + 1;
                        this.toolStripProgressBarSign.Visible = true;
                        this.toolStripButtonCancel.Visible = true;
                        // No second run can start from DoEvents below; the finally block turns
                        // both back on.
                        this.buttonApplyDigitalSignature.Enabled = this.applyDigitalSignatureToolStripMenuItem.Enabled = false;
                        int i = 1;
                        bool errorsOnSigning = false;
                        //sign the documents in the specific folder 
                        foreach (var pdfFile in pdfFiles)
                        {
                            try
                            {
                                // Checked before each file, so a file already being signed always
                                // finishes. The return skips the summary messages but still runs
                                // the outer finally, which hides the bar and re-enables signing.
                                if (isCanceled == true)
                                {
                                    this.toolStripStatusLabel.Text = "Operation was cancelled.";
                                    MessageBox.Show("Operation was cancelled by the user.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                this.toolStripStatusLabel.Text = "Progress: file " + (i++) + " of " + pdfFiles.Length;
                                this.toolStripProgressBarSign.Value = i;
                                // Lets the window repaint and the Cancel button's click set
                                // isCanceled while this handler is still running.
                                Application.DoEvents();

                                pdfSignature.LoadPDFDocument(pdfFile.FullName);
                                if (r.IsRegistered == false && pdfSignature.DocumentProperties.DigitalSignatures.Count == 0)
                                {
                                    PdfInsertObject pdfInsertObject = new PdfInsertObject();
                                    pdfInsertObject.DocumentProperties.Password = pdfSignature.DocumentProperties.Password;
                                    pdfInsertObject.LoadPdfDocument(pdfFile.FullName);
                                    pdfInsertObject.AddText(Helper.GetDemoMessageText());
                                    pdfSignature.LoadPDFDocument(pdfInsertObject.InsertObjects());
                                }

                                if (config.SignaturePage == "Last Page")
                                    pdfSignature.SignaturePage = pdfSignature.DocumentProperties.NumberOfPages;
                                // Signed files keep their source names and go into the snapshot
                                // folder, and File.WriteAllBytes replaces any file of the same
                                // name there. saveFolderWithPDFSignedDocuments warns when the
                                // destination already holds PDFs.
                                File.WriteAllBytes(destinationFolder + "\\" + pdfFile.Name, pdfSignature.ApplyDigitalSignature());
                            }
                            catch (Exception ex)
                            {
                                // A failed file marks the run as having errors. Yes moves on to
                                // the next file; No leaves the loop and falls through to the error
                                // summary.
                                errorsOnSigning = true;
                                DialogResult askDialogResult = MessageBox.Show("An error has occured: " + ex.Message + " on file: " + pdfFile.Name + "\r\n\r\nIgnore the error and continue with next file?", Txt.MsgBox.error, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                if (askDialogResult == DialogResult.No)
                                    break;
                            }
                        }
                        // One summary for the whole run: any single failure, even one the user
                        // chose to skip, turns it into "finished with errors".
                        if (errorsOnSigning == false)
                        {
                            this.toolStripStatusLabel.Text = "Operation finished.";
                            MessageBox.Show("The files available on the source folder was digitally signed succesfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            this.toolStripStatusLabel.Text = "Operation finished with errors.";
                            MessageBox.Show("Operation finished with errors.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    #endregion
                }
                catch (Exception ex) { MessageBox.Show("An error has occured: " + ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }

            }
            finally
            {
                // Runs on every exit from the second phase, including the returns after a
                // single-document error and after a cancel.
                this.toolStripProgressBarSign.Visible = false;
                this.toolStripButtonCancel.Visible = false;
                this.buttonApplyDigitalSignature.Enabled = this.applyDigitalSignatureToolStripMenuItem.Enabled = true;
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Only builds the controls; configuration and registration are applied later by the Load
        /// and Shown handlers.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Verify registration and load the initial configuration
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Shows the window before loading, so messages raised during the load appear over
                // the visible form. setInitialValues runs before loadConfiguration so that stored
                // values override its starting choices.
                this.Show();
                setInitialValues();
                loadConfiguration(false);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // Runs after Load. An expired trial only prompts about purchasing here; signing
                // itself is refused later in buttonApplyDigitalSignature_Click.
                bool trialIsNotExpired = checkRegistration();
                if (trialIsNotExpired == false)
                {//register
                    DialogResult askDialogResult = MessageBox.Show(Txt.MsgBox.purchaseRegisteredVersion, Txt.MsgBox.registration, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (askDialogResult == DialogResult.Yes) Process.Start("http://www.vendor.example/pdf-signer/");
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void checkBoxInterfaceCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the password, certify, visible-signature, time-stamp and encrypt
            // checkboxes and by the folder radio button.
            try { interfaceCheck(); }
            catch { }
        }

        private void buttonSelectDigitalCertificate_Click(object sender, EventArgs e)
        {
            try { selectTheDigitalCertificate(); }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void buttonSignatureAppearance_Click(object sender, EventArgs e)
        {
            try
            {
                // Opened without the save and reload that surround the certificate dialogs.
                FrmSigAppearance frmSignatureCustomize = new FrmSigAppearance();
                frmSignatureCustomize.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void buttonTimeStampSettings_Click(object sender, EventArgs e)
        {
            try
            {
                FrmTimeStamp frmTimeStamp = new FrmTimeStamp();
                frmTimeStamp.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void buttonSetEncryption_Click(object sender, EventArgs e)
        {
            try
            {
                FrmEncryption frmEncryption = new FrmEncryption();
                frmEncryption.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Stores the form into the default configuration file before exiting; a failed save
            // does not stop the exit.
            try { saveConfiguration(); }
            catch { }
            Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FrmAbout frmAbout = new FrmAbout();
                frmAbout.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void createDigitalCertificateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same save, dialog, reload sequence as selectTheDigitalCertificate, so a newly
                // created certificate shows up in the label.
                saveConfiguration();
                FrmCreateCert frmCreateCertificate = new FrmCreateCert();
                frmCreateCertificate.ShowDialog();
                loadConfiguration(false);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void linkLabelBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A failure to start the browser is ignored.
            try { Process.Start("http://www.vendor.example/pdf-signer/"); }
            catch { }
        }

        private void radioButtonSingleDocument_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Fires whether this radio is checked or unchecked. Any mode switch, including
                // those made by loadConfiguration and by the drag-drop handler, therefore empties
                // both path boxes.
                this.textBoxSourcePath.Clear();
                this.textBoxDestinationPath.Clear();
            }
            catch { }
        }

        private void buttonSelectSource_Click(object sender, EventArgs e)
        {
            try
            {
                // Also wired to the File, Open menu item, so the current mode decides whether that
                // item opens a file or a folder picker.
                if (this.radioButtonSingleDocument.Checked == true)
                    selectSinglePDFDocument();
                else
                    selectFolderWithPDFDocuments();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void buttonSelectDestination_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.radioButtonSingleDocument.Checked == true)
                    saveSinglePDFDocument();
                else
                    saveFolderWithPDFSignedDocuments();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Restore the default values for the actual configuration
        /// </summary>
        private void buttonRestoreDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult askDialogResult = MessageBox.Show("Are you sure you want to restore default values?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (askDialogResult == DialogResult.Yes)
                {
                    // The form is filled from a fresh Settings object first, then the file is
                    // overwritten with a fresh Settings object, so form and file end up matching.
                    loadConfiguration(true);
                    saveConfiguration(true);
                    this.toolStripStatusLabel.Text = "Default values was loaded.";
                    MessageBox.Show("Default values was loaded.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                saveXMLConfigurationFile();
            }
            catch (Exception ex) { this.toolStripStatusLabel.Text = "An error has occured."; MessageBox.Show("An error has occured: " + ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void loadConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                loadXMLConfigurationFile();
            }
            catch (Exception ex) { this.toolStripStatusLabel.Text = "An error has occured."; MessageBox.Show("An error has occured: " + ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                saveConfiguration();
            }
            catch (Exception ex) { this.toolStripStatusLabel.Text = "An error has occured."; MessageBox.Show("An error has occured: " + ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void documentPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string filePath = string.Empty;
                // A folder path fails File.Exists, so in folder mode the user is asked to pick a
                // file. The password box text is passed even when the password option is
                // unchecked.
                if (File.Exists(this.textBoxSourcePath.Text))
                    filePath = this.textBoxSourcePath.Text;
                else
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.Multiselect = false;
                    openFileDialog.Filter = "PDF Documents *.pdf|*.pdf";
                    openFileDialog.Title = "Select the PDF document";
                    if (openFileDialog.ShowDialog() != DialogResult.OK) return;
                    filePath = openFileDialog.FileName;
                }

                FrmFileInfo frmFileInfo = new FrmFileInfo(filePath, this.textBoxPDFPassword.Text);
                frmFileInfo.ShowDialog();
            }
            catch (Exception ex) { this.toolStripStatusLabel.Text = "An error has occured."; MessageBox.Show("An error has occured: " + ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            try
            {
                FrmRegistration frmSignerRegistration = new FrmRegistration();
                frmSignerRegistration.ShowDialog();
                // Rerun so that the title, the buy link and the register controls reflect a
                // registration made in the dialog.
                checkRegistration();

            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void FrmMain_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only the first dropped item is used; the rest are ignored.
                Array aFile = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (aFile == null) return;
                string sFile = aFile.GetValue(0).ToString();
                // This branch does not check the extension. DragEnter offers a copy effect only
                // for .pdf files and for folders.
                if (File.Exists(sFile))
                {//single document
                    // The radio is set before the text boxes because switching mode clears both
                    // boxes.
                    this.radioButtonSingleDocument.Checked = true;
                    this.textBoxSourcePath.Text = sFile;
                    this.textBoxDestinationPath.Text = Path.Combine(Path.GetDirectoryName(this.textBoxSourcePath.Text), Path.GetFileNameWithoutExtension(this.textBoxSourcePath.Text) + "[signed]" + Path.GetExtension(this.textBoxSourcePath.Text));
                    this.toolStripStatusLabel.Text = "Selected document: " + Path.GetFileName(this.textBoxSourcePath.Text);
                }
                if (Directory.Exists(sFile))
                {//folder with pdf documents
                    // Only the source is filled in folder mode. The destination stays as it was,
                    // or is emptied by the mode switch, until the user picks one.
                    this.radioButtonFolderWithDocuments.Checked = true;
                    this.textBoxSourcePath.Text = sFile;
                    int numberOfPdfDocumentsInFolder = getNumberOfPdfDocumentsInFolder(this.textBoxSourcePath.Text);
                    this.toolStripStatusLabel.Text = "Number of PDF documents: " + numberOfPdfDocumentsInFolder;
                    if (numberOfPdfDocumentsInFolder == 0) MessageBox.Show("The selected folder does not contain PDF documents.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void FrmMain_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    Array aFile = (Array)e.Data.GetData(DataFormats.FileDrop);
                    // Lower-cased only for the extension comparison, so files ending in .PDF are
                    // accepted too.
                    string sFile = aFile.GetValue(0).ToString().ToLower();
                    if (File.Exists(sFile) && Path.GetExtension(sFile) == ".pdf")
                        e.Effect = DragDropEffects.Copy;
                    if (Directory.Exists(sFile))
                        e.Effect = DragDropEffects.Copy;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
            catch { }
        }

        private void toolStripButtonCancel_Click(object sender, EventArgs e)
        {
            // Only raises the flag; the folder loop stops before its next file, never in the
            // middle of one.
            this.isCanceled = true;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer containers are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout and event wiring. Several menu items share handlers with buttons:
        /// Open, apply signature, Exit, certificate selection, appearance, time stamping,
        /// encryption, restore defaults and register. AllowDrop lets the form receive drops, and
        /// the progress bar starts hidden at Minimum 1 and Value 1 until a folder run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.groupBoxPath = new System.Windows.Forms.GroupBox();
            this.textBoxPDFPassword = new System.Windows.Forms.TextBox();
            this.checkBoxRequirePDFPassword = new System.Windows.Forms.CheckBox();
            this.labelDigitallySign = new System.Windows.Forms.Label();
            this.buttonSelectDestination = new System.Windows.Forms.Button();
            this.labelDestination = new System.Windows.Forms.Label();
            this.textBoxDestinationPath = new System.Windows.Forms.TextBox();
            this.radioButtonFolderWithDocuments = new System.Windows.Forms.RadioButton();
            this.labelSource = new System.Windows.Forms.Label();
            this.radioButtonSingleDocument = new System.Windows.Forms.RadioButton();
            this.buttonSelectSource = new System.Windows.Forms.Button();
            this.textBoxSourcePath = new System.Windows.Forms.TextBox();
            this.checkBoxTimestampDocument = new System.Windows.Forms.CheckBox();
            this.labelSigningReason = new System.Windows.Forms.Label();
            this.comboBoxSigningReason = new System.Windows.Forms.ComboBox();
            this.labelSigningLocation = new System.Windows.Forms.Label();
            this.textBoxSigningLocation = new System.Windows.Forms.TextBox();
            this.checkBoxVisibleSignatureBox = new System.Windows.Forms.CheckBox();
            this.buttonSignatureAppearance = new System.Windows.Forms.Button();
            this.buttonTimeStampingSettings = new System.Windows.Forms.Button();
            this.checkBoxEncryptDocument = new System.Windows.Forms.CheckBox();
            this.buttonEncryptionSettings = new System.Windows.Forms.Button();
            this.comboBoxCertify = new System.Windows.Forms.ComboBox();
            this.labelDigitalCertificateInfo = new System.Windows.Forms.Label();
            this.buttonSelectDigitalCertificate = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxHashAlgorithm = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxCertify = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonApplyDigitalSignature = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyDigitalSignatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createDigitalCertificateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.signatureAppearanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeStampingSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.encryptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.restoreDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarSign = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatusLabelSeparator = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelNextSync = new System.Windows.Forms.ToolStripStatusLabel();
            this.linkLabelBuy = new System.Windows.Forms.LinkLabel();
            this.buttonRestoreDefaults = new System.Windows.Forms.Button();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.groupBoxPath.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPath
            // 
            this.groupBoxPath.Controls.Add(this.textBoxPDFPassword);
            this.groupBoxPath.Controls.Add(this.checkBoxRequirePDFPassword);
            this.groupBoxPath.Controls.Add(this.labelDigitallySign);
            this.groupBoxPath.Controls.Add(this.buttonSelectDestination);
            this.groupBoxPath.Controls.Add(this.labelDestination);
            this.groupBoxPath.Controls.Add(this.textBoxDestinationPath);
            this.groupBoxPath.Controls.Add(this.radioButtonFolderWithDocuments);
            this.groupBoxPath.Controls.Add(this.labelSource);
            this.groupBoxPath.Controls.Add(this.radioButtonSingleDocument);
            this.groupBoxPath.Controls.Add(this.buttonSelectSource);
            this.groupBoxPath.Controls.Add(this.textBoxSourcePath);
            this.groupBoxPath.Location = new System.Drawing.Point(12, 30);
            this.groupBoxPath.Name = "groupBoxPath";
            this.groupBoxPath.Size = new System.Drawing.Size(423, 190);
            this.groupBoxPath.TabIndex = 0;
            this.groupBoxPath.TabStop = false;
            // 
            // textBoxPDFPassword
            // 
            this.textBoxPDFPassword.Enabled = false;
            this.textBoxPDFPassword.Location = new System.Drawing.Point(243, 103);
            this.textBoxPDFPassword.Name = "textBoxPDFPassword";
            this.textBoxPDFPassword.Size = new System.Drawing.Size(165, 20);
            this.textBoxPDFPassword.TabIndex = 7;
            this.textBoxPDFPassword.UseSystemPasswordChar = true;
            // 
            // checkBoxRequirePDFPassword
            // 
            this.checkBoxRequirePDFPassword.AutoSize = true;
            this.checkBoxRequirePDFPassword.Location = new System.Drawing.Point(24, 105);
            this.checkBoxRequirePDFPassword.Name = "checkBoxRequirePDFPassword";
            this.checkBoxRequirePDFPassword.Size = new System.Drawing.Size(219, 17);
            this.checkBoxRequirePDFPassword.TabIndex = 6;
            this.checkBoxRequirePDFPassword.Text = "Password to open encrypted documents:";
            this.checkBoxRequirePDFPassword.UseVisualStyleBackColor = true;
            this.checkBoxRequirePDFPassword.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // labelDigitallySign
            // 
            this.labelDigitallySign.AutoSize = true;
            this.labelDigitallySign.Location = new System.Drawing.Point(6, 19);
            this.labelDigitallySign.Name = "labelDigitallySign";
            this.labelDigitallySign.Size = new System.Drawing.Size(68, 13);
            this.labelDigitallySign.TabIndex = 0;
            this.labelDigitallySign.Text = "Digitally sign:";
            // 
            // buttonSelectDestination
            // 
            this.buttonSelectDestination.Location = new System.Drawing.Point(6, 155);
            this.buttonSelectDestination.Name = "buttonSelectDestination";
            this.buttonSelectDestination.Size = new System.Drawing.Size(32, 20);
            this.buttonSelectDestination.TabIndex = 9;
            this.buttonSelectDestination.Text = "...";
            this.buttonSelectDestination.UseVisualStyleBackColor = true;
            this.buttonSelectDestination.Click += new System.EventHandler(this.buttonSelectDestination_Click);
            // 
            // labelDestination
            // 
            this.labelDestination.AutoSize = true;
            this.labelDestination.Location = new System.Drawing.Point(7, 138);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.Size = new System.Drawing.Size(63, 13);
            this.labelDestination.TabIndex = 8;
            this.labelDestination.Text = "Destination:";
            // 
            // textBoxDestinationPath
            // 
            this.textBoxDestinationPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDestinationPath.Location = new System.Drawing.Point(44, 155);
            this.textBoxDestinationPath.Name = "textBoxDestinationPath";
            this.textBoxDestinationPath.Size = new System.Drawing.Size(364, 20);
            this.textBoxDestinationPath.TabIndex = 10;
            // 
            // radioButtonFolderWithDocuments
            // 
            this.radioButtonFolderWithDocuments.AutoSize = true;
            this.radioButtonFolderWithDocuments.Location = new System.Drawing.Point(160, 39);
            this.radioButtonFolderWithDocuments.Name = "radioButtonFolderWithDocuments";
            this.radioButtonFolderWithDocuments.Size = new System.Drawing.Size(162, 17);
            this.radioButtonFolderWithDocuments.TabIndex = 2;
            this.radioButtonFolderWithDocuments.Text = "A folder with PDF documents";
            this.radioButtonFolderWithDocuments.UseVisualStyleBackColor = true;
            this.radioButtonFolderWithDocuments.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // labelSource
            // 
            this.labelSource.AutoSize = true;
            this.labelSource.Location = new System.Drawing.Point(6, 61);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(44, 13);
            this.labelSource.TabIndex = 3;
            this.labelSource.Text = "Source:";
            // 
            // radioButtonSingleDocument
            // 
            this.radioButtonSingleDocument.AutoSize = true;
            this.radioButtonSingleDocument.Checked = true;
            this.radioButtonSingleDocument.Location = new System.Drawing.Point(9, 39);
            this.radioButtonSingleDocument.Name = "radioButtonSingleDocument";
            this.radioButtonSingleDocument.Size = new System.Drawing.Size(136, 17);
            this.radioButtonSingleDocument.TabIndex = 1;
            this.radioButtonSingleDocument.TabStop = true;
            this.radioButtonSingleDocument.Text = "A single PDF document";
            this.radioButtonSingleDocument.UseVisualStyleBackColor = true;
            this.radioButtonSingleDocument.CheckedChanged += new System.EventHandler(this.radioButtonSingleDocument_CheckedChanged);
            // 
            // buttonSelectSource
            // 
            this.buttonSelectSource.Location = new System.Drawing.Point(6, 78);
            this.buttonSelectSource.Name = "buttonSelectSource";
            this.buttonSelectSource.Size = new System.Drawing.Size(32, 20);
            this.buttonSelectSource.TabIndex = 4;
            this.buttonSelectSource.Text = "...";
            this.buttonSelectSource.UseVisualStyleBackColor = true;
            this.buttonSelectSource.Click += new System.EventHandler(this.buttonSelectSource_Click);
            // 
            // textBoxSourcePath
            // 
            this.textBoxSourcePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSourcePath.Location = new System.Drawing.Point(44, 78);
            this.textBoxSourcePath.Name = "textBoxSourcePath";
            this.textBoxSourcePath.Size = new System.Drawing.Size(364, 20);
            this.textBoxSourcePath.TabIndex = 5;
            // 
            // checkBoxTimestampDocument
            // 
            this.checkBoxTimestampDocument.AutoSize = true;
            this.checkBoxTimestampDocument.Location = new System.Drawing.Point(12, 218);
            this.checkBoxTimestampDocument.Name = "checkBoxTimestampDocument";
            this.checkBoxTimestampDocument.Size = new System.Drawing.Size(130, 17);
            this.checkBoxTimestampDocument.TabIndex = 9;
            this.checkBoxTimestampDocument.Text = "Time stamp document";
            this.checkBoxTimestampDocument.UseVisualStyleBackColor = true;
            this.checkBoxTimestampDocument.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // labelSigningReason
            // 
            this.labelSigningReason.AutoSize = true;
            this.labelSigningReason.Location = new System.Drawing.Point(11, 22);
            this.labelSigningReason.Name = "labelSigningReason";
            this.labelSigningReason.Size = new System.Drawing.Size(80, 13);
            this.labelSigningReason.TabIndex = 0;
            this.labelSigningReason.Text = "Signing reason:";
            // 
            // comboBoxSigningReason
            // 
            this.comboBoxSigningReason.FormattingEnabled = true;
            this.comboBoxSigningReason.Items.AddRange(new object[] {
            "I am the author of this document",
            "I have reviewed this document",
            "I am approving this document",
            "I attest to the accuracy and authenticity of this document",
            "I agree to specified portions of this document"});
            this.comboBoxSigningReason.Location = new System.Drawing.Point(108, 19);
            this.comboBoxSigningReason.MaxLength = 150;
            this.comboBoxSigningReason.Name = "comboBoxSigningReason";
            this.comboBoxSigningReason.Size = new System.Drawing.Size(300, 21);
            this.comboBoxSigningReason.TabIndex = 1;
            // 
            // labelSigningLocation
            // 
            this.labelSigningLocation.AutoSize = true;
            this.labelSigningLocation.Location = new System.Drawing.Point(11, 53);
            this.labelSigningLocation.Name = "labelSigningLocation";
            this.labelSigningLocation.Size = new System.Drawing.Size(85, 13);
            this.labelSigningLocation.TabIndex = 2;
            this.labelSigningLocation.Text = "Signing location:";
            // 
            // textBoxSigningLocation
            // 
            this.textBoxSigningLocation.Location = new System.Drawing.Point(108, 50);
            this.textBoxSigningLocation.MaxLength = 150;
            this.textBoxSigningLocation.Name = "textBoxSigningLocation";
            this.textBoxSigningLocation.Size = new System.Drawing.Size(300, 20);
            this.textBoxSigningLocation.TabIndex = 3;
            // 
            // checkBoxVisibleSignatureBox
            // 
            this.checkBoxVisibleSignatureBox.AutoSize = true;
            this.checkBoxVisibleSignatureBox.Checked = true;
            this.checkBoxVisibleSignatureBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVisibleSignatureBox.Location = new System.Drawing.Point(12, 189);
            this.checkBoxVisibleSignatureBox.Name = "checkBoxVisibleSignatureBox";
            this.checkBoxVisibleSignatureBox.Size = new System.Drawing.Size(122, 17);
            this.checkBoxVisibleSignatureBox.TabIndex = 7;
            this.checkBoxVisibleSignatureBox.Text = "Visible signature box";
            this.checkBoxVisibleSignatureBox.UseVisualStyleBackColor = true;
            this.checkBoxVisibleSignatureBox.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // buttonSignatureAppearance
            // 
            this.buttonSignatureAppearance.Location = new System.Drawing.Point(146, 185);
            this.buttonSignatureAppearance.Name = "buttonSignatureAppearance";
            this.buttonSignatureAppearance.Size = new System.Drawing.Size(147, 23);
            this.buttonSignatureAppearance.TabIndex = 8;
            this.buttonSignatureAppearance.Text = "Signature Appearance...";
            this.buttonSignatureAppearance.UseVisualStyleBackColor = true;
            this.buttonSignatureAppearance.Click += new System.EventHandler(this.buttonSignatureAppearance_Click);
            // 
            // buttonTimeStampingSettings
            // 
            this.buttonTimeStampingSettings.Enabled = false;
            this.buttonTimeStampingSettings.Location = new System.Drawing.Point(146, 214);
            this.buttonTimeStampingSettings.Name = "buttonTimeStampingSettings";
            this.buttonTimeStampingSettings.Size = new System.Drawing.Size(147, 23);
            this.buttonTimeStampingSettings.TabIndex = 10;
            this.buttonTimeStampingSettings.Text = "Time Stamping Settings...";
            this.buttonTimeStampingSettings.UseVisualStyleBackColor = true;
            this.buttonTimeStampingSettings.Click += new System.EventHandler(this.buttonTimeStampSettings_Click);
            // 
            // checkBoxEncryptDocument
            // 
            this.checkBoxEncryptDocument.AutoSize = true;
            this.checkBoxEncryptDocument.Location = new System.Drawing.Point(12, 247);
            this.checkBoxEncryptDocument.Name = "checkBoxEncryptDocument";
            this.checkBoxEncryptDocument.Size = new System.Drawing.Size(112, 17);
            this.checkBoxEncryptDocument.TabIndex = 11;
            this.checkBoxEncryptDocument.Text = "Encrypt document";
            this.checkBoxEncryptDocument.UseVisualStyleBackColor = true;
            this.checkBoxEncryptDocument.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // buttonEncryptionSettings
            // 
            this.buttonEncryptionSettings.Enabled = false;
            this.buttonEncryptionSettings.Location = new System.Drawing.Point(146, 243);
            this.buttonEncryptionSettings.Name = "buttonEncryptionSettings";
            this.buttonEncryptionSettings.Size = new System.Drawing.Size(147, 23);
            this.buttonEncryptionSettings.TabIndex = 12;
            this.buttonEncryptionSettings.Text = "Encryption Settings...";
            this.buttonEncryptionSettings.UseVisualStyleBackColor = true;
            this.buttonEncryptionSettings.Click += new System.EventHandler(this.buttonSetEncryption_Click);
            // 
            // comboBoxCertify
            // 
            this.comboBoxCertify.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCertify.Enabled = false;
            this.comboBoxCertify.FormattingEnabled = true;
            this.comboBoxCertify.Items.AddRange(new object[] {
            "No changes allowed",
            "Permit annotations and form filling",
            "Permit form filling"});
            this.comboBoxCertify.Location = new System.Drawing.Point(12, 155);
            this.comboBoxCertify.Name = "comboBoxCertify";
            this.comboBoxCertify.Size = new System.Drawing.Size(281, 21);
            this.comboBoxCertify.TabIndex = 6;
            // 
            // labelDigitalCertificateInfo
            // 
            this.labelDigitalCertificateInfo.Location = new System.Drawing.Point(9, 43);
            this.labelDigitalCertificateInfo.Name = "labelDigitalCertificateInfo";
            this.labelDigitalCertificateInfo.Size = new System.Drawing.Size(284, 55);
            this.labelDigitalCertificateInfo.TabIndex = 2;
            this.labelDigitalCertificateInfo.Text = "Digital certificate is not available. In order to add a signature on the PDF documents, select a digital certificate.";
            // 
            // buttonSelectDigitalCertificate
            // 
            this.buttonSelectDigitalCertificate.Location = new System.Drawing.Point(12, 14);
            this.buttonSelectDigitalCertificate.Name = "buttonSelectDigitalCertificate";
            this.buttonSelectDigitalCertificate.Size = new System.Drawing.Size(281, 23);
            this.buttonSelectDigitalCertificate.TabIndex = 0;
            this.buttonSelectDigitalCertificate.Text = "Select the Digital Certificate...";
            this.buttonSelectDigitalCertificate.UseVisualStyleBackColor = true;
            this.buttonSelectDigitalCertificate.Click += new System.EventHandler(this.buttonSelectDigitalCertificate_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxHashAlgorithm);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.checkBoxVisibleSignatureBox);
            this.groupBox2.Controls.Add(this.buttonSignatureAppearance);
            this.groupBox2.Controls.Add(this.buttonSelectDigitalCertificate);
            this.groupBox2.Controls.Add(this.checkBoxTimestampDocument);
            this.groupBox2.Controls.Add(this.checkBoxCertify);
            this.groupBox2.Controls.Add(this.labelDigitalCertificateInfo);
            this.groupBox2.Controls.Add(this.comboBoxCertify);
            this.groupBox2.Controls.Add(this.buttonTimeStampingSettings);
            this.groupBox2.Controls.Add(this.checkBoxEncryptDocument);
            this.groupBox2.Controls.Add(this.buttonEncryptionSettings);
            this.groupBox2.Location = new System.Drawing.Point(441, 30);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(302, 277);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // comboBoxHashAlgorithm
            // 
            this.comboBoxHashAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHashAlgorithm.FormattingEnabled = true;
            this.comboBoxHashAlgorithm.Items.AddRange(new object[] {
            "SHA1",
            "SHA256",
            "SHA384",
            "SHA512"});
            this.comboBoxHashAlgorithm.Location = new System.Drawing.Point(173, 104);
            this.comboBoxHashAlgorithm.Name = "comboBoxHashAlgorithm";
            this.comboBoxHashAlgorithm.Size = new System.Drawing.Size(120, 21);
            this.comboBoxHashAlgorithm.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Digital signature hash algorithm:";
            // 
            // checkBoxCertify
            // 
            this.checkBoxCertify.AutoSize = true;
            this.checkBoxCertify.Location = new System.Drawing.Point(12, 132);
            this.checkBoxCertify.Name = "checkBoxCertify";
            this.checkBoxCertify.Size = new System.Drawing.Size(129, 17);
            this.checkBoxCertify.TabIndex = 5;
            this.checkBoxCertify.Text = "Certify PDF document";
            this.checkBoxCertify.UseVisualStyleBackColor = true;
            this.checkBoxCertify.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelSigningReason);
            this.groupBox3.Controls.Add(this.textBoxSigningLocation);
            this.groupBox3.Controls.Add(this.comboBoxSigningReason);
            this.groupBox3.Controls.Add(this.labelSigningLocation);
            this.groupBox3.Location = new System.Drawing.Point(12, 226);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(423, 81);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // buttonApplyDigitalSignature
            // 
            this.buttonApplyDigitalSignature.Location = new System.Drawing.Point(529, 326);
            this.buttonApplyDigitalSignature.Name = "buttonApplyDigitalSignature";
            this.buttonApplyDigitalSignature.Size = new System.Drawing.Size(140, 23);
            this.buttonApplyDigitalSignature.TabIndex = 6;
            this.buttonApplyDigitalSignature.Text = "Apply Digital Signature";
            this.buttonApplyDigitalSignature.UseVisualStyleBackColor = true;
            this.buttonApplyDigitalSignature.Click += new System.EventHandler(this.buttonApplyDigitalSignature_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(675, 326);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(59, 23);
            this.buttonExit.TabIndex = 7;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(756, 24);
            this.menuStrip.TabIndex = 61;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.documentPropertiesToolStripMenuItem,
            this.applyDigitalSignatureToolStripMenuItem,
            this.toolStripSeparator,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.loadConfigurationToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.buttonSelectSource_Click);
            // 
            // documentPropertiesToolStripMenuItem
            // 
            this.documentPropertiesToolStripMenuItem.Name = "documentPropertiesToolStripMenuItem";
            this.documentPropertiesToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.documentPropertiesToolStripMenuItem.Text = "Document Properties...";
            this.documentPropertiesToolStripMenuItem.Click += new System.EventHandler(this.documentPropertiesToolStripMenuItem_Click);
            // 
            // applyDigitalSignatureToolStripMenuItem
            // 
            this.applyDigitalSignatureToolStripMenuItem.Name = "applyDigitalSignatureToolStripMenuItem";
            this.applyDigitalSignatureToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.applyDigitalSignatureToolStripMenuItem.Text = "Apply Digital Signature...";
            this.applyDigitalSignatureToolStripMenuItem.Click += new System.EventHandler(this.buttonApplyDigitalSignature_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(212, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveToolStripMenuItem.Text = "Save Configuration";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveAsToolStripMenuItem.Text = "&Save Configuration As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // loadConfigurationToolStripMenuItem
            // 
            this.loadConfigurationToolStripMenuItem.Name = "loadConfigurationToolStripMenuItem";
            this.loadConfigurationToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.loadConfigurationToolStripMenuItem.Text = "Load Configuration...";
            this.loadConfigurationToolStripMenuItem.Click += new System.EventHandler(this.loadConfigurationToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(212, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customizeToolStripMenuItem,
            this.createDigitalCertificateToolStripMenuItem,
            this.toolStripMenuItem1,
            this.signatureAppearanceToolStripMenuItem,
            this.timeStampingSettingsToolStripMenuItem,
            this.encryptionToolStripMenuItem,
            this.toolStripMenuItem2,
            this.restoreDefaultsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // customizeToolStripMenuItem
            // 
            this.customizeToolStripMenuItem.Name = "customizeToolStripMenuItem";
            this.customizeToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.customizeToolStripMenuItem.Text = "Select the Digital Certificate...";
            this.customizeToolStripMenuItem.Click += new System.EventHandler(this.buttonSelectDigitalCertificate_Click);
            // 
            // createDigitalCertificateToolStripMenuItem
            // 
            this.createDigitalCertificateToolStripMenuItem.Name = "createDigitalCertificateToolStripMenuItem";
            this.createDigitalCertificateToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.createDigitalCertificateToolStripMenuItem.Text = "Create a self-signed Digital Certificate...";
            this.createDigitalCertificateToolStripMenuItem.Click += new System.EventHandler(this.createDigitalCertificateToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(278, 6);
            // 
            // signatureAppearanceToolStripMenuItem
            // 
            this.signatureAppearanceToolStripMenuItem.Name = "signatureAppearanceToolStripMenuItem";
            this.signatureAppearanceToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.signatureAppearanceToolStripMenuItem.Text = "Signature Appearance....";
            this.signatureAppearanceToolStripMenuItem.Click += new System.EventHandler(this.buttonSignatureAppearance_Click);
            // 
            // timeStampingSettingsToolStripMenuItem
            // 
            this.timeStampingSettingsToolStripMenuItem.Name = "timeStampingSettingsToolStripMenuItem";
            this.timeStampingSettingsToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.timeStampingSettingsToolStripMenuItem.Text = "Time Stamping Settings...";
            this.timeStampingSettingsToolStripMenuItem.Click += new System.EventHandler(this.buttonTimeStampSettings_Click);
            // 
            // encryptionToolStripMenuItem
            // 
            this.encryptionToolStripMenuItem.Name = "encryptionToolStripMenuItem";
            this.encryptionToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.encryptionToolStripMenuItem.Text = "Encryption Settings...";
            this.encryptionToolStripMenuItem.Click += new System.EventHandler(this.buttonSetEncryption_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(278, 6);
            // 
            // restoreDefaultsToolStripMenuItem
            // 
            this.restoreDefaultsToolStripMenuItem.Name = "restoreDefaultsToolStripMenuItem";
            this.restoreDefaultsToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.restoreDefaultsToolStripMenuItem.Text = "Restore Defaults";
            this.restoreDefaultsToolStripMenuItem.Click += new System.EventHandler(this.buttonRestoreDefaults_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.registerNowToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // registerNowToolStripMenuItem
            // 
            this.registerNowToolStripMenuItem.Name = "registerNowToolStripMenuItem";
            this.registerNowToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.registerNowToolStripMenuItem.Text = "Register Now...";
            this.registerNowToolStripMenuItem.Visible = false;
            this.registerNowToolStripMenuItem.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBarSign,
            this.toolStripButtonCancel,
            this.toolStripStatusLabelSeparator,
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelNextSync});
            this.statusStrip.Location = new System.Drawing.Point(0, 364);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(756, 22);
            this.statusStrip.TabIndex = 8;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(64, 17);
            this.toolStripStatusLabel.Text = "PDF Signer";
            // 
            // toolStripProgressBarSign
            // 
            this.toolStripProgressBarSign.Minimum = 1;
            this.toolStripProgressBarSign.Name = "toolStripProgressBarSign";
            this.toolStripProgressBarSign.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBarSign.Value = 1;
            this.toolStripProgressBarSign.Visible = false;
            // 
            // toolStripButtonCancel
            // 
            this.toolStripButtonCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCancel.Image")));
            this.toolStripButtonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCancel.Name = "toolStripButtonCancel";
            this.toolStripButtonCancel.Size = new System.Drawing.Size(47, 20);
            this.toolStripButtonCancel.Text = "Cancel";
            this.toolStripButtonCancel.Visible = false;
            this.toolStripButtonCancel.Click += new System.EventHandler(this.toolStripButtonCancel_Click);
            // 
            // toolStripStatusLabelSeparator
            // 
            this.toolStripStatusLabelSeparator.Name = "toolStripStatusLabelSeparator";
            this.toolStripStatusLabelSeparator.Size = new System.Drawing.Size(667, 17);
            this.toolStripStatusLabelSeparator.Spring = true;
            // 
            // toolStripStatusLabelVersion
            // 
            this.toolStripStatusLabelVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
            this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabelVersion.Text = " ";
            // 
            // toolStripStatusLabelNextSync
            // 
            this.toolStripStatusLabelNextSync.Name = "toolStripStatusLabelNextSync";
            this.toolStripStatusLabelNextSync.Size = new System.Drawing.Size(0, 17);
            // 
            // linkLabelBuy
            // 
            this.linkLabelBuy.AutoSize = true;
            this.linkLabelBuy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelBuy.Location = new System.Drawing.Point(255, 331);
            this.linkLabelBuy.Name = "linkLabelBuy";
            this.linkLabelBuy.Size = new System.Drawing.Size(61, 13);
            this.linkLabelBuy.TabIndex = 4;
            this.linkLabelBuy.TabStop = true;
            this.linkLabelBuy.Text = "Buy Now!";
            this.linkLabelBuy.Visible = false;
            this.linkLabelBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBuy_LinkClicked);
            // 
            // buttonRestoreDefaults
            // 
            this.buttonRestoreDefaults.Location = new System.Drawing.Point(18, 326);
            this.buttonRestoreDefaults.Name = "buttonRestoreDefaults";
            this.buttonRestoreDefaults.Size = new System.Drawing.Size(124, 23);
            this.buttonRestoreDefaults.TabIndex = 3;
            this.buttonRestoreDefaults.Text = "Restore Defaults";
            this.buttonRestoreDefaults.UseVisualStyleBackColor = true;
            this.buttonRestoreDefaults.Click += new System.EventHandler(this.buttonRestoreDefaults_Click);
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point(327, 326);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(93, 23);
            this.buttonRegister.TabIndex = 5;
            this.buttonRegister.Text = "Register Now";
            this.buttonRegister.UseVisualStyleBackColor = true;
            this.buttonRegister.Visible = false;
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // FrmMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 386);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.linkLabelBuy);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonRestoreDefaults);
            this.Controls.Add(this.buttonApplyDigitalSignature);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBoxPath);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PDF Signer";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FrmMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FrmMain_DragEnter);
            this.groupBoxPath.ResumeLayout(false);
            this.groupBoxPath.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
