/*
 * Checks a license file against this machine's volume serial number and the dates stored in the
 * file. Validate reads and Triple-DES-decrypts the file, splits it into fields, and encrypts a
 * string built from one field plus the volume serial. It then compares that encrypted string with
 * a second field after that field has been decrypted a number of times derived from the encrypted
 * string. A close enough match returns at once; otherwise the stored dates are checked against the
 * clock, and a failed date check sets SettingsHelper.RenMove and ends the process. Read, decrypt
 * and parse failures surface as exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using VideoThumbnailCreator;
using Microsoft.Win32;

namespace Licensing
{
    class LicenseChecker
    {
        [DllImport("kernel32.dll")]
        private static extern long GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, uint volumeNameSize, ref uint volumeSerialNumber, ref uint maximumComponentLength, ref uint fileSystemFlags, StringBuilder fileSystemNameBuffer, uint fileSystemNameSize);

        public static String errorText = "";
        public static String noticeText = "";
        #region Validate
        /// <summary>
        /// Ends in one of three ways: a normal return (valid by code match or by dates),
        /// Environment.Exit, or an exception. Because the outer catch catches everything, including
        /// the inner throws, each failure reaches the caller as one exception built from lookup
        /// 3409 and 3950, and the inner messages are replaced.
        /// </summary>
        public static void Validate()
        {
            try
            {
                String filesLic = "";
                try
                {

                    // The file path is the common application data folder with a lookup suffix
                    // appended, so the suffix must begin with a path separator.
                    using (StreamReader streamReader = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LocalizedText.Translate(StringLookup.Get(3361))))
                    {
                        filesLic = streamReader.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.Get(3409)) + StringLookup.Get(3434));
                }


                String StringPath = LocalizedText.Translate(StringLookup.Get(3459));

                UInt32 serialNum = 0;
                UInt32 maxCompLen = 0;
                StringBuilder VolLabel = new StringBuilder(256);
                UInt32 VolFlags = 0;
                StringBuilder FSName = new StringBuilder(256);

                long Rc;

                try
                {
                    // Fills serialNum with the serial of the volume at the looked-up root path.
                    // The return code is not checked, so a failed call leaves serialNum at 0 and
                    // the comparison below works with that.
                    Rc = GetVolumeInformation(StringPath, VolLabel, (UInt32)VolLabel.Capacity, ref serialNum, ref maxCompLen, ref VolFlags, FSName, (UInt32)FSName.Capacity);
                }
                catch
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.Get(3409)) + StringLookup.Get(3494));
                }

                try
                {
                    // The file content is Base64 text; the decoded bytes, not the intermediate
                    // ASCII string, are what get decrypted.
                    byte[] filesLicByteTemp = System.Convert.FromBase64String(filesLic);
                    filesLic = Encoding.ASCII.GetString(filesLicByteTemp);

                    byte[] keyArray = System.Text.Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.Get(3517)));

                    byte[] keyArrayIV = System.Text.Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.Get(3546)));
                    byte[] inputArray = filesLicByteTemp;

                    byte[] resultArray = new byte[0];

                    TripleDES cnormal = TripleDES.Create();
                    cnormal.IV = keyArrayIV;
                    cnormal.Key = keyArray;
                    cnormal.Mode = CipherMode.CBC;
                    // Zero padding means the decrypted text can carry trailing NUL characters.
                    cnormal.Padding = PaddingMode.Zeros;

                    ICryptoTransform cTransform = cnormal.CreateDecryptor();


                    resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);

                    filesLic = Encoding.ASCII.GetString(resultArray);

                }
                catch (Exception ex)
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.Get(3409)) + StringLookup.Get(3591));
                }

                // Expects at least five fields, with the eighth optional; fewer than five throws
                // IndexOutOfRange, which the outer catch reports.
                String[] filesLPIC = filesLic.Split(new String[] { LocalizedText.Translate(StringLookup.Get(3614)) }, StringSplitOptions.None);

                String helpLDT = filesLPIC[0];
                frmAbout.LDT = helpLDT;
                String filesLPath = filesLPIC[1];
                String serialNumS = Convert.ToString(serialNum);
                String helpdt1 = filesLPIC[2];
                String helpdt2 = filesLPIC[3];
                String helpdt3 = filesLPIC[4];
                String client = "";


                // Set when field 7 is missing, empty, unparsable, or lower than this build's
                // number. It replaces both stored dates with the current time, so the date checks
                // below compare against this call's own moment.
                bool ismyskip = false;
                try
                {
                    client = filesLPIC[7].Trim();
                    if (client == String.Empty)
                        ismyskip = true;
                    else
                    {
                        int expectedClient = Int32.Parse(client);
                        int myClient = Int32.Parse(Messages.BuildNumber);
                        if (myClient > expectedClient)
                            ismyskip = true;
                    }
                }
                catch { ismyskip = true; }

                if (ismyskip)
                {
                    DateTime now = DateTime.Now;
                    // Builds a timestamp from the current year, month, day, hour, minute and
                    // second, each formatted with a lookup pattern, in the order StringToDateTime
                    // reads them.
                    helpdt1 = now.Year.ToString(StringLookup.Get(4029)) + now.Month.ToString(StringLookup.Get(4034)) + now.Day.ToString(StringLookup.Get(4034)) + now.Hour.ToString(StringLookup.Get(4034)) + now.Minute.ToString(StringLookup.Get(4034)) + now.Second.ToString(StringLookup.Get(4034));
                    helpdt2 = helpdt1;
                }

                // Combines field 0 and the volume serial with lookup separators; the result
                // depends on both the license content and this machine.
                String plainText = LocalizedText.Translate(StringLookup.Get(3653)) + helpLDT + LocalizedText.Translate(StringLookup.Get(3653)) + serialNumS + LocalizedText.Translate(StringLookup.Get(3653)) + LocalizedText.Translate(StringLookup.Get(3678)) + LocalizedText.Translate(StringLookup.Get(3653));



                #region Encrypt with key
                String d1 = plainText;
                String d2 = "";
                try
                {
                    byte[] keyArray = System.Text.Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.Get(3709)));
                    byte[] keyArrayIV = System.Text.Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.Get(3746)));
                    byte[] inputArray = System.Text.Encoding.ASCII.GetBytes(d1);

                    byte[] resultArray = new byte[0];

                    TripleDES cnormal = TripleDES.Create();
                    cnormal.IV = keyArrayIV;
                    cnormal.Key = keyArray;
                    cnormal.Mode = CipherMode.CBC;
                    cnormal.Padding = PaddingMode.Zeros;

                    ICryptoTransform cTransform = cnormal.CreateEncryptor();
                    resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
                    // d2 must be at least 13 characters long for the fixed-position reads below.
                    d2 = System.Convert.ToBase64String(resultArray, 0, resultArray.Length);

                }
                catch (Exception ex)
                {
                    throw new Exception(LocalizedText.Translate(StringLookup.Get(25050)));
                }
                #endregion

                int min = -230; int max = 42;
                // (0 - (-230 + 42)) / 2 + 6 = 188 / 2 + 6 = 100 elements, so GetUpperBound(0) is
                // 99.
                String[] randomSTOP = new String[((0 - (min + max)) / 2) + 6];
                
                int char3 = (char.Parse(d2.Substring(3, 1)));
                int char4 = (char.Parse(d2.Substring(12, 1)));
                int charn3 = (char.Parse(d2.Substring(d2.Length - 3, 1)));
                int charn4 = (char.Parse(d2.Substring(d2.Length - 12, 1)));
                // The inner sum is never negative, so % 12 gives 0 to 11 and ep ends up between 3
                // and 14 decryption rounds.
                int ep = ((charn3 ^ (char3 % 5)) % 24 + (charn4 % 12)) % 12 + 3;
                byte[] filesLicByte = new byte[0];
                // Each pass decrypts field 1 once more with a third key and IV, feeding the
                // previous result back in as Base64 text.
                while (true)
                {
                    try
                    {

                        byte[] filesLicByteTemp = System.Convert.FromBase64String(filesLPath);
                        byte[] keyArray = System.Text.Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.Get(3818)));
                        byte[] keyArrayIV = System.Text.Encoding.ASCII.GetBytes(LocalizedText.Translate(StringLookup.Get(3857)));

                        TripleDES cnormal = TripleDES.Create();
                        cnormal.IV = keyArrayIV;
                        cnormal.Key = keyArray;
                        cnormal.Mode = CipherMode.CBC;
                        cnormal.Padding = PaddingMode.Zeros;

                        ICryptoTransform cTransform = cnormal.CreateDecryptor();
                        filesLicByte = cTransform.TransformFinalBlock(filesLicByteTemp, 0, filesLicByteTemp.Length);

                        // Strips the NULs left by zero padding so the next round's Base64 decode
                        // and the final comparison see clean text.
                        filesLPath = Encoding.ASCII.GetString(filesLicByte).Trim(new Char[] { '\0' });
                        filesLicByte = Encoding.ASCII.GetBytes(filesLPath);


                    }
                    catch (Exception ex)
                    {
                        // Any failed round replaces the path with a lookup value and stops
                        // looping, which leaves a value that will be compared below instead of
                        // throwing.
                        filesLPath = StringLookup.Get(25099);
                        break;
                    }
                    ep -= 1;
                    if (ep <= 0)
                    {

                        break;
                    }
                }

                Levenshtein lClass = new Levenshtein();
                int distnce = 100 - lClass.ComputeDistance(d2 + LocalizedText.Translate(StringLookup.Get(3890)), filesLPath);
                
                // With an upper bound of 99 this passes only when distnce is 100, that is when
                // ComputeDistance returned 0, and Validate returns as valid without checking
                // dates.
                if (distnce - 1 == randomSTOP.GetUpperBound(0))
                {
                    return;
                }

                
                DateTime dtrreli = DateTime.Now;
                try
                {
                    // Field 2 must be a 14-digit timestamp; otherwise dtrreli stays at the current
                    // time.
                    dtrreli = StringToDateTime(helpdt1);
                }
                catch
                {


                    // On an unparsable date the process ends only when this current-user registry
                    // key exists; without it, execution continues with the current time.
                    RegistryKey regkeyCurrentUser_forCode = Registry.CurrentUser;
                    regkeyCurrentUser_forCode = regkeyCurrentUser_forCode.OpenSubKey(LocalizedText.Translate(StringLookup.Get(19548)));
                    if (regkeyCurrentUser_forCode != null)
                        Environment.Exit(0);
                }


                DateTime dt2ofLast = DateTime.Now;
                try
                {
                    dt2ofLast = StringToDateTime(helpdt2);
                }
                catch
                {


                    RegistryKey regkeyCurrentUser_forCode = Registry.CurrentUser;
                    regkeyCurrentUser_forCode = regkeyCurrentUser_forCode.OpenSubKey(LocalizedText.Translate(StringLookup.Get(19548)));
                    if (regkeyCurrentUser_forCode != null)
                        Environment.Exit(0);
                }




                DateTime dt3OfThis = DateTime.Now;
                // A clock earlier than the stored date, or earlier than the second stored date
                // below, marks RenMove and ends the process.
                if (dt3OfThis.CompareTo(dtrreli) < 0)
                {
                    SettingsHelper.RenMove = true;
                    Environment.Exit(0);
                }

                dt3OfThis = DateTime.Now;
                if (dt3OfThis.CompareTo(dt2ofLast) < 0)
                {
                    SettingsHelper.RenMove = true;
                    Environment.Exit(0);
                }

                // Field 2's date plus a looked-up day count must still lie in the future; for
                // example, with a count of 30, a date more than 30 days old ends the process.
                dt3OfThis = dtrreli.AddDays(Int32.Parse(LocalizedText.Translate(StringLookup.Get(19569))));
                
                if (dt3OfThis.CompareTo(DateTime.Now) < 0)
                {
                    SettingsHelper.RenMove = true;
                    Environment.Exit(0);
                }

            

            }
            catch
            {
                throw new Exception(LocalizedText.Translate(StringLookup.Get(3409)) + StringLookup.Get(3950));
            }

        }
        
        #endregion
        #region StringToDateTime
        /// <summary>
        /// Reads a yyyyMMddHHmmss layout: four year digits, then two digits each for month, day,
        /// hour, minute and second. Shorter strings throw ArgumentOutOfRange, and out-of-range
        /// parts throw from the DateTime constructor.
        /// </summary>
        private static DateTime StringToDateTime(String date)
        {
            return new DateTime(Int32.Parse(date.Substring(0, 4)), Int32.Parse(date.Substring(4, 2)), Int32.Parse(date.Substring(6, 2)), Int32.Parse(date.Substring(8, 2)), Int32.Parse(date.Substring(10, 2)), Int32.Parse(date.Substring(12, 2)));
        }
        #endregion
    }
}
