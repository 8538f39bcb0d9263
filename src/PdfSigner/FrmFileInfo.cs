/*
 * Shows a PDF document's file name, page count and existing digital signatures. The constructor
 * only stores the path and optional password; on Load the form opens the document with PDFSign,
 * fills the labels and a three-column list, and shows either the data group or an error label
 * depending on whether opening succeeded. OK is both the accept and the cancel button, so Enter
 * and Esc both close the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PDFSignDll;

namespace PDFSigner
{
    /// <summary>
    /// Dialog that shows a PDF document's file name, number of pages and the digital signatures it
    /// already holds.
    /// </summary>
    public class FrmFileInfo : Form
    {
        private string filePath;
        /// <summary>
        /// May be null or empty, meaning no password is passed to the document.
        /// </summary>
        private string password;

        public FrmFileInfo(string filePath, string password)
        {
            InitializeComponent();
            this.filePath = filePath;
            this.password = password;
        }

        /// <summary>
        /// Opens the document and fills the form. A document that cannot be opened (wrong password,
        /// not a PDF) shows the error in place of the data, so the dialog stays usable.
        /// </summary>
        private void loadDocumentInfo()
        {
            // Set before the try so the name shows even when opening fails, e.g. "C:\docs\a.pdf"
            // shows "a.pdf".
            labelFileNameValue.Text = Path.GetFileName(filePath);
            try
            {
                PDFSign pdf = new PDFSign();
                if (!string.IsNullOrEmpty(password))
                    pdf.DocumentProperties.Password = password;
                pdf.LoadPDFDocument(filePath);

                labelPagesValue.Text = pdf.DocumentProperties.NumberOfPages.ToString();
                listViewSignatures.Items.Clear();
                foreach (PdfDigitalSignature signature in pdf.DocumentProperties.DigitalSignatures)
                {
                    // Cells follow the column order Signer, Signing time, Status.
                    listViewSignatures.Items.Add(new ListViewItem(new string[] {
                        signature.SignedBy, signature.SigningTime.ToString(), signature.IsValid ? "Valid" : "Invalid" }));
                }
                // For example, two signatures give "Digital signatures: 2".
                labelSignatures.Text = listViewSignatures.Items.Count == 0 ? "No digital signatures" : "Digital signatures: " + listViewSignatures.Items.Count;
                labelError.Visible = false;
                groupBoxDocument.Visible = true;
            }
            catch (Exception ex)
            {
                // The error label and the group overlap on the form, so exactly one of them is
                // made visible.
                labelError.Text = "Error: " + ex.Message;
                labelError.Visible = true;
                groupBoxDocument.Visible = false;
            }
        }

        private void FrmFileInfo_Load(object sender, EventArgs e)
        {
            try
            {
                loadDocumentInfo();
            }
            catch (Exception ex)
            {
                // Reached for exceptions from Path.GetFileName, which runs outside
                // loadDocumentInfo's own try.
                MessageBox.Show(ex.Message, Txt.MsgBox.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        /// UseMnemonic is off so an "&amp;" in a file name or error text shows literally, and
        /// AutoEllipsis shortens long names.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFileName = new System.Windows.Forms.Label();
            this.labelFileNameValue = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.groupBoxDocument = new System.Windows.Forms.GroupBox();
            this.labelPages = new System.Windows.Forms.Label();
            this.labelPagesValue = new System.Windows.Forms.Label();
            this.labelSignatures = new System.Windows.Forms.Label();
            this.listViewSignatures = new System.Windows.Forms.ListView();
            this.columnHeaderSigner = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSigningTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxDocument.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(12, 12);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(55, 13);
            this.labelFileName.TabIndex = 0;
            this.labelFileName.Text = "File name:";
            // 
            // labelFileNameValue
            // 
            this.labelFileNameValue.AutoEllipsis = true;
            this.labelFileNameValue.Location = new System.Drawing.Point(90, 12);
            this.labelFileNameValue.Name = "labelFileNameValue";
            this.labelFileNameValue.Size = new System.Drawing.Size(360, 16);
            this.labelFileNameValue.TabIndex = 1;
            this.labelFileNameValue.UseMnemonic = false;
            // 
            // labelError
            // 
            this.labelError.ForeColor = System.Drawing.Color.DarkRed;
            this.labelError.Location = new System.Drawing.Point(12, 40);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(438, 60);
            this.labelError.TabIndex = 2;
            this.labelError.UseMnemonic = false;
            this.labelError.Visible = false;
            // 
            // groupBoxDocument
            // 
            this.groupBoxDocument.Controls.Add(this.labelPages);
            this.groupBoxDocument.Controls.Add(this.labelPagesValue);
            this.groupBoxDocument.Controls.Add(this.labelSignatures);
            this.groupBoxDocument.Controls.Add(this.listViewSignatures);
            this.groupBoxDocument.Location = new System.Drawing.Point(12, 32);
            this.groupBoxDocument.Name = "groupBoxDocument";
            this.groupBoxDocument.Size = new System.Drawing.Size(438, 200);
            this.groupBoxDocument.TabIndex = 3;
            this.groupBoxDocument.TabStop = false;
            // 
            // labelPages
            // 
            this.labelPages.AutoSize = true;
            this.labelPages.Location = new System.Drawing.Point(6, 18);
            this.labelPages.Name = "labelPages";
            this.labelPages.Size = new System.Drawing.Size(92, 13);
            this.labelPages.TabIndex = 0;
            this.labelPages.Text = "Number of pages:";
            // 
            // labelPagesValue
            // 
            this.labelPagesValue.AutoSize = true;
            this.labelPagesValue.Location = new System.Drawing.Point(110, 18);
            this.labelPagesValue.Name = "labelPagesValue";
            this.labelPagesValue.Size = new System.Drawing.Size(0, 13);
            this.labelPagesValue.TabIndex = 1;
            // 
            // labelSignatures
            // 
            this.labelSignatures.AutoSize = true;
            this.labelSignatures.Location = new System.Drawing.Point(6, 42);
            this.labelSignatures.Name = "labelSignatures";
            this.labelSignatures.Size = new System.Drawing.Size(100, 13);
            this.labelSignatures.TabIndex = 2;
            // 
            // listViewSignatures
            // 
            this.listViewSignatures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSigner,
            this.columnHeaderSigningTime,
            this.columnHeaderStatus});
            this.listViewSignatures.FullRowSelect = true;
            this.listViewSignatures.Location = new System.Drawing.Point(6, 62);
            this.listViewSignatures.Name = "listViewSignatures";
            this.listViewSignatures.Size = new System.Drawing.Size(426, 130);
            this.listViewSignatures.TabIndex = 3;
            this.listViewSignatures.UseCompatibleStateImageBehavior = false;
            this.listViewSignatures.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderSigner
            // 
            this.columnHeaderSigner.Text = "Signer";
            this.columnHeaderSigner.Width = 200;
            // 
            // columnHeaderSigningTime
            // 
            this.columnHeaderSigningTime.Text = "Signing time";
            this.columnHeaderSigningTime.Width = 140;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Text = "Status";
            this.columnHeaderStatus.Width = 70;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(375, 242);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // FrmFileInfo
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(462, 277);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.labelFileNameValue);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.groupBoxDocument);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFileInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Document Properties";
            this.Load += new System.EventHandler(this.FrmFileInfo_Load);
            this.groupBoxDocument.ResumeLayout(false);
            this.groupBoxDocument.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.Label labelFileNameValue;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.GroupBox groupBoxDocument;
        private System.Windows.Forms.Label labelPages;
        private System.Windows.Forms.Label labelPagesValue;
        private System.Windows.Forms.Label labelSignatures;
        private System.Windows.Forms.ListView listViewSignatures;
        private System.Windows.Forms.ColumnHeader columnHeaderSigner;
        private System.Windows.Forms.ColumnHeader columnHeaderSigningTime;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.Button buttonOK;
    }
}
