/*
 * Loads the visible-signature settings from the default configuration file into a Windows Forms
 * dialog, lets the user edit them, and writes them back when OK is pressed. On Load the form first
 * gives each dropdown a default selection, then overwrites the controls with the stored values,
 * then sets which fields are enabled to match the ticked options. Seven option check boxes share
 * one CheckedChanged handler that reruns the same enable logic. OK validates the ticked options
 * and then saves. Cancel is the form's CancelButton, so it closes the dialog without writing
 * anything. Errors from loading, validating or saving are shown in message boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PDFSigner
{
    /// <summary>
    /// Dialog that edits the appearance of the visible signature in the default configuration
    /// file.
    /// </summary>
    public class FrmSigAppearance : Form
    {
        /// <summary>
        /// Only builds the controls; stored settings are read later, in the Load handler.
        /// </summary>
        public FrmSigAppearance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives every dropdown a selection before loadConfiguration runs, so each one still has a
        /// value if the stored settings are not applied.
        /// </summary>
        private void setInitialValues()
        {
            comboBoxSignaturePage.SelectedIndex = 0;
            // Index 2 is "Top Right" in the item order set up in InitializeComponent.
            comboBoxSignaturePosition.SelectedIndex = 2;
            comboBoxSignatureImagePosition.SelectedIndex = 0;
            comboBoxStandardFont.SelectedIndex = 0;
        }

        /// <summary>
        /// Enable the fields that the ticked options use
        /// </summary>
        private void interfaceCheck()
        {
            // The custom rectangle and the preset position are exclusive. Ticking custom position
            // enables X, Y, width and height and disables the preset dropdown and the large-box
            // option. Clearing it does the reverse.
            try
            {
                comboBoxSignaturePosition.Enabled = !checkBoxCustomPosition.Checked;
                checkBoxLargeSignatureBox.Enabled = !checkBoxCustomPosition.Checked;
                foreach (Control c in new Control[] { textBoxXCoord, textBoxYCoord, textBoxWidth, textBoxHeight })
                    c.Enabled = checkBoxCustomPosition.Checked;
                textBoxSignatureImage.Enabled = checkBoxUseSignatureImage.Checked;
                buttonBrowseImage.Enabled = checkBoxUseSignatureImage.Checked;
                comboBoxSignatureImagePosition.Enabled = checkBoxUseSignatureImage.Checked;
                numericUpDownSignatureFontSize.Enabled = checkBoxUseSignatureFontSize.Checked;
                comboBoxStandardFont.Enabled = !checkBoxUseCustomFont.Checked;
                textBoxCustomFont.Enabled = checkBoxUseCustomFont.Checked;
                buttonBrowseFont.Enabled = checkBoxUseCustomFont.Checked;
                // The PDF/A option can only be changed while a custom font is selected. Disabling
                // it does not clear its Checked value, which is still saved.
                checkBoxSaveAsPDFA.Enabled = checkBoxUseCustomFont.Checked;
                foreach (Control c in new Control[] { textBoxLabelSignedBy, textBoxLabelReason, textBoxLabelLocation, textBoxLabelSigningDate })
                    c.Enabled = checkBoxAddLabels.Checked;
                textBoxSigningDateFormat.Enabled = checkBoxAddSigningDate.Checked;
                textBoxSignatureCustomText.Enabled = checkBoxAddCustomText.Checked;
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
            // Checks only the options whose box is ticked. Each failure throws. The outer catch
            // prefixes the message, and buttonOK_Click shows it and keeps the dialog open.
            try
            {
                if (checkBoxCustomPosition.Checked)
                {
                    int value;
                    // int.TryParse accepts "-5" but rejects "", "12.5" and "1,000". Only whole
                    // numbers pass, and negative values are not rejected here.
                    foreach (TextBox t in new TextBox[] { textBoxXCoord, textBoxYCoord, textBoxWidth, textBoxHeight })
                        if (!int.TryParse(t.Text, out value))
                            throw new Exception("Custom position values (X, Y, Width, Height) must be whole numbers.");
                }

                // File.Exists returns false for an empty path, so a ticked option with a blank
                // path fails here.
                if (checkBoxUseSignatureImage.Checked && !File.Exists(textBoxSignatureImage.Text))
                    throw new Exception("Signature image file does not exist.");

                if (checkBoxUseCustomFont.Checked && !File.Exists(textBoxCustomFont.Text))
                    throw new Exception("Custom font file does not exist.");

                if (checkBoxAddSigningDate.Checked)
                {
                    try
                    {
                        // Formats the current time only to see whether the format string throws
                        // FormatException, and the result is discarded. "dd/MM/yyyy" passes, while
                        // a single unknown standard specifier such as "Q" throws.
                        DateTime.Now.ToString(textBoxSigningDateFormat.Text);
                    }
                    catch (FormatException)
                    {
                        // This throw is caught by the outer handler, so the message reaches the
                        // user as "Invalid settings: Signing date format is not valid."
                        throw new Exception("Signing date format is not valid.");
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
        private void saveConfiguration()
        {
            // Save and load assign the same set of Settings properties in the same order. A field
            // added to one method must also be added to the other.
            try
            {
                // The Settings object is filled from the file before the form's values are
                // assigned to it, so the save starts from what is already stored.
                Settings cfg = new Settings(Txt.defaultConfigurationFile);
                cfg.ReadConfiguration();

                // Values are written whatever the control's enabled state. A disabled text box
                // still saves whatever text it holds.
                cfg.SignaturePage = comboBoxSignaturePage.Text;
                cfg.SignaturePosition = comboBoxSignaturePosition.Text;
                cfg.LargeSignatureBox = checkBoxLargeSignatureBox.Checked;
                cfg.CustomPosition = checkBoxCustomPosition.Checked;
                cfg.XCoord = textBoxXCoord.Text;
                cfg.YCoord = textBoxYCoord.Text;
                cfg.Width = textBoxWidth.Text;
                cfg.Height = textBoxHeight.Text;
                cfg.AdobeSignatureStatus = checkBoxAdobeSignatureStatus.Checked;
                cfg.UseSignatureImage = checkBoxUseSignatureImage.Checked;
                cfg.SignatureImage = textBoxSignatureImage.Text;
                // The image position is stored as an index (0 Background, 1 Left, 2 Right), while
                // page, position and standard font are stored as their displayed text.
                cfg.SignatureImagePosition = comboBoxSignatureImagePosition.SelectedIndex;
                cfg.UseSignatureFontSize = checkBoxUseSignatureFontSize.Checked;
                // The spin box limits this decimal to 1 through 72.
                cfg.SignatureFontSize = numericUpDownSignatureFontSize.Value;
                cfg.TextDirectionRightToLeft = checkBoxTextDirectionRightToLeft.Checked;
                cfg.StandardFont = comboBoxStandardFont.Text;
                cfg.UseCustomFont = checkBoxUseCustomFont.Checked;
                cfg.CustomFont = textBoxCustomFont.Text;
                cfg.SaveAsPDFA = checkBoxSaveAsPDFA.Checked;
                cfg.AddLabels = checkBoxAddLabels.Checked;
                cfg.LabelSignedBy = textBoxLabelSignedBy.Text;
                cfg.LabelReason = textBoxLabelReason.Text;
                cfg.LabelLocation = textBoxLabelLocation.Text;
                cfg.LabelSigningDate = textBoxLabelSigningDate.Text;
                cfg.AddName = checkBoxAddName.Checked;
                cfg.AddEntireSubject = checkBoxAddEntireSubject.Checked;
                cfg.AddReason = checkBoxAddReason.Checked;
                cfg.AddLocation = checkBoxAddLocation.Checked;
                cfg.AddSigningDate = checkBoxAddSigningDate.Checked;
                cfg.SigningDateFormat = textBoxSigningDateFormat.Text;
                cfg.AddCustomText = checkBoxAddCustomText.Checked;
                cfg.SignatureCustomText = textBoxSignatureCustomText.Text;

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
            // Assigning Checked here raises CheckedChanged on the seven wired boxes, so
            // interfaceCheck runs several times during loading. The Load handler runs it once more
            // at the end.
            try
            {
                Settings cfg = new Settings(Txt.defaultConfigurationFile);
                cfg.ReadConfiguration();

                comboBoxSignaturePage.Text = cfg.SignaturePage;
                comboBoxSignaturePosition.Text = cfg.SignaturePosition;
                checkBoxLargeSignatureBox.Checked = cfg.LargeSignatureBox;
                checkBoxCustomPosition.Checked = cfg.CustomPosition;
                textBoxXCoord.Text = cfg.XCoord;
                textBoxYCoord.Text = cfg.YCoord;
                textBoxWidth.Text = cfg.Width;
                textBoxHeight.Text = cfg.Height;
                checkBoxAdobeSignatureStatus.Checked = cfg.AdobeSignatureStatus;
                checkBoxUseSignatureImage.Checked = cfg.UseSignatureImage;
                textBoxSignatureImage.Text = cfg.SignatureImage;
                // An index outside -1 to 2 throws ArgumentOutOfRangeException, which becomes an
                // "Error on reading configuration" message. The assignments after this line are
                // then skipped, and those controls keep their defaults.
                comboBoxSignatureImagePosition.SelectedIndex = cfg.SignatureImagePosition;
                checkBoxUseSignatureFontSize.Checked = cfg.UseSignatureFontSize;
                // NumericUpDown.Value throws ArgumentOutOfRangeException for a stored size outside
                // 1 to 72, with the same effect of skipping the later fields.
                numericUpDownSignatureFontSize.Value = cfg.SignatureFontSize;
                checkBoxTextDirectionRightToLeft.Checked = cfg.TextDirectionRightToLeft;
                comboBoxStandardFont.Text = cfg.StandardFont;
                checkBoxUseCustomFont.Checked = cfg.UseCustomFont;
                textBoxCustomFont.Text = cfg.CustomFont;
                checkBoxSaveAsPDFA.Checked = cfg.SaveAsPDFA;
                checkBoxAddLabels.Checked = cfg.AddLabels;
                textBoxLabelSignedBy.Text = cfg.LabelSignedBy;
                textBoxLabelReason.Text = cfg.LabelReason;
                textBoxLabelLocation.Text = cfg.LabelLocation;
                textBoxLabelSigningDate.Text = cfg.LabelSigningDate;
                checkBoxAddName.Checked = cfg.AddName;
                checkBoxAddEntireSubject.Checked = cfg.AddEntireSubject;
                checkBoxAddReason.Checked = cfg.AddReason;
                checkBoxAddLocation.Checked = cfg.AddLocation;
                checkBoxAddSigningDate.Checked = cfg.AddSigningDate;
                textBoxSigningDateFormat.Text = cfg.SigningDateFormat;
                checkBoxAddCustomText.Checked = cfg.AddCustomText;
                textBoxSignatureCustomText.Text = cfg.SignatureCustomText;
            }
            catch (Exception ex)
            {
                throw new Exception("Error on reading configuration: " + ex.Message);
            }
        }

        /// <summary>
        /// The order matters: the defaults must come first so the stored values can overwrite them,
        /// and the enable pass must come last so it sees the final check box states. If loading
        /// fails, the enable pass is skipped.
        /// </summary>
        private void FrmSigAppearance_Load(object sender, EventArgs e)
        {
            try
            {
                setInitialValues();
                loadConfiguration();
                interfaceCheck();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wired to the custom position, signature image, font size, custom font, labels, signing
        /// date and custom text check boxes.
        /// </summary>
        private void checkBoxInterfaceCheck_CheckedChanged(object sender, EventArgs e)
        {
            interfaceCheck();
        }

        /// <summary>
        /// Let the user pick a file for the given text box
        /// </summary>
        private void browseFile(TextBox target, string filter)
        {
            // Changes the target text only when the user confirms a file. Cancelling leaves the
            // existing path untouched.
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = filter;
                if (dialog.ShowDialog() == DialogResult.OK)
                    target.Text = dialog.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonBrowseImage_Click(object sender, EventArgs e)
        {
            // The filter is description|pattern pairs. Choosing "All files" allows any extension,
            // and the only later check is that the file exists.
            browseFile(textBoxSignatureImage, "Image files (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files (*.*)|*.*");
        }

        private void buttonBrowseFont_Click(object sender, EventArgs e)
        {
            // The filter offers only .ttf files, although the text box itself accepts any typed
            // path.
            browseFile(textBoxCustomFont, "TrueType fonts (*.ttf)|*.ttf");
        }

        /// <summary>
        /// Validation runs before saving, so a rejected input never reaches the file. The dialog
        /// closes only when both steps succeed, and any failure is shown as a warning.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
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
            // The components container is only disposed when it has been created and disposal
            // comes from Dispose rather than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the dropdown items fixes the indices used by setInitialValues and by the
        /// stored image position. Reordering the items changes what those numbers mean.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxPosition = new System.Windows.Forms.GroupBox();
            this.groupBoxImage = new System.Windows.Forms.GroupBox();
            this.groupBoxFont = new System.Windows.Forms.GroupBox();
            this.groupBoxText = new System.Windows.Forms.GroupBox();
            this.labelSignaturePage = new System.Windows.Forms.Label();
            this.comboBoxSignaturePage = new System.Windows.Forms.ComboBox();
            this.labelSignaturePosition = new System.Windows.Forms.Label();
            this.comboBoxSignaturePosition = new System.Windows.Forms.ComboBox();
            this.checkBoxLargeSignatureBox = new System.Windows.Forms.CheckBox();
            this.checkBoxCustomPosition = new System.Windows.Forms.CheckBox();
            this.labelXCoord = new System.Windows.Forms.Label();
            this.textBoxXCoord = new System.Windows.Forms.TextBox();
            this.labelYCoord = new System.Windows.Forms.Label();
            this.textBoxYCoord = new System.Windows.Forms.TextBox();
            this.labelWidth = new System.Windows.Forms.Label();
            this.textBoxWidth = new System.Windows.Forms.TextBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.checkBoxAdobeSignatureStatus = new System.Windows.Forms.CheckBox();
            this.checkBoxUseSignatureImage = new System.Windows.Forms.CheckBox();
            this.textBoxSignatureImage = new System.Windows.Forms.TextBox();
            this.buttonBrowseImage = new System.Windows.Forms.Button();
            this.labelSignatureImagePosition = new System.Windows.Forms.Label();
            this.comboBoxSignatureImagePosition = new System.Windows.Forms.ComboBox();
            this.checkBoxUseSignatureFontSize = new System.Windows.Forms.CheckBox();
            this.numericUpDownSignatureFontSize = new System.Windows.Forms.NumericUpDown();
            this.checkBoxTextDirectionRightToLeft = new System.Windows.Forms.CheckBox();
            this.labelStandardFont = new System.Windows.Forms.Label();
            this.comboBoxStandardFont = new System.Windows.Forms.ComboBox();
            this.checkBoxUseCustomFont = new System.Windows.Forms.CheckBox();
            this.textBoxCustomFont = new System.Windows.Forms.TextBox();
            this.buttonBrowseFont = new System.Windows.Forms.Button();
            this.checkBoxSaveAsPDFA = new System.Windows.Forms.CheckBox();
            this.labelText = new System.Windows.Forms.Label();
            this.checkBoxAddLabels = new System.Windows.Forms.CheckBox();
            this.checkBoxAddName = new System.Windows.Forms.CheckBox();
            this.textBoxLabelSignedBy = new System.Windows.Forms.TextBox();
            this.checkBoxAddEntireSubject = new System.Windows.Forms.CheckBox();
            this.checkBoxAddReason = new System.Windows.Forms.CheckBox();
            this.textBoxLabelReason = new System.Windows.Forms.TextBox();
            this.checkBoxAddLocation = new System.Windows.Forms.CheckBox();
            this.textBoxLabelLocation = new System.Windows.Forms.TextBox();
            this.checkBoxAddSigningDate = new System.Windows.Forms.CheckBox();
            this.textBoxLabelSigningDate = new System.Windows.Forms.TextBox();
            this.labelSigningDateFormat = new System.Windows.Forms.Label();
            this.textBoxSigningDateFormat = new System.Windows.Forms.TextBox();
            this.checkBoxAddCustomText = new System.Windows.Forms.CheckBox();
            this.textBoxSignatureCustomText = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxPosition.SuspendLayout();
            this.groupBoxImage.SuspendLayout();
            this.groupBoxFont.SuspendLayout();
            this.groupBoxText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSignatureFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSignaturePage
            // 
            this.labelSignaturePage.AutoSize = true;
            this.labelSignaturePage.Location = new System.Drawing.Point(13, 22);
            this.labelSignaturePage.Name = "labelSignaturePage";
            this.labelSignaturePage.TabIndex = 0;
            this.labelSignaturePage.Text = "Page:";
            // 
            // comboBoxSignaturePage
            // 
            this.comboBoxSignaturePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSignaturePage.FormattingEnabled = true;
            this.comboBoxSignaturePage.Items.AddRange(new object[] {
            "First Page",
            "Last Page",
            "All Pages"});
            this.comboBoxSignaturePage.Location = new System.Drawing.Point(110, 19);
            this.comboBoxSignaturePage.Name = "comboBoxSignaturePage";
            this.comboBoxSignaturePage.Size = new System.Drawing.Size(150, 21);
            this.comboBoxSignaturePage.TabIndex = 1;
            // 
            // labelSignaturePosition
            // 
            this.labelSignaturePosition.AutoSize = true;
            this.labelSignaturePosition.Location = new System.Drawing.Point(13, 52);
            this.labelSignaturePosition.Name = "labelSignaturePosition";
            this.labelSignaturePosition.TabIndex = 2;
            this.labelSignaturePosition.Text = "Position:";
            // 
            // comboBoxSignaturePosition
            // 
            this.comboBoxSignaturePosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSignaturePosition.FormattingEnabled = true;
            this.comboBoxSignaturePosition.Items.AddRange(new object[] {
            "Top Left",
            "Top Middle",
            "Top Right",
            "Bottom Left",
            "Bottom Middle",
            "Bottom Right"});
            this.comboBoxSignaturePosition.Location = new System.Drawing.Point(110, 49);
            this.comboBoxSignaturePosition.Name = "comboBoxSignaturePosition";
            this.comboBoxSignaturePosition.Size = new System.Drawing.Size(150, 21);
            this.comboBoxSignaturePosition.TabIndex = 3;
            // 
            // checkBoxLargeSignatureBox
            // 
            this.checkBoxLargeSignatureBox.AutoSize = true;
            this.checkBoxLargeSignatureBox.Location = new System.Drawing.Point(16, 78);
            this.checkBoxLargeSignatureBox.Name = "checkBoxLargeSignatureBox";
            this.checkBoxLargeSignatureBox.TabIndex = 4;
            this.checkBoxLargeSignatureBox.Text = "Large signature box";
            this.checkBoxLargeSignatureBox.UseVisualStyleBackColor = true;
            // 
            // checkBoxCustomPosition
            // 
            this.checkBoxCustomPosition.AutoSize = true;
            this.checkBoxCustomPosition.Location = new System.Drawing.Point(16, 102);
            this.checkBoxCustomPosition.Name = "checkBoxCustomPosition";
            this.checkBoxCustomPosition.TabIndex = 5;
            this.checkBoxCustomPosition.Text = "Custom position (in points):";
            this.checkBoxCustomPosition.UseVisualStyleBackColor = true;
            this.checkBoxCustomPosition.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // labelXCoord
            // 
            this.labelXCoord.AutoSize = true;
            this.labelXCoord.Location = new System.Drawing.Point(33, 130);
            this.labelXCoord.Name = "labelXCoord";
            this.labelXCoord.TabIndex = 6;
            this.labelXCoord.Text = "X:";
            // 
            // textBoxXCoord
            // 
            this.textBoxXCoord.Location = new System.Drawing.Point(80, 127);
            this.textBoxXCoord.Name = "textBoxXCoord";
            this.textBoxXCoord.Size = new System.Drawing.Size(60, 20);
            this.textBoxXCoord.TabIndex = 7;
            // 
            // labelYCoord
            // 
            this.labelYCoord.AutoSize = true;
            this.labelYCoord.Location = new System.Drawing.Point(170, 130);
            this.labelYCoord.Name = "labelYCoord";
            this.labelYCoord.TabIndex = 8;
            this.labelYCoord.Text = "Y:";
            // 
            // textBoxYCoord
            // 
            this.textBoxYCoord.Location = new System.Drawing.Point(220, 127);
            this.textBoxYCoord.Name = "textBoxYCoord";
            this.textBoxYCoord.Size = new System.Drawing.Size(60, 20);
            this.textBoxYCoord.TabIndex = 9;
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(33, 158);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.TabIndex = 10;
            this.labelWidth.Text = "Width:";
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.Location = new System.Drawing.Point(80, 155);
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new System.Drawing.Size(60, 20);
            this.textBoxWidth.TabIndex = 11;
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(170, 158);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.TabIndex = 12;
            this.labelHeight.Text = "Height:";
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Location = new System.Drawing.Point(220, 155);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(60, 20);
            this.textBoxHeight.TabIndex = 13;
            // 
            // checkBoxAdobeSignatureStatus
            // 
            this.checkBoxAdobeSignatureStatus.AutoSize = true;
            this.checkBoxAdobeSignatureStatus.Location = new System.Drawing.Point(16, 184);
            this.checkBoxAdobeSignatureStatus.Name = "checkBoxAdobeSignatureStatus";
            this.checkBoxAdobeSignatureStatus.TabIndex = 14;
            this.checkBoxAdobeSignatureStatus.Text = "Show the signature status (Adobe style)";
            this.checkBoxAdobeSignatureStatus.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseSignatureImage
            // 
            this.checkBoxUseSignatureImage.AutoSize = true;
            this.checkBoxUseSignatureImage.Location = new System.Drawing.Point(16, 20);
            this.checkBoxUseSignatureImage.Name = "checkBoxUseSignatureImage";
            this.checkBoxUseSignatureImage.TabIndex = 0;
            this.checkBoxUseSignatureImage.Text = "Signature image:";
            this.checkBoxUseSignatureImage.UseVisualStyleBackColor = true;
            this.checkBoxUseSignatureImage.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // textBoxSignatureImage
            // 
            this.textBoxSignatureImage.Location = new System.Drawing.Point(16, 45);
            this.textBoxSignatureImage.Name = "textBoxSignatureImage";
            this.textBoxSignatureImage.Size = new System.Drawing.Size(230, 20);
            this.textBoxSignatureImage.TabIndex = 1;
            // 
            // buttonBrowseImage
            // 
            this.buttonBrowseImage.Location = new System.Drawing.Point(252, 43);
            this.buttonBrowseImage.Name = "buttonBrowseImage";
            this.buttonBrowseImage.Size = new System.Drawing.Size(73, 23);
            this.buttonBrowseImage.TabIndex = 2;
            this.buttonBrowseImage.Text = "Browse...";
            this.buttonBrowseImage.UseVisualStyleBackColor = true;
            this.buttonBrowseImage.Click += new System.EventHandler(this.buttonBrowseImage_Click);
            // 
            // labelSignatureImagePosition
            // 
            this.labelSignatureImagePosition.AutoSize = true;
            this.labelSignatureImagePosition.Location = new System.Drawing.Point(13, 76);
            this.labelSignatureImagePosition.Name = "labelSignatureImagePosition";
            this.labelSignatureImagePosition.TabIndex = 3;
            this.labelSignatureImagePosition.Text = "Image position:";
            // 
            // comboBoxSignatureImagePosition
            // 
            this.comboBoxSignatureImagePosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSignatureImagePosition.FormattingEnabled = true;
            this.comboBoxSignatureImagePosition.Items.AddRange(new object[] {
            "Background",
            "Left",
            "Right"});
            this.comboBoxSignatureImagePosition.Location = new System.Drawing.Point(110, 73);
            this.comboBoxSignatureImagePosition.Name = "comboBoxSignatureImagePosition";
            this.comboBoxSignatureImagePosition.Size = new System.Drawing.Size(100, 21);
            this.comboBoxSignatureImagePosition.TabIndex = 4;
            // 
            // checkBoxUseSignatureFontSize
            // 
            this.checkBoxUseSignatureFontSize.AutoSize = true;
            this.checkBoxUseSignatureFontSize.Location = new System.Drawing.Point(16, 20);
            this.checkBoxUseSignatureFontSize.Name = "checkBoxUseSignatureFontSize";
            this.checkBoxUseSignatureFontSize.TabIndex = 0;
            this.checkBoxUseSignatureFontSize.Text = "Font size:";
            this.checkBoxUseSignatureFontSize.UseVisualStyleBackColor = true;
            this.checkBoxUseSignatureFontSize.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // numericUpDownSignatureFontSize
            // 
            this.numericUpDownSignatureFontSize.Location = new System.Drawing.Point(110, 19);
            this.numericUpDownSignatureFontSize.Name = "numericUpDownSignatureFontSize";
            this.numericUpDownSignatureFontSize.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownSignatureFontSize.TabIndex = 1;
            this.numericUpDownSignatureFontSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSignatureFontSize.Maximum = new decimal(new int[] { 72, 0, 0, 0 });
            this.numericUpDownSignatureFontSize.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // checkBoxTextDirectionRightToLeft
            // 
            this.checkBoxTextDirectionRightToLeft.AutoSize = true;
            this.checkBoxTextDirectionRightToLeft.Location = new System.Drawing.Point(190, 20);
            this.checkBoxTextDirectionRightToLeft.Name = "checkBoxTextDirectionRightToLeft";
            this.checkBoxTextDirectionRightToLeft.TabIndex = 2;
            this.checkBoxTextDirectionRightToLeft.Text = "Right to left text";
            this.checkBoxTextDirectionRightToLeft.UseVisualStyleBackColor = true;
            // 
            // labelStandardFont
            // 
            this.labelStandardFont.AutoSize = true;
            this.labelStandardFont.Location = new System.Drawing.Point(13, 50);
            this.labelStandardFont.Name = "labelStandardFont";
            this.labelStandardFont.TabIndex = 3;
            this.labelStandardFont.Text = "Standard font:";
            // 
            // comboBoxStandardFont
            // 
            this.comboBoxStandardFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStandardFont.FormattingEnabled = true;
            this.comboBoxStandardFont.Items.AddRange(new object[] {
            "Helvetica",
            "Helvetica-Bold",
            "Times-Roman",
            "Times-Bold",
            "Courier",
            "Courier-Bold"});
            this.comboBoxStandardFont.Location = new System.Drawing.Point(110, 47);
            this.comboBoxStandardFont.Name = "comboBoxStandardFont";
            this.comboBoxStandardFont.Size = new System.Drawing.Size(150, 21);
            this.comboBoxStandardFont.TabIndex = 4;
            // 
            // checkBoxUseCustomFont
            // 
            this.checkBoxUseCustomFont.AutoSize = true;
            this.checkBoxUseCustomFont.Location = new System.Drawing.Point(16, 76);
            this.checkBoxUseCustomFont.Name = "checkBoxUseCustomFont";
            this.checkBoxUseCustomFont.TabIndex = 5;
            this.checkBoxUseCustomFont.Text = "Custom font (.ttf file):";
            this.checkBoxUseCustomFont.UseVisualStyleBackColor = true;
            this.checkBoxUseCustomFont.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // textBoxCustomFont
            // 
            this.textBoxCustomFont.Location = new System.Drawing.Point(16, 100);
            this.textBoxCustomFont.Name = "textBoxCustomFont";
            this.textBoxCustomFont.Size = new System.Drawing.Size(230, 20);
            this.textBoxCustomFont.TabIndex = 6;
            // 
            // buttonBrowseFont
            // 
            this.buttonBrowseFont.Location = new System.Drawing.Point(252, 98);
            this.buttonBrowseFont.Name = "buttonBrowseFont";
            this.buttonBrowseFont.Size = new System.Drawing.Size(73, 23);
            this.buttonBrowseFont.TabIndex = 7;
            this.buttonBrowseFont.Text = "Browse...";
            this.buttonBrowseFont.UseVisualStyleBackColor = true;
            this.buttonBrowseFont.Click += new System.EventHandler(this.buttonBrowseFont_Click);
            // 
            // checkBoxSaveAsPDFA
            // 
            this.checkBoxSaveAsPDFA.AutoSize = true;
            this.checkBoxSaveAsPDFA.Location = new System.Drawing.Point(16, 126);
            this.checkBoxSaveAsPDFA.Name = "checkBoxSaveAsPDFA";
            this.checkBoxSaveAsPDFA.TabIndex = 8;
            this.checkBoxSaveAsPDFA.Text = "Save as PDF/A";
            this.checkBoxSaveAsPDFA.UseVisualStyleBackColor = true;
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Location = new System.Drawing.Point(13, 22);
            this.labelText.Name = "labelText";
            this.labelText.TabIndex = 0;
            this.labelText.Text = "Text:";
            // 
            // checkBoxAddLabels
            // 
            this.checkBoxAddLabels.AutoSize = true;
            this.checkBoxAddLabels.Location = new System.Drawing.Point(170, 20);
            this.checkBoxAddLabels.Name = "checkBoxAddLabels";
            this.checkBoxAddLabels.TabIndex = 1;
            this.checkBoxAddLabels.Text = "Labels:";
            this.checkBoxAddLabels.UseVisualStyleBackColor = true;
            this.checkBoxAddLabels.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // checkBoxAddName
            // 
            this.checkBoxAddName.AutoSize = true;
            this.checkBoxAddName.Location = new System.Drawing.Point(16, 48);
            this.checkBoxAddName.Name = "checkBoxAddName";
            this.checkBoxAddName.TabIndex = 2;
            this.checkBoxAddName.Text = "Name";
            this.checkBoxAddName.UseVisualStyleBackColor = true;
            // 
            // textBoxLabelSignedBy
            // 
            this.textBoxLabelSignedBy.Location = new System.Drawing.Point(170, 46);
            this.textBoxLabelSignedBy.Name = "textBoxLabelSignedBy";
            this.textBoxLabelSignedBy.Size = new System.Drawing.Size(160, 20);
            this.textBoxLabelSignedBy.TabIndex = 3;
            // 
            // checkBoxAddEntireSubject
            // 
            this.checkBoxAddEntireSubject.AutoSize = true;
            this.checkBoxAddEntireSubject.Location = new System.Drawing.Point(16, 74);
            this.checkBoxAddEntireSubject.Name = "checkBoxAddEntireSubject";
            this.checkBoxAddEntireSubject.TabIndex = 4;
            this.checkBoxAddEntireSubject.Text = "Entire subject";
            this.checkBoxAddEntireSubject.UseVisualStyleBackColor = true;
            // 
            // checkBoxAddReason
            // 
            this.checkBoxAddReason.AutoSize = true;
            this.checkBoxAddReason.Location = new System.Drawing.Point(16, 100);
            this.checkBoxAddReason.Name = "checkBoxAddReason";
            this.checkBoxAddReason.TabIndex = 5;
            this.checkBoxAddReason.Text = "Reason";
            this.checkBoxAddReason.UseVisualStyleBackColor = true;
            // 
            // textBoxLabelReason
            // 
            this.textBoxLabelReason.Location = new System.Drawing.Point(170, 98);
            this.textBoxLabelReason.Name = "textBoxLabelReason";
            this.textBoxLabelReason.Size = new System.Drawing.Size(160, 20);
            this.textBoxLabelReason.TabIndex = 6;
            // 
            // checkBoxAddLocation
            // 
            this.checkBoxAddLocation.AutoSize = true;
            this.checkBoxAddLocation.Location = new System.Drawing.Point(16, 126);
            this.checkBoxAddLocation.Name = "checkBoxAddLocation";
            this.checkBoxAddLocation.TabIndex = 7;
            this.checkBoxAddLocation.Text = "Location";
            this.checkBoxAddLocation.UseVisualStyleBackColor = true;
            // 
            // textBoxLabelLocation
            // 
            this.textBoxLabelLocation.Location = new System.Drawing.Point(170, 124);
            this.textBoxLabelLocation.Name = "textBoxLabelLocation";
            this.textBoxLabelLocation.Size = new System.Drawing.Size(160, 20);
            this.textBoxLabelLocation.TabIndex = 8;
            // 
            // checkBoxAddSigningDate
            // 
            this.checkBoxAddSigningDate.AutoSize = true;
            this.checkBoxAddSigningDate.Location = new System.Drawing.Point(16, 152);
            this.checkBoxAddSigningDate.Name = "checkBoxAddSigningDate";
            this.checkBoxAddSigningDate.TabIndex = 9;
            this.checkBoxAddSigningDate.Text = "Signing date";
            this.checkBoxAddSigningDate.UseVisualStyleBackColor = true;
            this.checkBoxAddSigningDate.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // textBoxLabelSigningDate
            // 
            this.textBoxLabelSigningDate.Location = new System.Drawing.Point(170, 150);
            this.textBoxLabelSigningDate.Name = "textBoxLabelSigningDate";
            this.textBoxLabelSigningDate.Size = new System.Drawing.Size(160, 20);
            this.textBoxLabelSigningDate.TabIndex = 10;
            // 
            // labelSigningDateFormat
            // 
            this.labelSigningDateFormat.AutoSize = true;
            this.labelSigningDateFormat.Location = new System.Drawing.Point(33, 180);
            this.labelSigningDateFormat.Name = "labelSigningDateFormat";
            this.labelSigningDateFormat.TabIndex = 11;
            this.labelSigningDateFormat.Text = "Date format:";
            // 
            // textBoxSigningDateFormat
            // 
            this.textBoxSigningDateFormat.Location = new System.Drawing.Point(170, 177);
            this.textBoxSigningDateFormat.Name = "textBoxSigningDateFormat";
            this.textBoxSigningDateFormat.Size = new System.Drawing.Size(160, 20);
            this.textBoxSigningDateFormat.TabIndex = 12;
            // 
            // checkBoxAddCustomText
            // 
            this.checkBoxAddCustomText.AutoSize = true;
            this.checkBoxAddCustomText.Location = new System.Drawing.Point(16, 206);
            this.checkBoxAddCustomText.Name = "checkBoxAddCustomText";
            this.checkBoxAddCustomText.TabIndex = 13;
            this.checkBoxAddCustomText.Text = "Custom text:";
            this.checkBoxAddCustomText.UseVisualStyleBackColor = true;
            this.checkBoxAddCustomText.CheckedChanged += new System.EventHandler(this.checkBoxInterfaceCheck_CheckedChanged);
            // 
            // textBoxSignatureCustomText
            // 
            this.textBoxSignatureCustomText.Location = new System.Drawing.Point(16, 230);
            this.textBoxSignatureCustomText.Multiline = true;
            this.textBoxSignatureCustomText.Name = "textBoxSignatureCustomText";
            this.textBoxSignatureCustomText.Size = new System.Drawing.Size(314, 80);
            this.textBoxSignatureCustomText.TabIndex = 14;
            // 
            // groupBoxPosition
            // 
            this.groupBoxPosition.Controls.Add(this.labelSignaturePage);
            this.groupBoxPosition.Controls.Add(this.comboBoxSignaturePage);
            this.groupBoxPosition.Controls.Add(this.labelSignaturePosition);
            this.groupBoxPosition.Controls.Add(this.comboBoxSignaturePosition);
            this.groupBoxPosition.Controls.Add(this.checkBoxLargeSignatureBox);
            this.groupBoxPosition.Controls.Add(this.checkBoxCustomPosition);
            this.groupBoxPosition.Controls.Add(this.labelXCoord);
            this.groupBoxPosition.Controls.Add(this.textBoxXCoord);
            this.groupBoxPosition.Controls.Add(this.labelYCoord);
            this.groupBoxPosition.Controls.Add(this.textBoxYCoord);
            this.groupBoxPosition.Controls.Add(this.labelWidth);
            this.groupBoxPosition.Controls.Add(this.textBoxWidth);
            this.groupBoxPosition.Controls.Add(this.labelHeight);
            this.groupBoxPosition.Controls.Add(this.textBoxHeight);
            this.groupBoxPosition.Controls.Add(this.checkBoxAdobeSignatureStatus);
            this.groupBoxPosition.Location = new System.Drawing.Point(11, 5);
            this.groupBoxPosition.Name = "groupBoxPosition";
            this.groupBoxPosition.Size = new System.Drawing.Size(340, 210);
            this.groupBoxPosition.TabIndex = 0;
            this.groupBoxPosition.TabStop = false;
            this.groupBoxPosition.Text = "Position";
            // 
            // groupBoxImage
            // 
            this.groupBoxImage.Controls.Add(this.checkBoxUseSignatureImage);
            this.groupBoxImage.Controls.Add(this.textBoxSignatureImage);
            this.groupBoxImage.Controls.Add(this.buttonBrowseImage);
            this.groupBoxImage.Controls.Add(this.labelSignatureImagePosition);
            this.groupBoxImage.Controls.Add(this.comboBoxSignatureImagePosition);
            this.groupBoxImage.Location = new System.Drawing.Point(11, 220);
            this.groupBoxImage.Name = "groupBoxImage";
            this.groupBoxImage.Size = new System.Drawing.Size(340, 105);
            this.groupBoxImage.TabIndex = 1;
            this.groupBoxImage.TabStop = false;
            this.groupBoxImage.Text = "Image";
            // 
            // groupBoxFont
            // 
            this.groupBoxFont.Controls.Add(this.checkBoxUseSignatureFontSize);
            this.groupBoxFont.Controls.Add(this.numericUpDownSignatureFontSize);
            this.groupBoxFont.Controls.Add(this.checkBoxTextDirectionRightToLeft);
            this.groupBoxFont.Controls.Add(this.labelStandardFont);
            this.groupBoxFont.Controls.Add(this.comboBoxStandardFont);
            this.groupBoxFont.Controls.Add(this.checkBoxUseCustomFont);
            this.groupBoxFont.Controls.Add(this.textBoxCustomFont);
            this.groupBoxFont.Controls.Add(this.buttonBrowseFont);
            this.groupBoxFont.Controls.Add(this.checkBoxSaveAsPDFA);
            this.groupBoxFont.Location = new System.Drawing.Point(11, 330);
            this.groupBoxFont.Name = "groupBoxFont";
            this.groupBoxFont.Size = new System.Drawing.Size(340, 150);
            this.groupBoxFont.TabIndex = 2;
            this.groupBoxFont.TabStop = false;
            this.groupBoxFont.Text = "Font";
            // 
            // groupBoxText
            // 
            this.groupBoxText.Controls.Add(this.labelText);
            this.groupBoxText.Controls.Add(this.checkBoxAddLabels);
            this.groupBoxText.Controls.Add(this.checkBoxAddName);
            this.groupBoxText.Controls.Add(this.textBoxLabelSignedBy);
            this.groupBoxText.Controls.Add(this.checkBoxAddEntireSubject);
            this.groupBoxText.Controls.Add(this.checkBoxAddReason);
            this.groupBoxText.Controls.Add(this.textBoxLabelReason);
            this.groupBoxText.Controls.Add(this.checkBoxAddLocation);
            this.groupBoxText.Controls.Add(this.textBoxLabelLocation);
            this.groupBoxText.Controls.Add(this.checkBoxAddSigningDate);
            this.groupBoxText.Controls.Add(this.textBoxLabelSigningDate);
            this.groupBoxText.Controls.Add(this.labelSigningDateFormat);
            this.groupBoxText.Controls.Add(this.textBoxSigningDateFormat);
            this.groupBoxText.Controls.Add(this.checkBoxAddCustomText);
            this.groupBoxText.Controls.Add(this.textBoxSignatureCustomText);
            this.groupBoxText.Location = new System.Drawing.Point(362, 5);
            this.groupBoxText.Name = "groupBoxText";
            this.groupBoxText.Size = new System.Drawing.Size(350, 325);
            this.groupBoxText.TabIndex = 3;
            this.groupBoxText.TabStop = false;
            this.groupBoxText.Text = "Text";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(560, 490);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(73, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(639, 490);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(73, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FrmSigAppearance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(724, 525);
            this.Controls.Add(this.groupBoxPosition);
            this.Controls.Add(this.groupBoxImage);
            this.Controls.Add(this.groupBoxFont);
            this.Controls.Add(this.groupBoxText);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSigAppearance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Signature Appearance";
            this.Load += new System.EventHandler(this.FrmSigAppearance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSignatureFontSize)).EndInit();
            this.groupBoxPosition.ResumeLayout(false);
            this.groupBoxPosition.PerformLayout();
            this.groupBoxImage.ResumeLayout(false);
            this.groupBoxImage.PerformLayout();
            this.groupBoxFont.ResumeLayout(false);
            this.groupBoxFont.PerformLayout();
            this.groupBoxText.ResumeLayout(false);
            this.groupBoxText.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null unless components needing a container are added. Dispose checks it for this
        /// reason.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxPosition;
        private System.Windows.Forms.GroupBox groupBoxImage;
        private System.Windows.Forms.GroupBox groupBoxFont;
        private System.Windows.Forms.GroupBox groupBoxText;
        private System.Windows.Forms.Label labelSignaturePage;
        private System.Windows.Forms.ComboBox comboBoxSignaturePage;
        private System.Windows.Forms.Label labelSignaturePosition;
        private System.Windows.Forms.ComboBox comboBoxSignaturePosition;
        private System.Windows.Forms.CheckBox checkBoxLargeSignatureBox;
        private System.Windows.Forms.CheckBox checkBoxCustomPosition;
        private System.Windows.Forms.Label labelXCoord;
        private System.Windows.Forms.TextBox textBoxXCoord;
        private System.Windows.Forms.Label labelYCoord;
        private System.Windows.Forms.TextBox textBoxYCoord;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.TextBox textBoxWidth;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.TextBox textBoxHeight;
        private System.Windows.Forms.CheckBox checkBoxAdobeSignatureStatus;
        private System.Windows.Forms.CheckBox checkBoxUseSignatureImage;
        private System.Windows.Forms.TextBox textBoxSignatureImage;
        private System.Windows.Forms.Button buttonBrowseImage;
        private System.Windows.Forms.Label labelSignatureImagePosition;
        private System.Windows.Forms.ComboBox comboBoxSignatureImagePosition;
        private System.Windows.Forms.CheckBox checkBoxUseSignatureFontSize;
        private System.Windows.Forms.NumericUpDown numericUpDownSignatureFontSize;
        private System.Windows.Forms.CheckBox checkBoxTextDirectionRightToLeft;
        private System.Windows.Forms.Label labelStandardFont;
        private System.Windows.Forms.ComboBox comboBoxStandardFont;
        private System.Windows.Forms.CheckBox checkBoxUseCustomFont;
        private System.Windows.Forms.TextBox textBoxCustomFont;
        private System.Windows.Forms.Button buttonBrowseFont;
        private System.Windows.Forms.CheckBox checkBoxSaveAsPDFA;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.CheckBox checkBoxAddLabels;
        private System.Windows.Forms.CheckBox checkBoxAddName;
        private System.Windows.Forms.TextBox textBoxLabelSignedBy;
        private System.Windows.Forms.CheckBox checkBoxAddEntireSubject;
        private System.Windows.Forms.CheckBox checkBoxAddReason;
        private System.Windows.Forms.TextBox textBoxLabelReason;
        private System.Windows.Forms.CheckBox checkBoxAddLocation;
        private System.Windows.Forms.TextBox textBoxLabelLocation;
        private System.Windows.Forms.CheckBox checkBoxAddSigningDate;
        private System.Windows.Forms.TextBox textBoxLabelSigningDate;
        private System.Windows.Forms.Label labelSigningDateFormat;
        private System.Windows.Forms.TextBox textBoxSigningDateFormat;
        private System.Windows.Forms.CheckBox checkBoxAddCustomText;
        private System.Windows.Forms.TextBox textBoxSignatureCustomText;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
