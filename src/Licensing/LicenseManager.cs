/*
 * Checks a TripleDES-encrypted license file in the common application data folder against a code
 * built from a volume serial number, and either starts the main form or shows a purchase or status
 * dialog. ValidateLicense reads, decrypts and splits the file, derives the machine code, then
 * repeatedly decrypts the stored key and compares the two. On a failed decrypt, or a mismatch with
 * no main form yet, it hands off to ShowLicenseStatus, which reads the same file again and decides
 * between an expiry dialog and a remaining-days dialog. SaveLicenseFile writes a new file with the
 * same key and IV that both readers use to decrypt it. Most failures are rethrown as new
 * exceptions whose text comes from StringLookup.
 */
namespace Licensing
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using VideoThumbnailCreator;

    /// <summary>
    /// All members are static, so license state is shared process-wide through the public fields
    /// and frmMain.Instance.
    /// </summary>
    internal class LicenseManager
    {
        public static string ContactEmail = "";
        public static string LicenseOwner = "";
        public static bool IsLicensed = false;
        /// <summary>
        /// Set by ValidateLicense from the trimmed eighth field; it keeps its previous value when
        /// that field is absent.
        /// </summary>
        public static string ExpiryDateText = "";
        /// <summary>
        /// Win32 volume query; of its outputs, only the serial number is used.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        private static extern long GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, uint volumeNameSize, ref uint volumeSerialNumber, ref uint maximumComponentLength, ref uint fileSystemFlags, StringBuilder fileSystemNameBuffer, uint fileSystemNameSize);

        /// <summary>
        /// Key and IV are the ASCII bytes of translated lookup strings, so their lengths must be
        /// valid for TripleDES (8-byte IV, 16- or 24-byte key) or the setters throw. Zero padding
        /// means decrypted text can end in NUL characters, which is why the key loop trims '\0'.
        /// </summary>
        private static byte[] RunTripleDes(byte[] input, int keyId, int ivId, bool encrypt)
        {
            byte[] key = Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.GetString(keyId)));
            byte[] iv = Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.GetString(ivId)));
            TripleDES des = TripleDES.Create();
            des.IV = iv;
            des.Key = key;
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.Zeros;
            ICryptoTransform transform = encrypt ? des.CreateEncryptor() : des.CreateDecryptor();
            return transform.TransformFinalBlock(input, 0, input.Length);
        }

        /// <summary>
        /// The order is fixed: ensure the file exists, read it, get the serial, decrypt, build the
        /// machine code, unwrap the stored key, then compare.
        /// </summary>
        public static void ValidateLicense()
        {
            try
            {
                string commonData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // The looked-up text, minus its first character, is appended to the folder path.
                string licensePath = commonData + LocalizedText.Translate(StringLookup.GetString(3361)).Substring(1);
                string existing = null;
                // Any read failure leaves existing null, so a missing or unreadable file is
                // treated alike and triggers the copy.
                try
                {
                    existing = File.ReadAllText(licensePath);
                }
                catch (Exception)
                {
                }
                if (existing == null)
                {
                    // File.Copy without overwrite throws if the target already exists; that
                    // exception reaches the outer catch.
                    File.Copy(Application.StartupPath + StringLookup.GetString(3392), licensePath);
                }

                string licenseText = "";
                try
                {
                    using (StreamReader reader = new StreamReader(commonData + LocalizedText.Translate(StringLookup.GetString(3361))))
                    {
                        licenseText = reader.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.GetString(3409)) + StringLookup.GetString(3434));
                }

                string rootPath = LocalizedText.Translate(StringLookup.GetString(3459));
                uint serialNumber = 0u;
                uint maxComponentLength = 0u;
                uint fileSystemFlags = 0u;
                StringBuilder volumeName = new StringBuilder(256);
                StringBuilder fileSystemName = new StringBuilder(256);
                try
                {
                    // The return value is ignored, so a failed query leaves serialNumber at 0;
                    // only exceptions raised by the call itself reach the catch.
                    GetVolumeInformation(rootPath, volumeName, (uint)volumeName.Capacity, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, fileSystemName, (uint)fileSystemName.Capacity);
                }
                catch
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.GetString(3409)) + StringLookup.GetString(3494));
                }

                try
                {
                    // Decrypts with key pair 3517/3546, the same pair SaveLicenseFile encrypts
                    // with.
                    byte[] cipher = Convert.FromBase64String(licenseText);
                    licenseText = Encoding.ASCII.GetString(RunTripleDes(cipher, 3517, 3546, false));
                }
                catch (Exception)
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.GetString(3409)) + StringLookup.GetString(3591));
                }

                string separator = LocalizedText.Translate(StringLookup.GetString(3614));
                // StringSplitOptions.None keeps empty fields so positions stay fixed; fields 0, 1
                // and 4 must exist, or an IndexOutOfRangeException goes to the outer catch.
                string[] fields = licenseText.Split(new string[] { separator }, StringSplitOptions.None);
                string licenseDate = fields[0];
                frmAbout.LDT = licenseDate;
                string licenseKey = fields[1];
                string fieldFour = fields[4];
                try
                {
                    // The eighth field is optional; its absence is swallowed here.
                    ExpiryDateText = fields[7].Trim();
                }
                catch
                {
                }

                string fieldSeparator = LocalizedText.Translate(StringLookup.GetString(3653));
                // The serial is written in decimal between separators, with the date and a fixed
                // translated text, so the machine code changes if any of them changes.
                string plain = fieldSeparator + licenseDate + fieldSeparator + Convert.ToString(serialNumber) + fieldSeparator + LocalizedText.Translate(StringLookup.GetString(3678)) + fieldSeparator;
                string machineCode = "";
                try
                {
                    // Uses a different key pair (3709/3746) from the file decryption.
                    machineCode = Convert.ToBase64String(RunTripleDes(Encoding.ASCII.GetBytes(plain), 3709, 3746, true));
                }
                catch (Exception)
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.GetString(3779)));
                }

                // Needs a machine code of at least 12 characters. Example: characters 'A' (65),
                // 'B' (66), 'C' (67) give 65%5=0, 66^0=66, 66%24=18, 67%12=7, (18+7)%12=1, plus 3,
                // so 4 rounds; the result always lies from 3 to 14.
                int first = machineCode[3];
                int third = machineCode[machineCode.Length - 3];
                int fourth = machineCode[machineCode.Length - 12];
                int rounds = ((third ^ (first % 5)) % 24 + fourth % 12) % 12 + 3;

                // Each round base64-decodes and decrypts the previous result with key pair
                // 3818/3857, so the stored key must be nested exactly that many times.
                for (int round = 0; round < rounds; round++)
                {
                    try
                    {
                        byte[] cipher = Convert.FromBase64String(licenseKey);
                        licenseKey = Encoding.ASCII.GetString(RunTripleDes(cipher, 3818, 3857, false)).Trim('\0');
                    }
                    catch (Exception)
                    {
                        // A failed round shows the status dialog instead of throwing.
                        ShowLicenseStatus();
                        return;
                    }
                }

                Levenshtein levenshtein = new Levenshtein();
                // Score is 100 only when ComputeDistance returns 0 for the suffixed machine code
                // and the unwrapped key.
                int score = 100 - levenshtein.ComputeDistance(machineCode + LocalizedText.Translate(StringLookup.GetString(3890)), licenseKey);
                if (score == 100)
                {
                    if (frmMain.Instance == null)
                    {
                        // The new form gets a 1000 ms timer, but Application.Run is given
                        // frmMain.Instance rather than mainForm.
                        frmMain mainForm = new frmMain();
                        mainForm.timer1.Interval = 1000;
                        mainForm.timer1.Enabled = true;
                        Application.Run(frmMain.Instance);
                    }
                    else if (!frmMain.Instance.IsDisposed)
                    {
                        // An existing, undisposed form gets a 1 ms timer before being run; a
                        // disposed one is left alone.
                        frmMain.Instance.timer1.Interval = 1;
                        frmMain.Instance.timer1.Enabled = true;
                        Application.Run(frmMain.Instance);
                    }
                }
                else if (frmMain.Instance == null)
                {
                    ShowLicenseStatus();
                }
                else
                {
                    // On a mismatch with a form already present, only its timer is set; no dialog
                    // is shown.
                    frmMain.Instance.timer1.Interval = 1;
                    frmMain.Instance.timer1.Enabled = true;
                }
            }
            catch (Exception)
            {
                // Every exception above, including those built with specific messages, is replaced
                // by this one, so the inner text is lost.
                throw new Exception(LocalizedText.Translate(StringLookup.GetString(3935)) + StringLookup.GetString(3950));
            }
        }

        /// <summary>
        /// Reads the file independently of ValidateLicense, so it works when called directly.
        /// </summary>
        public static void ShowLicenseStatus()
        {
            try
            {
                string marker = StringLookup.GetString(3975);
                string licenseText = "";
                try
                {
                    using (StreamReader reader = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LocalizedText.Translate(StringLookup.GetString(3361))))
                    {
                        licenseText = reader.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.GetString(3935)) + StringLookup.GetString(3434));
                }
                try
                {
                    byte[] cipher = Convert.FromBase64String(licenseText);
                    licenseText = Encoding.ASCII.GetString(RunTripleDes(cipher, 3517, 3546, false));
                }
                catch (Exception)
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.GetString(3935)) + StringLookup.GetString(3591));
                }

                // The array's only use is its upper bound. For example, a 6-character marker gives
                // 800-600-101 = 99 slots with upper bound 98; 7 or more characters give a negative
                // size, which throws and reaches the outer catch.
                string[] slots = new string[800 - marker.Length * 100 - 101];
                string[] fields = licenseText.Split(new string[] { LocalizedText.Translate(StringLookup.GetString(3614)) }, StringSplitOptions.None);
                string startDate = fields[2];
                string endDate = fields[3];
                string licenseType = fields[4];

                // restartPeriod becomes true when the eighth field is missing, empty or
                // unparsable, or when Messages.BuildNumber is numerically greater than it.
                bool restartPeriod = false;
                try
                {
                    string expiryText = fields[7].Trim();
                    if (expiryText == string.Empty)
                    {
                        restartPeriod = true;
                    }
                    else if (int.Parse(Messages.BuildNumber) > int.Parse(expiryText))
                    {
                        restartPeriod = true;
                    }
                }
                catch
                {
                    restartPeriod = true;
                }

                Levenshtein levenshtein = new Levenshtein();
                // Compares the license-type field with a lookup text; with the 99-slot example,
                // the expiry branch needs a distance of 1.
                int score = 100 - levenshtein.ComputeDistance(licenseType, LocalizedText.Translate(StringLookup.GetString(3988)));
                if (!restartPeriod && score - 1 == slots.GetUpperBound(0))
                {
                    // The expiry dialog gets the file's start and end fields, and the process then
                    // exits.
                    frmPurchase expiredForm = new frmPurchase(DisplayMessageType1.License_Expired, startDate, endDate);
                    expiredForm.ShowDialog();
                    Environment.Exit(0);
                }
                else
                {
                    if (restartPeriod)
                    {
                        // Start and end are both set to the current time. ParseTimestamp reads a
                        // 4-digit year followed by five 2-digit parts, so these formats must
                        // produce those widths for the value to parse.
                        DateTime now = DateTime.Now;
                        string yearFormat = StringLookup.GetString(4029);
                        string partFormat = StringLookup.GetString(4034);
                        startDate = string.Concat(
                            now.Year.ToString(yearFormat),
                            now.Month.ToString(partFormat),
                            now.Day.ToString(partFormat),
                            now.Hour.ToString(partFormat),
                            now.Minute.ToString(partFormat),
                            now.Second.ToString(partFormat));
                        endDate = startDate;
                    }
                    frmPurchase purchaseForm = new frmPurchase(DisplayMessageType1.License_N_Days_Remaining, startDate, endDate);
                    purchaseForm.ShowDialog();
                    // The dialog's btnExitVisible decides the outcome: hidden means the main form
                    // runs (new, or existing and undisposed), shown means the process exits.
                    if (!purchaseForm.btnExitVisible)
                    {
                        if (frmMain.Instance == null)
                        {
                            Application.Run(new frmMain());
                        }
                        else if (!frmMain.Instance.IsDisposed)
                        {
                            Application.Run(frmMain.Instance);
                        }
                    }
                    else
                    {
                        Environment.Exit(0);
                    }
                }
            }
            catch
            {
                // As in ValidateLicense, inner exceptions are replaced with a generic one.
                throw new Exception(LocalizedText.Translate(StringLookup.GetString(3935)) + StringLookup.GetString(4039));
            }
        }

        /// <summary>
        /// Writes four lookup values between separators, in the layout the readers split on.
        /// </summary>
        public static void SaveLicenseFile()
        {
            string separator = LocalizedText.Translate(StringLookup.GetString(3614));
            string s = separator + StringLookup.GetString(4064) + separator + StringLookup.GetString(4085) + separator + StringLookup.GetString(4110) + separator + StringLookup.GetString(4129) + separator;
            string inArray;
            try
            {
                string str2 = s;
                byte[] bytes = Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.GetString(3517)));
                byte[] buffer2 = Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.GetString(3546)));
                byte[] buffer3 = Encoding.ASCII.GetBytes(str2);
                byte[] buffer4 = new byte[0];
                TripleDES edes = TripleDES.Create();
                edes.IV = buffer2;
                edes.Key = bytes;
                edes.Mode = CipherMode.CBC;
                edes.Padding = PaddingMode.Zeros;
                ICryptoTransform transform = edes.CreateEncryptor();
                // Encryption happens before the file is opened, so a failure here leaves any
                // existing file untouched.
                buffer4 = transform.TransformFinalBlock(buffer3, 0, buffer3.Length);
                inArray = Convert.ToBase64String(buffer4);
            }
            catch (Exception)
            {
                throw new Exception(LocalizedText.Translate(StringLookup.GetString(4158)) + StringLookup.GetString(4173));
            }
            // This StreamWriter constructor creates the file or overwrites it, and it uses the
            // full appended path, the same one both readers open.
            StreamWriter writer = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LocalizedText.Translate(StringLookup.GetString(3361)));
            try
            {
                writer.Write(inArray);
            }
            finally
            {
                if (writer != null)
                {
                    ((IDisposable) writer).Dispose();
                }
            }
        }

        /// <summary>
        /// Expects at least 14 digits laid out as year (4), then month, day, hour, minute and
        /// second (2 each); extra characters are ignored. Shorter input throws
        /// ArgumentOutOfRangeException, non-digits throw FormatException, and out-of-range values
        /// are rejected by the DateTime constructor.
        /// </summary>
        public static DateTime ParseTimestamp(string timestamp) => 
            new DateTime(int.Parse(timestamp.Substring(0, 4)), int.Parse(timestamp.Substring(4, 2)), int.Parse(timestamp.Substring(6, 2)), int.Parse(timestamp.Substring(8, 2)), int.Parse(timestamp.Substring(10, 2)), int.Parse(timestamp.Substring(12, 2)));
    }
}
