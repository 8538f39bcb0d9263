/*
 * Runs the built program as a child process under mono and checks what it prints and what files it
 * leaves behind. Run builds the command line, captures standard output and waits for the process
 * to exit. Each test makes its own folder through TestFiles and inspects the printed text.
 * AssertSigned then reopens the results with iTextSharp to check for one verifying signature. The
 * cases are argument errors, one file, a folder of two files, and a source that is not a PDF.
 */
using System.Diagnostics;
using System.IO;
using iTextSharp.text.pdf;
using Xunit;

namespace PdfSigner.Tests
{
    /// <summary>The command line, run as a user runs it: mono "PDF Signer.exe" source destination [configuration].</summary>
    public class CommandLineTests
    {
        static string Run(params string[] args)
        {
            // The program path is derived from the test's base directory by swapping the project
            // segment, so both projects must build to parallel layouts:
            // ".../tests/PdfSigner.Tests/bin/Debug/" becomes ".../src/PdfSigner/bin/Debug/".
            string exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "PdfSigner.Tests"), Path.Combine("src", "PdfSigner")), "PDF Signer.exe");
            // The program path and each argument are wrapped in double quotes, so a path with
            // spaces stays a single argument; the program name itself contains a space.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", System.Array.ConvertAll(args, a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            // Only standard output is captured, so every assertion on the result sees standard
            // output alone.
            start.RedirectStandardOutput = true;
            // This is set on the child's copy of the environment only; MONO_IOMAP asks Mono to map
            // Windows-style separators and letter case in paths.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // With no DISPLAY the child cannot connect to an X display.
            start.EnvironmentVariables.Remove("DISPLAY");
            using (Process process = Process.Start(start))
            {
                // Reading to the end before WaitForExit keeps the child from blocking on a full
                // output pipe while the test waits for it.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        static void AssertSigned(string path)
        {
            // Verify checks that the signed bytes match the PKCS#7 digest and signature; it does
            // not check the certificate chain.
            PdfReader reader = new PdfReader(path);
            AcroFields fields = reader.AcroFields;
            Assert.Single(fields.GetSignatureNames());
            Assert.True(fields.VerifySignature((string)fields.GetSignatureNames()[0]).Verify());
        }

        [Fact]
        public void WrongArgumentsAreReported()
        {
            string folder = TestFiles.NewFolder();
            string pdf = TestFiles.MakePdf(Path.Combine(folder, "a.pdf"));
            // A single argument is too few, so the usage text is printed.
            Assert.Contains("Command line options:", Run("one"));
            Assert.Contains("Input file or folder not exists.", Run(Path.Combine(folder, "missing.pdf"), "out.pdf"));
            // The source is an existing folder, but the destination folder does not exist.
            Assert.Contains("Output folder not exists.", Run(folder, Path.Combine(folder, "missing")));
            // Source and destination are valid here, so only the missing configuration file can
            // trigger the message.
            Assert.Contains("Specified configuration file not exists.", Run(pdf, Path.Combine(folder, "out.pdf"), Path.Combine(folder, "missing.xml")));
        }

        [Fact]
        public void SignsAFile()
        {
            string folder = TestFiles.NewFolder();
            string pdf = TestFiles.MakePdf(Path.Combine(folder, "a.pdf"));
            string output = Run(pdf, Path.Combine(folder, "signed.pdf"), TestFiles.MakeConfig(folder));
            Assert.Contains("The file was digitally signed succesfully.", output);
            AssertSigned(Path.Combine(folder, "signed.pdf"));
        }

        [Fact]
        public void SignsAFolder()
        {
            string folder = TestFiles.NewFolder();
            string source = Directory.CreateDirectory(Path.Combine(folder, "in")).FullName;
            string destination = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
            TestFiles.MakePdf(Path.Combine(source, "a.pdf"));
            TestFiles.MakePdf(Path.Combine(source, "b.pdf"), 2);
            // Signed files keep their source names inside the destination folder, as the two
            // checks below expect.
            string output = Run(source, destination, TestFiles.MakeConfig(folder));
            Assert.Contains("The files available on the source folder was digitally signed succesfully.", output);
            AssertSigned(Path.Combine(destination, "a.pdf"));
            AssertSigned(Path.Combine(destination, "b.pdf"));
        }

        [Fact]
        public void ABrokenSourceIsReported()
        {
            string folder = TestFiles.NewFolder();
            File.WriteAllText(Path.Combine(folder, "a.pdf"), "not a PDF");
            string output = Run(Path.Combine(folder, "a.pdf"), Path.Combine(folder, "signed.pdf"), TestFiles.MakeConfig(folder));
            Assert.Contains("An error has occured : ", output);
            // A failed signing must leave no destination file behind.
            Assert.False(File.Exists(Path.Combine(folder, "signed.pdf")));
        }
    }
}
