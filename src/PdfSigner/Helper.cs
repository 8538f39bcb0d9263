/*
 * Turns a stored configuration into a ready-to-use PDFSign object, and offers small certificate
 * and text helpers. BuildPDFSignatureObject loads a Settings file and picks the signing
 * certificate from either a Windows store (through GetCertificateFromStore) or a PFX file. It then
 * copies certification, hash, timestamp, encryption and visible-appearance options onto the
 * PDFSign it returns. GetHashAlgorithm maps setting strings to digest values for both the
 * signature and the timestamp. The static ApplyPadesLtv flag is shared state that each build
 * resets, so its value reflects only the most recent build.
 */
using PDFSigner.Properties;
using PDFSignDll;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Security.Principal;

namespace PDFSigner
{
    /// <summary>
    /// Contains various helper methods.
    /// </summary>
    static class Helper
    {
        /// <summary>
        /// BuildPDFSignatureObject overwrites this on every call, so it is only meaningful after a
        /// build and reflects the last one; it can be true only when that build enabled
        /// timestamping.
        /// </summary>
        public static bool ApplyPadesLtv = false;

        #region methods
        /// <summary>
        /// Gets digital signature's Certificate Service Provider (CSP).
        /// </summary>
        /// <param name="cert">Digital certificate</param>
        /// <returns>CSP or empty string</returns>
        public static string getCSPName(X509Certificate2 cert)
        {
            // Empty stays the result whenever the provider name cannot be read.
            string csp = string.Empty;
            // The cast throws when the private key is missing or is not an
            // RSACryptoServiceProvider. That exception is swallowed, so non-RSA or keyless
            // certificates yield an empty string instead of an error.
            try
            {
                RSACryptoServiceProvider rsaCsp = (RSACryptoServiceProvider)cert.PrivateKey;
                csp = rsaCsp.CspKeyContainerInfo.ProviderName;
            }
            catch
            {
                //not available;
            }

            return csp;
        }
        /// <summary>
        /// Gets a description of a digital signature certificate.
        /// </summary>
        /// <param name="cert">Digital signature</param>
        /// <param name="isPFX">Is PFX file</param>
        /// <returns>Certificate information</returns>
        public static string getCertificateInfo(X509Certificate2 cert, Boolean isPFX)
        {
            string certInfo = string.Empty;
            string csp = string.Empty;
            // Defaults to the store location and switches only when isPFX is true.
            string certLocation = "Microsoft Store.";
            try
            {
                csp = getCSPName(cert);

                // The provider segment is added only when a name was found, so a keyless
                // certificate's text skips straight from the validity date to the location.
                if (csp != string.Empty)
                {
                    csp = ", Certificate Service Provider: " + csp;
                }
                if (isPFX)
                {
                    certLocation = "PFX file.";
                }
                // The expiry uses the current culture's short date format. For example, a store
                // certificate with no provider name gives "Current certificate was issued to:
                // <name>, Valid until: <date>, Location: Microsoft Store."
                certInfo = "Current certificate was issued to: " + cert.GetNameInfo(X509NameType.SimpleName, false)
                         + ", Valid until: " + cert.NotAfter.ToShortDateString() + csp
                         + ", Location: " + certLocation;
            }
            catch
            {
                throw;
            }
            return certInfo;
        }
        /// <summary>
        /// Gets a X.509 certificate from Windows store.
        /// </summary>
        /// <param name="store">Certificate store: Current User or Local Machine</param>
        /// <param name="thumbprint">SHA-1 thumbprint (Certificate fingerprint, hexadecimal)</param>
        /// <returns>X.590 Certificate</returns>
        public static X509Certificate2 GetCertificateFromStore(string store, string thumbprint)
        {
            X509Store certStore = new X509Store();
            X509Certificate2Collection certCollection = new X509Certificate2Collection();

            try
            {
                // Only the exact text "Current User" selects the per-user store. Any other value,
                // including null or a different casing, falls through to the machine-wide store.
                if(store!="Current User")
                    certStore = new X509Store(StoreName.My, StoreLocation.LocalMachine); //Shared Windows certificates store for Windows Service applications, Active Directory, etc.
                else
                    certStore = new X509Store(StoreName.My, StoreLocation.CurrentUser); //Current user store

                // OpenExistingOnly makes Open throw if the store does not exist; the catch below
                // turns that into a null result.
                certStore.Open(OpenFlags.OpenExistingOnly);

                // validOnly is false, so expired or untrusted certificates still match the
                // thumbprint.
                certCollection = certStore.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);

                // When several certificates share the thumbprint, the first one in the collection
                // is used.
                if (certCollection.Count == 0)
                    return null;
                else
                    return certCollection[0]; //only first valid certificate
            }
            catch
            {
                // Any failure, including access denied on the machine store, is reported as null
                // rather than thrown, so callers must check for null.
                return null;
            }
            finally
            {
                // Runs on every path, including the early returns inside the try, so the store
                // handle is released.
                certStore.Close();
            }

        }

        /// <summary>
        /// Convert string value to DigestAlgorithm enumeration.
        /// </summary>
        /// <param name="hashAlgorithm">DigestAlgorithm enumeration as string.</param>
        /// <returns>DigestAlgorithm enumeration.</returns>
        public static DigestAlgorithm GetHashAlgorithm(string hashAlgorithm)
        {
            // Matching is exact and case-sensitive. "sha256" or an empty value falls through to
            // the final else and yields SHA1, as does any unknown name.
            if (hashAlgorithm == "SHA1")
                return DigestAlgorithm.SHA1;
            if (hashAlgorithm == "SHA256")
                return DigestAlgorithm.SHA256;
            if (hashAlgorithm == "SHA384")
                return DigestAlgorithm.SHA384;
            if (hashAlgorithm == "SHA512")
                return DigestAlgorithm.SHA512;
            else
                return DigestAlgorithm.SHA1;
        }

        /// <summary>
        /// Gets the text that an unregistered copy writes on the documents it signs.
        /// </summary>
        /// <returns>Demo text</returns>
        public static string GetDemoMessageText()
        {
            return "Signed with an unregistered (trial) copy of PDF Signer.";
        }

        /// <summary>
        /// Same as the overload below, but reads the default configuration file named in Txt.
        /// </summary>
        public static PDFSign BuildPDFSignatureObject()
        {
            return BuildPDFSignatureObject(Txt.defaultConfigurationFile);
        }


        /// <summary>
        /// Builds a new PDF Signature.
        /// </summary>
        /// <param name="configurationFile">Configuration file. If not specified, it will use the default configuration file.</param>
        /// <returns>A PDF Signature.</returns>
        public static PDFSign BuildPDFSignatureObject(string configurationFile)
        {
            try
            {
                PDFSign pdfSign = new PDFSign();
                // Set from Txt before any configuration is read, so no setting in the file changes
                // this value.
                pdfSign.DoNotEncryptUnencrypted = Txt.doNotEncryptUnencrypted;

                Settings  settings = new Settings(configurationFile);
                // Must run before any settings property is read below.
                settings.ReadConfiguration();
                if (settings.RequirePDFPassword)
                    pdfSign.DocumentProperties.Password = settings.PDFPassword;

                // Exactly one certificate source is used: the Windows store with a thumbprint, or
                // the PFX path with its password.
                if (settings.UseCertificatesFromMicrosoftStore)
                {
                    pdfSign.DigitalSignatureCertificate = GetCertificateFromStore(settings.CertificateStore, settings.MicrosoftStoreDigitalCertificateThumbprint);
                    pdfSign.DigitalSignatureCertificateChain = PDFSign.GetChain(pdfSign.DigitalSignatureCertificate);
                        
                    // The PIN is applied only for store certificates and only when both the flag
                    // is on and a non-empty PIN is stored.
                    if (settings.UseSmartCardPIN && !string.IsNullOrEmpty(settings.SmartCardPIN))
                        pdfSign.SmartCardPIN = settings.SmartCardPIN;

                }
                else
                {
                    try
                    {
                        pdfSign.DigitalSignatureCertificate = new X509Certificate2(settings.PFXFileDigitalCertificatePath, settings.PFXDigitalCertificatePassword);
                        pdfSign.DigitalSignatureCertificateChain = PDFSign.GetChain(settings.PFXFileDigitalCertificatePath, settings.PFXDigitalCertificatePassword);
                    }
                    catch (Exception ex)
                    {
                        // Load failures on the PFX path are rewrapped with a prefix. Only the
                        // inner message survives, not the original exception type.
                        throw new Exception("PFX digital signature certificate error: " + ex.Message);
                    }
                }

                // Rejects a null certificate, such as the null that GetCertificateFromStore
                // returns when no thumbprint matches or the store cannot be opened.
                if (pdfSign.DigitalSignatureCertificate == null)
                    throw new Exception("Digital signature certificate is not valid.");

                pdfSign.IncludeCRLRevocationInfo = settings.IncludeCRLRevocationInfo;
                pdfSign.SigningReason = settings.SigningReason;
                pdfSign.SigningLocation = settings.SigningLocation;

                if (settings.CertifyDocument)
                {
                    // The setting is compared to the three UI texts in Txt.MainForm. If none
                    // match, CertifySignature is left as PDFSign has it even though certification
                    // was requested.
                    if (settings.CertifyDocumentMethod == Txt.MainForm.noChangesAllowed)
                        pdfSign.CertifySignature = CertifyMethod.NO_CHANGES_ALLOWED;
                    if (settings.CertifyDocumentMethod == Txt.MainForm.permitAnnotationFormFilling)
                        pdfSign.CertifySignature = CertifyMethod.PERMIT_ANNOTATION_FORM_FILLING;
                    if (settings.CertifyDocumentMethod == Txt.MainForm.permitFormFilling)
                        pdfSign.CertifySignature = CertifyMethod.PERMIT_FORM_FILLING;
                }

                pdfSign.HashAlgorithm = GetHashAlgorithm(settings.DigitalSignatureHashAlgorithm);

                // Reset first so a previous build's value cannot leak into a configuration without
                // timestamping.
                ApplyPadesLtv = false;
                if (settings.TimestampDocument)
                {
                    // The Uri constructor throws on an empty or malformed URL, and that exception
                    // propagates out of the build.
                    pdfSign.TimeStamping.ServerURL = new Uri(settings.TimeStampServerURL);

                    if (settings.TimeStampRequiresAuthentication)
                    {
                        pdfSign.TimeStamping.UserName = settings.TimeStampUserName;
                        pdfSign.TimeStamping.Password = settings.TimeStampServerPassword;
                    }

                    if (settings.TimeStampRequiresPolicy)
                    {
                        // Only applied when a policy is required; the policy text is wrapped as an
                        // Oid.
                        pdfSign.TimeStamping.PolicyOID = new Oid(settings.TimeStampPolicy);
                    }

                    pdfSign.TimeStamping.UseNonce = settings.TimeStampUseNonce;
                    // The timestamp digest is chosen independently of the signature digest and has
                    // the same SHA1 fallback for unrecognised names.
                    pdfSign.TimeStamping.HashAlgorithm = GetHashAlgorithm(settings.TimeStampHashAlgorithm);
                    // LTV follows the setting only inside this branch, so enabling it without
                    // timestamping leaves the flag false.
                    ApplyPadesLtv = settings.ApplyPadesLtv;
                }

                if (settings.EncryptDocument)
                {
                    // Each allowed permission below is OR-ed onto whatever restrictions the
                    // Encryption object already holds. For example, enabling printing and copying
                    // adds both AllowPrinting and AllowCopy.
                    pdfSign.Encryption.EncryptionMethod = PDFEncryptionMethod.ENCRYPTION_PDF;

                    if (settings.EncryptionAllowFillingOfFormFields)
                    {
                        pdfSign.Encryption.DocumentRestrictions = pdfSign.Encryption.DocumentRestrictions | PDFDocumentRestrictions.AllowFillInForms;
                    }

                    if (settings.EncryptionAllowDocumentAssembly)
                    {
                        pdfSign.Encryption.DocumentRestrictions = pdfSign.Encryption.DocumentRestrictions | PDFDocumentRestrictions.AllowAssembly;
                    }

                    if (settings.EncryptionAllowContentCopying)
                    {
                        pdfSign.Encryption.DocumentRestrictions = pdfSign.Encryption.DocumentRestrictions | PDFDocumentRestrictions.AllowCopy;
                    }

                    if (settings.EncryptionAllowContentCopyingForAccessibility)
                    {
                        pdfSign.Encryption.DocumentRestrictions = pdfSign.Encryption.DocumentRestrictions | PDFDocumentRestrictions.AllowAccessibility;
                    }

                    if (settings.EncryptionAllowPrinting)
                    {
                        pdfSign.Encryption.DocumentRestrictions = pdfSign.Encryption.DocumentRestrictions | PDFDocumentRestrictions.AllowPrinting;
                    }

                    // Empty passwords are skipped, leaving the corresponding Encryption property
                    // unchanged.
                    if(!string.IsNullOrEmpty(settings.EncryptionOwnerPassword))
                    {
                        pdfSign.Encryption.OwnerPassword = settings.EncryptionOwnerPassword;
                    }

                    if(!string.IsNullOrEmpty(settings.EncryptionUserPassword))
                    {
                        pdfSign.Encryption.UserPassword = settings.EncryptionUserPassword;
                    }

                    // The stored integer level is cast straight to the enum, so its numeric value
                    // must line up with PDFEncryptionAlgorithm's members.
                    pdfSign.Encryption.EncryptionAlgorithm = (PDFEncryptionAlgorithm)settings.EncryptionLevel;

                }


                // With no visible box, every appearance setting below is skipped.
                if (!settings.VisibleSignatureBox)
                    pdfSign.VisibleSignature = false;
                else
                {
                    // There is no default case, so any other text leaves both SignaturePage and
                    // SignatureToAllPages untouched. "Last Page" uses Int32.MaxValue as the page
                    // number.
                    switch(settings.SignaturePage)
                    {
                        case "First Page":
                            pdfSign.SignaturePage = 1;
                            break;
                        case "Last Page":
                            pdfSign.SignaturePage = Int32.MaxValue;
                            break;
                        case "All Pages":
                            pdfSign.SignatureToAllPages = true;
                            break;
                    }
                    
                    pdfSign.OldStyleAdobeSignature = settings.AdobeSignatureStatus;

                    // Each coordinate string goes through Int32.Parse, which throws on empty or
                    // non-numeric text and aborts the build. The values map to x, y, width and
                    // height.
                    if (settings.CustomPosition)
                        pdfSign.SignaturePosition = new Rectangle(Int32.Parse(settings.XCoord), Int32.Parse(settings.YCoord), Int32.Parse(settings.Width), Int32.Parse(settings.Height));
                    else
                    {
                        // An unrecognised or empty position falls back to top right, the same as
                        // "Top Right".
                        switch (settings.SignaturePosition)
                        {
                            case "Top Right":
                                pdfSign.SignatureBasicPosition = BasicSignatureLocation.TOPRIGHT;
                                break;
                            case "Top Middle":
                                pdfSign.SignatureBasicPosition = BasicSignatureLocation.TOPMIDDLE;
                                break;
                            case "Top Left":
                                pdfSign.SignatureBasicPosition = BasicSignatureLocation.TOPLEFT;
                                break;
                            case "Bottom Right":
                                pdfSign.SignatureBasicPosition = BasicSignatureLocation.BOTTOMRIGHT;
                                break;
                            case "Bottom Middle":
                                pdfSign.SignatureBasicPosition = BasicSignatureLocation.BOTTOMMIDDLE;
                                break;
                            case "Bottom Left":
                                pdfSign.SignatureBasicPosition = BasicSignatureLocation.BOTTOMLEFT;
                                break;
                            default:
                                pdfSign.SignatureBasicPosition = BasicSignatureLocation.TOPRIGHT;
                                break;
                        }
                        // The large box is applied only for the preset positions, not for a custom
                        // rectangle.
                        if (settings.LargeSignatureBox)
                            pdfSign.SignatureLargeBox = true;

                    }

                    if(settings.UseSignatureImage)
                    {
                        // The image bytes are read here, so the file must exist when the object is
                        // built; a missing file throws.
                        if (File.Exists(settings.SignatureImage))
                            pdfSign.SignatureImage = File.ReadAllBytes(settings.SignatureImage);
                        else
                            throw new Exception("Signature image file not exists.");

                        // Position values other than 0, 1 or 2 leave SignatureImagePosition as it
                        // was.
                        if (settings.SignatureImagePosition == 0) pdfSign.SignatureImagePosition = SignatureImageType.BACKGROUND;
                        if (settings.SignatureImagePosition == 1) pdfSign.SignatureImagePosition = SignatureImageType.LEFT;
                        if (settings.SignatureImagePosition == 2) pdfSign.SignatureImagePosition = SignatureImageType.RIGHT;
                    }

                    // The size is cast to int, so any fractional part is dropped.
                    if (settings.UseSignatureFontSize) pdfSign.FontSize = (int)settings.SignatureFontSize;

                    if (settings.TextDirectionRightToLeft) pdfSign.TextDirection = TextDirection.RIGHT_TO_LEFT;

                    // Either a named standard font or a font file is used. SaveAsPDFA is set only
                    // on the custom-font path.
                    if (!settings.UseCustomFont)
                        pdfSign.DefaultFontName = settings.StandardFont;
                    else
                    {
                        if (File.Exists(settings.CustomFont))
                            pdfSign.FontFile = settings.CustomFont;
                        else
                            throw new Exception("Custom font file not exists.");

                        pdfSign.SaveAsPDFA = settings.SaveAsPDFA;

                    }

                    string myText = string.Empty;

                    // Lines are joined in a fixed order: name, subject, reason, location and date.
                    // Each line after the name is prefixed with a newline even when the name is
                    // off, so turning off AddName makes the text start with a blank line.
                    if (settings.AddLabels)
                    {
                        if (settings.AddName) myText = settings.LabelSignedBy + pdfSign.DigitalSignatureCertificate.GetNameInfo(X509NameType.SimpleName,false);
                        // The subject line reuses the "signed by" label rather than a label of its
                        // own.
                        if (settings.AddEntireSubject) myText = myText + Environment.NewLine + settings.LabelSignedBy + pdfSign.DigitalSignatureCertificate.Subject;
                        if (settings.AddReason) myText = myText + Environment.NewLine + settings.LabelReason + settings.SigningReason;
                        if (settings.AddLocation) myText = myText + Environment.NewLine + settings.LabelLocation + settings.SigningLocation;
                        // The date is local time at the moment this object is built, not when the
                        // document is later signed, and it is formatted with the configured
                        // pattern.
                        if (settings.AddSigningDate) myText = myText + Environment.NewLine + settings.LabelSigningDate + DateTime.Now.ToString(settings.SigningDateFormat);
                    }
                    else
                    {
                        if (settings.AddName) myText = pdfSign.DigitalSignatureCertificate.GetNameInfo(X509NameType.SimpleName, false);
                        if (settings.AddEntireSubject) myText = myText + Environment.NewLine + pdfSign.DigitalSignatureCertificate.Subject;
                        if (settings.AddReason) myText = myText + Environment.NewLine + settings.SigningReason;
                        if (settings.AddLocation) myText = myText + Environment.NewLine + settings.SigningLocation;
                        if (settings.AddSigningDate) myText = myText + Environment.NewLine + DateTime.Now.ToString(settings.SigningDateFormat);
                    }

                    // Custom text is appended in both the labelled and unlabelled modes, always
                    // after a newline.
                    if (settings.AddCustomText) myText = myText + Environment.NewLine + settings.SignatureCustomText;

                    pdfSign.SignatureText = myText;

                }

                return pdfSign;
            }
            catch
            {
                throw;
            }

        }

        #endregion
    }
}
