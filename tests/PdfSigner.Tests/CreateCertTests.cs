/*
 * Drives the certificate-creation form without showing it. Reflection fills the form's private
 * text boxes and combo boxes and puts a test-owned X509CertificateGenerator into its cert field.
 * It then calls the private GetCertificateTemplate, so the form's settings land in that generator.
 * The test generates a PKCS#12 blob from the same generator object and checks the subject, key
 * size, signature algorithm, validity, extensions, and that the private key matches the public
 * key.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using PDFSignDll;
using PDFSigner;
using Xunit;

namespace PdfSigner.Tests
{
    public class CreateCertTests
    {
        /// <summary>
        /// These flags select the form's private instance fields and methods, which hold its
        /// controls and the template logic.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        static object Field(FrmCreateCert form, string name)
        {
            return typeof(FrmCreateCert).GetField(name, Private).GetValue(form);
        }

        [Fact]
        public void TemplateMakesPfxWithKeyAndExtensions()
        {
            using (FrmCreateCert form = new FrmCreateCert())
            {
                X509CertificateGenerator generator = new X509CertificateGenerator { DoNotCreateCert = "doNotCreateCert" };
                // The generator is injected before the template call so that the test keeps a
                // reference to the object the form fills.
                typeof(FrmCreateCert).GetField("cert", Private).SetValue(form, generator);
                ((TextBox)Field(form, "textBoxCN")).Text = "Test Signer";
                ((TextBox)Field(form, "textBoxO")).Text = "Test Org";
                ((TextBox)Field(form, "textBoxOU")).Text = "Unit";
                ((TextBox)Field(form, "textBoxT")).Text = "Tester";
                ((TextBox)Field(form, "textBoxE")).Text = "signer@example.org";
                ((TextBox)Field(form, "textBoxC")).Text = "RO";
                ((ComboBox)Field(form, "comboBoxValidity")).SelectedIndex = 1;
                ((ComboBox)Field(form, "comboBoxRSAKey")).SelectedIndex = 1;
                ((ComboBox)Field(form, "comboBoxHashAlgorithm")).SelectedIndex = 1;
                // The template is built from the controls' current values, so every control must
                // be set before this call.
                typeof(FrmCreateCert).GetMethod("GetCertificateTemplate", Private).Invoke(form, null);

                // The same call GeneratePFX makes; the PFX must open with its password and key.
                X509Certificate2 cert = new X509Certificate2(generator.GenerateCertificate("secret", false), "secret");

                // Added C first, CN last; the string lists the last added first.
                Assert.Equal("CN=Test Signer, O=Test Org, OU=Unit, T=Tester, E=signer@example.org, C=RO", cert.Subject);
                // Issuer equal to subject means the certificate is self-signed.
                Assert.Equal(cert.Subject, cert.Issuer);
                // Index 1 of the RSA key combo gives a 2048-bit key.
                Assert.Equal(2048, cert.PublicKey.Key.KeySize);
                // Index 1 of the hash combo gives this signature algorithm identifier.
                Assert.Equal("1.2.840.113549.1.1.11", cert.SignatureAlgorithm.Value);
                // NotBefore is set about one day before now, and the check allows one minute
                // either way.
                Assert.InRange((DateTime.Now.AddDays(-1) - cert.NotBefore).TotalMinutes, -1, 1);
                // Index 1 of the validity combo gives exactly two years from NotBefore.
                Assert.Equal(cert.NotBefore.AddYears(2), cert.NotAfter);

                X509KeyUsageExtension ku = cert.Extensions.OfType<X509KeyUsageExtension>().Single();
                Assert.True(ku.Critical);
                Assert.Equal(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.NonRepudiation | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DataEncipherment, ku.KeyUsages);
                X509EnhancedKeyUsageExtension eku = cert.Extensions.OfType<X509EnhancedKeyUsageExtension>().Single();
                Assert.True(eku.Critical);
                // The order of the enhanced key usages is checked as well as their values.
                Assert.Equal(new[] { "1.3.6.1.5.5.7.3.4", "1.3.6.1.5.5.7.3.2", "1.2.840.113583.1.1.5" }, eku.EnhancedKeyUsages.Cast<Oid>().Select(o => o.Value));

                Assert.True(cert.HasPrivateKey);
                byte[] data = { 1, 2, 3 };
                // Signing with the private key and verifying with the public key proves that the
                // PFX holds the matching key pair.
                byte[] signature = cert.GetRSAPrivateKey().SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                Assert.True(cert.GetRSAPublicKey().VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            }
        }
    }
}
