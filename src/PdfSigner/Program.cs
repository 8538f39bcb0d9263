/*
 * Signs PDF documents, either through a Windows Forms window when started with no arguments or as
 * a console command when given arguments. In command mode it attaches to or opens a console, then
 * checks the source, the destination and the optional configuration path, and then checks
 * registration. It builds one signing object from the configuration and applies it to a single
 * PDF, or to each PDF directly inside a source folder. When Helper.ApplyPadesLtv is set, the
 * signed bytes are loaded back and LTV data is added before writing. Any failure prints a message
 * and ends the run.
 */
namespace PDFSigner
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
    using PDFSignDll;
	using System.IO;

	internal static class Program
	{
        [DllImport("Kernel32.dll", SetLastError = false)]
        private static extern bool AllocConsole();
        [DllImport("Kernel32.dll", SetLastError = false)]
        private static extern bool AttachConsole(int pid);
        /// <summary>
        /// Writes a blank line and sends an Enter keystroke to the active window; exceptions from
        /// either are ignored, so finishing console output can never throw.
        /// </summary>
        private static void ConsoleNewLine()
        {
            try
            {
                System.Console.WriteLine(Environment.NewLine);
                SendKeys.SendWait("{ENTER}");
            }
            catch { }
        }
        /// <summary>
        /// Passes if the default flag is set, if the registration for this product name and version
        /// reports registered, or if its expiration date is still in the future, so an unregistered
        /// copy keeps working until that date.
        /// </summary>
        private static bool IsRegistered()
        {
            if (Registration._IS_DEFAULT_REGISTERED_) return true;
            Registration reg = new Registration(Application.ProductName, Application.ProductVersion);
            if (reg.IsRegistered) return true;
            if (reg.GetExpirationDate() > DateTime.Now) return true;
            return false;
        }
		[STAThread]
		private static void Main(string[] args)
		{

            if (args.Length > 0)
            {
                try
                {
                    // AttachConsole(-1) attaches to the parent process's console; when there is
                    // none, a new console is allocated so the messages below are visible.
                    if (!AttachConsole(-1)) AllocConsole();
                    Console.WriteLine(Environment.NewLine);
                    // Accepts two or three arguments: source, destination and an optional
                    // configuration file.
                    if ((args.Length != 2)&&(args.Length!=3))
                    {
                        Console.WriteLine("Command line options: PDF Signer.exe <source file | folder> <destination file | folder> [<XML configuration file>]");
                        ConsoleNewLine();
                        return;
                    }

                    if (((!File.Exists(args[0])) && (!Directory.Exists(args[0]))))
                    {
                        Console.WriteLine("Input file or folder not exists.");
                        ConsoleNewLine();
                        return;
                    }
                    // For a single-file source only the destination's path syntax is checked:
                    // GetFullPath throws on an invalid path, but the file need not exist, since
                    // WriteAllBytes creates or overwrites it.
                    if (File.Exists(args[0]))
                    {
                        try
                        {
                            Path.GetFullPath(args[1]);
                        }
                        catch(Exception ex)
                        {
                            Console.WriteLine("Output file path is invalid: "+ex.Message);
                            ConsoleNewLine();
                            return;
                        }
                    }

                    // A folder source requires an existing destination folder, and output files
                    // are written under it by name.
                    if ((Directory.Exists(args[0])) && (!Directory.Exists(args[1])))
                    {
                        Console.WriteLine("Output folder not exists.");
                        ConsoleNewLine();
                        return;
                    }
                    if ((args.Length == 3) && (!File.Exists(args[2])))
                    {
                        Console.WriteLine("Specified configuration file not exists.");
                        ConsoleNewLine();
                        return;
                    }
                    if (!IsRegistered())
                    {
                        Console.WriteLine("PDF Signer is not registered.");
                        ConsoleNewLine();
                        return;
                    }
                    // Without a third argument the default configuration path from Txt is used.
                    string configXml=Txt.defaultConfigurationFile;
                    if((args.Length==3)&&(File.Exists(args[2])))
                    {
                        configXml = args[2];
                    }

                    // One signing object serves every document, and each document is loaded into
                    // it before signing.
                    PDFSign pdfsignature = Helper.BuildPDFSignatureObject(configXml);
                    if (File.Exists(args[0]))
                    {
                        try
                        {
                            pdfsignature.LoadPDFDocument(args[0]);
                            if (!Helper.ApplyPadesLtv) File.WriteAllBytes(args[1], pdfsignature.ApplyDigitalSignature());
                            else
                            {
                                // For LTV, the signed bytes are loaded back so that AddPAdESLTV
                                // works on the signed document rather than the unsigned source.
                                pdfsignature.LoadPDFDocument(pdfsignature.ApplyDigitalSignature());
                                File.WriteAllBytes(args[1], pdfsignature.AddPAdESLTV());
                            }
                        }
                        catch(Exception ex)
                        {
                            Console.WriteLine("An error has occured : " + ex.Message);
                            ConsoleNewLine();
                            return;
                        }
                        Console.WriteLine("The file was digitally signed succesfully.");
                    }

                    if (Directory.Exists(args[0]))
                    {
                        DirectoryInfo dir = new DirectoryInfo(args[0]);
                        // Only files matching *.pdf at the top level of the source folder are
                        // signed, and each output keeps its source file name in the destination
                        // folder.
                        FileInfo[] sourceFiles = dir.GetFiles("*.pdf");
                        foreach (FileInfo s in sourceFiles)
                        {
                            try
                            {
                                pdfsignature.LoadPDFDocument(args[0]+"\\"+s.Name);
                                if (!Helper.ApplyPadesLtv) File.WriteAllBytes(args[1] + "\\" + s.Name, pdfsignature.ApplyDigitalSignature());
                                else
                                {
                                    pdfsignature.LoadPDFDocument(pdfsignature.ApplyDigitalSignature());
                                    File.WriteAllBytes(args[1] + "\\" + s.Name, pdfsignature.AddPAdESLTV());
                                }
                            }
                            catch(Exception ex)
                            {
                                // The first failure stops the batch, so files already written stay
                                // signed and the remaining files are not processed.
                                Console.WriteLine("An error has occured : " + ex.Message+ " File name: "+s.Name);
                                ConsoleNewLine();
                                return;
                            }
                           
                        }
                        Console.WriteLine("The files available on the source folder was digitally signed succesfully.");
                    }

                    ConsoleNewLine();
                }
                catch(Exception ex)
                {
                    Console.WriteLine("An error has occured : "+ex.Message);
                    ConsoleNewLine();
                } 
                
                
            }
            else
            {
                // With no arguments the program runs as a normal windowed application.
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false); 
                System.Windows.Forms.Application.Run(new FrmMain());
            }
           
		}
	}
}
