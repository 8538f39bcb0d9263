/*
 * Round-trips Settings through its XML file: values set and saved by one instance are read back by
 * a second one. Reading a missing file, or a file with a single element, leaves the other
 * properties at their defaults.
 */
using System.IO;
using PDFSigner;
using Xunit;

namespace PdfSigner.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedValuesReadBack()
        {
            // The random subfolder in this path is not created by the test.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "config.xml");
            Settings settings = new Settings(path);
            settings.SigningReason = "Reviewed";
            settings.EncryptionLevel = 2;
            // A fractional decimal checks that non-integer values survive the round trip.
            settings.SignatureFontSize = 12.5m;
            settings.VisibleSignatureBox = false;
            settings.SaveConfiguration();

            Settings read = new Settings(path);
            read.ReadConfiguration();
            Assert.Equal("Reviewed", read.SigningReason);
            Assert.Equal(2, read.EncryptionLevel);
            Assert.Equal(12.5m, read.SignatureFontSize);
            Assert.False(read.VisibleSignatureBox);
        }

        [Fact]
        public void MissingFileOrElementKeepsDefaults()
        {
            string folder = TestFiles.NewFolder();
            Settings settings = new Settings(Path.Combine(folder, "missing.xml"));
            settings.ReadConfiguration();
            // The expected value comes from a fresh instance, not a literal; the path "x" is never
            // read.
            Assert.Equal(new Settings("x").SigningReason, settings.SigningReason);
            Assert.Equal(string.Empty, settings.PDFPassword);
            Assert.Equal("Current User", settings.CertificateStore);

            string partial = Path.Combine(folder, "partial.xml");
            // Only SigningLocation is present, so every other property must fall back to its
            // default.
            File.WriteAllText(partial, "<Configuration><SigningLocation>Paris</SigningLocation></Configuration>");
            settings = new Settings(partial);
            settings.ReadConfiguration();
            Assert.Equal("Paris", settings.SigningLocation);
            Assert.True(settings.VisibleSignatureBox);
        }
    }
}
