using Microsoft.Win32;
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace PDFSigner
{
    class Registration
    {
      
        /// <summary>
        /// Length of the trial period in days, counted from the first time an expiration date is
        /// created.
        /// </summary>
        private const int _DAYS_UNITL_EXPIRATION_ = 31;
        private const string _APP_CODE_NAME_ = "PDFSigner8";
        /// <summary>
        /// Registry value names under HKCU\Software\&lt;product&gt;\&lt;version&gt;; the stored
        /// values are encrypted with Encrypt.
        /// </summary>
        private const string _REGISTRATION_TIME_KEY_ = "configApp";
        private const string _REGISTRATION_LICENSE_KEY_ = "configSl";
        private const string _REGISTRATION_LICENSE_USER_ = "configSu";
        
        public static bool _IS_DEFAULT_REGISTERED_ = false;

        private string _productName = string.Empty;
        private string _productVersion = string.Empty;

        public Registration(string productName, string productVersion)
        {
            _productName = productName;
            _productVersion = productVersion;
            this.RegisteredTo = string.Empty;

        }

        /// <summary>
        /// Verifica si el código de licencia a sido provisto es correcto.
        /// </summary>
        /// <param name="licenseCode">Código de licencia</param>
        /// <returns></returns>
        public bool IsValidLicenseCode(string licenseCode)
        {
            string code;
            try
            {
                // The length check runs before trimming, so surrounding spaces count toward the
                // required 20 characters.
                if (!string.IsNullOrEmpty(licenseCode) && licenseCode.Length == 20)
                {
                    // Checks 2501 candidates (0 through 2500). Each is built from the counter
                    // followed by the lowercased code name, and the code is accepted when it
                    // equals the first 20 of the 40 hex digits, ignoring case.
                    for (int i = 0; i <= 2500; i++)
                    {
                        code = getLicenseCode(i + _APP_CODE_NAME_.ToLower());

                        if (licenseCode.Trim().ToLower() == (code.Substring(0, 20)).ToLower())
                            return true;

                    }
                }

                return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Crea la fecha en que expirará la versión de evaluación del sistema y la almacena en el Registro de Windows.
        /// </summary>
        /// <returns></returns>
        private DateTime createExpirationDate()
        {
            try
            {
              
                // Each level is created if missing, then reopened writable, because CreateSubKey's
                // result is not used.
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software", true);
                key.CreateSubKey(_productName);
                key = key.OpenSubKey(_productName, true);
                key.CreateSubKey(_productVersion);
                key = key.OpenSubKey(_productVersion, true);
                // The date is stored as encrypted tick counts; GetExpirationDate reads them back
                // with long.Parse.
                key.SetValue(_REGISTRATION_TIME_KEY_, Encrypt(DateTime.Now.AddDays(_DAYS_UNITL_EXPIRATION_).Ticks.ToString()));
            }
            catch
            {
                //No crear la clave de registro no es fatal asi que se ignora el error.
            }

            // Computed again instead of reusing the stored value, so it can be a few ticks later;
            // if the registry write failed, each call returns a new date 31 days out.
            return DateTime.Now.AddDays(_DAYS_UNITL_EXPIRATION_);
        }

        /// <summary>
        /// Retorna la fecha en que expira la versión de evaluación del sistema.
        /// Si la fecha de expiración no ha sido guardada, la crea.
        /// </summary>
        /// <returns></returns>
        public DateTime GetExpirationDate()
        {
            DateTime dateReturned = DateTime.Now.AddDays(_DAYS_UNITL_EXPIRATION_);
            try
            {
                // A missing key gives null here, and the next line then throws into the catch.
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\" + _productName + "\\" + _productVersion + "\\");
                dateReturned = new DateTime(long.Parse(Decrypt(regKey.GetValue(_REGISTRATION_TIME_KEY_).ToString())));
            }
            catch
            {
                // Any failure, such as a missing key, a missing value, a failed decryption or a
                // bad number, creates and stores a new date. That overwrites any unreadable value.
                dateReturned = createExpirationDate();
            }

            return dateReturned;
        }

        /// <summary>
        /// Almacena el nombre de la persona a la que se debe de cobrar la licencia.
        /// </summary>
        public string RegisteredTo
        {
            get;
            private set;
        }

        /// <summary>
        /// Retorna true si el sistema está registrado correctamente.
        /// </summary>
        public bool IsRegistered
        {
            get
            {
                
                try
                {
                    using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\" + _productName + "\\" + _productVersion + "\\"))
                    {

                        // The license must be present, decryptable and valid; any exception along
                        // the way gives false.
                        if (regKey != null && !string.IsNullOrEmpty((string)regKey.GetValue(_REGISTRATION_LICENSE_KEY_)) && this.IsValidLicenseCode(Decrypt((string)regKey.GetValue(_REGISTRATION_LICENSE_KEY_))))
                        {
                            try
                            {
                                // Reading this property also sets RegisteredTo. A user name that
                                // is missing or unreadable leaves it empty, but registration still
                                // counts.
                                this.RegisteredTo = Decrypt((string)regKey.GetValue(_REGISTRATION_LICENSE_USER_));
                            }
                            catch
                            {
                                this.RegisteredTo = string.Empty;
                            }
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                catch 
                { 
                    return false; 
                }
                

            }
            
        }

        /// <summary>
        /// Almacena la clave serial del sistema y el nombre del usuario registrado.
        /// </summary>
        /// <param name="serialNumber">Serial Number</param>
        /// <param name="user">User</param>
        /// <returns></returns>
        public bool RegisterLibrary(string serialNumber, string user)
        {
            try
            {
                // An invalid code returns before anything is written to the registry.
                if (!this.IsValidLicenseCode(serialNumber))
                    return false;

                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software", true);
                key.CreateSubKey(_productName);
                key = key.OpenSubKey(_productName, true);
                key.CreateSubKey(_productVersion);
                key = key.OpenSubKey(_productVersion, true);
                key.SetValue(_REGISTRATION_LICENSE_KEY_, Encrypt(serialNumber));
                key.SetValue(_REGISTRATION_LICENSE_USER_, Encrypt(user));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Crea el número de serie usando la cadena de texto pasada en el parametro 'source'
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private string getLicenseCode(string source)
        {
            // Encoding.Default is the system ANSI code page, so the hash depends on it for
            // characters outside ASCII.
            byte[] data = System.Text.Encoding.Default.GetBytes(source);
            // SHA-1 gives 20 bytes, which become 40 uppercase hex digits once the dashes are
            // removed.
            return BitConverter.ToString(new SHA1CryptoServiceProvider().ComputeHash(data)).Replace("-", string.Empty);
        }

        /// <summary>
        /// Decrypts a string using a pre-shared key and a initialization vector for security.
        /// </summary>
        /// <param name="cipherText">String to decrypt.</param>
        /// <returns>Decrypted string. (Clear text).</returns>
        private string Decrypt(string cipherText)
        {
            try
            {
                PasswordDeriveBytes pdb =
                 new PasswordDeriveBytes(Txt.encryptionPassword,
               new byte[] { 0x00, 0x00 });

                byte[] newCipher = Convert.FromBase64String(cipherText);

                MemoryStream ms = new MemoryStream();
                Rijndael alg = Rijndael.Create();

                // The key (32 bytes) and then the IV (16 bytes) are drawn in sequence from one
                // PasswordDeriveBytes instance. Encrypt must draw them in the same order and
                // sizes, or decryption fails.
                alg.Key = pdb.GetBytes(32);
                alg.IV = pdb.GetBytes(16);

                CryptoStream cs = new CryptoStream(ms,
                    alg.CreateDecryptor(), CryptoStreamMode.Write);

                cs.Write(newCipher, 0, newCipher.Length);

                // Closing flushes the final padded block into the memory stream; reading ms before
                // this would lose it.
                cs.Close();

                // UTF-16 must match the encoding that Encrypt uses.
                return Encoding.Unicode.GetString(ms.ToArray());
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Encrypt a string using a pre-shared key and a initialization vector for security.
        /// </summary>
        /// <param name="clearText">String to be encrypted.</param>
        /// <returns>Encrypted string in Base 64 format.</returns>
        private string Encrypt(string clearText)
        {
            try
            {
                // Empty input is stored as an empty string rather than as ciphertext.
                if (clearText == string.Empty)
                    return string.Empty;


                PasswordDeriveBytes pdb =
                 new PasswordDeriveBytes(Txt.encryptionPassword,
                new byte[] { 0x00, 0x00 });


                // UTF-16 bytes, so each character of a short text takes two bytes before padding.
                byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
                MemoryStream ms = new MemoryStream();
                Rijndael alg = Rijndael.Create();
                alg.Key = pdb.GetBytes(32);
                alg.IV = pdb.GetBytes(16);

                CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(),
                    CryptoStreamMode.Write);
                cs.Write(clearBytes, 0, clearBytes.Length);
                cs.Close();

                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                throw;
            }

        }

    }

}
