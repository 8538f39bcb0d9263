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
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "config.xml");
            Settings settings = new Settings(path);
            settings.SigningReason = "Reviewed";
            settings.EncryptionLevel = 2;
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
    }
}
