/*
 * Runs a one-click forced removal of a product's per-language and base installations through
 * Windows Installer, then deletes what the installer leaves behind. The OK handler walks the fixed
 * language table. For each entry it derives a product code and its packed registry form from the
 * language ID, runs a silent msiexec uninstall, waits for it, and then deletes the install
 * subfolder and registry keys it finds. The base product gets the same treatment afterwards, with
 * its whole install folder removed. On 64-bit Windows the registry and folder cleanup is repeated
 * under Wow6432Node paths, and all of it runs on the UI thread.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZwFixIt
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Table of handled languages. Each entry's fourth value is spliced into the product codes,
        /// and its third value names both the per-language install subfolder and the per-language
        /// settings key. Adding an entry extends the cleanup loop with no other change.
        /// </summary>
        List<LANGUAGE> m_LanguageList = new List<LANGUAGE>
        {
            new LANGUAGE("English", "ENU", "en-US", "1033"),
            new LANGUAGE("Simplify Chinese", "CHS", "zh-CN", "2052"),
            new LANGUAGE("Traditional Chinese", "CHT", "zh-TW", "1028"),
            new LANGUAGE("Czech", "CSY", "cs-CZ", "1029"),
            new LANGUAGE("German", "DEU", "de-DE", "1031"),
            new LANGUAGE("Spanish", "ESN", "es-ES", "3082"),
            new LANGUAGE("French", "FRA", "fr-FR", "1036"),
            new LANGUAGE("Hungarian", "HUN", "hu-hu", "1038"),
            new LANGUAGE("Italian", "ITA", "it-IT", "1040"),
            new LANGUAGE("Japanese", "JPN", "ja-JP", "1041"),
            new LANGUAGE("Korean", "KOR", "ko-KR", "1042"),
            new LANGUAGE("Polish", "PLK", "pl-PL", "1045"),
            new LANGUAGE("Portuguese", "PTB", "pt-BR", "1046"),   
            new LANGUAGE("Russian", "RUS", "ru-RU", "1049"),
            new LANGUAGE("Turkish", "TRK", "tr-TR", "1055")
        };

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the characters of strSource in reverse order, so "1033" gives "3301". It is used
        /// only to build the packed product code.
        /// </summary>
        private string ReverseString(string strSource)
        {
            char[] charArray = strSource.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// Does the whole cleanup synchronously. It shows the busy label and disables OK so it
        /// can't be clicked again mid-run, then restores both after the message box is dismissed.
        /// No exception is caught here, so a failing step ends the handler before that restore.
        /// </summary>
        private void OnCLick_OK(object sender, EventArgs e)
        {
            label1.Visible = true;
            button1.Enabled = false;
            // Pumps pending messages so the label and the disabled button are painted before the
            // blocking uninstall loop starts.
            Application.DoEvents();

            string szDir = "";
            string regeditDir = "";

            foreach (LANGUAGE lang in m_LanguageList)
            {
                // For English, ID "1033" gives FEC04AC9-A001-1033-A101-BAB53898898A.
                string productCode = string.Format("FEC04AC9-A001-{0}-A101-BAB53898898A", lang.strLanguageID);   
                // The same ID is reversed and placed in the packed form, so "1033" gives
                // 9CA40CEF100A33011A10AB5B838998A8.
                string packedProductCode = string.Format("9CA40CEF100A{0}1A10AB5B838998A8", ReverseString(lang.strLanguageID));
                // Silent uninstall without a reboot, passing keepuserdata=yes as a property.
                // Waiting for exit makes the registry and folder cleanup below run only after
                // msiexec has finished. The exit code is not checked, so the cleanup runs whether
                // or not the uninstall succeeded.
                Process p = Process.Start("msiexec.exe", "/x {" + productCode + "} /quiet /norestart keepuserdata=yes");
                p.WaitForExit(); 
                p.Close();
                regeditDir = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{" + productCode + "}";
                // OpenSubKey returns null when the uninstall entry is absent. The deletions inside
                // the block still run, since they don't depend on rk.
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(regeditDir))
                {
                    if (rk != null && rk.GetValue("InstallLocation") != null)
                    {
                        szDir = rk.GetValue("InstallLocation").ToString();
                        // Only the language subfolder under the recorded InstallLocation is
                        // removed, recursively; for English that is InstallLocation + "\en-US".
                        if (szDir != null && Directory.Exists(szDir + "\\" + lang.strRegionCode))
                        {
                            Directory.Delete(szDir + "\\" + lang.strRegionCode, true);
                        }
                    }
                    // Passing false makes DeleteSubKeyTree skip keys that don't exist instead of
                    // throwing, so each path can be tried whether present or not.
                    Registry.LocalMachine.DeleteSubKeyTree(regeditDir, false);
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Classes\Installer\Products\" + packedProductCode, false);
                    Registry.ClassesRoot.DeleteSubKeyTree(@"Installer\Products\" + packedProductCode, false);
                    Registry.LocalMachine.DeleteSubKeyTree(@"Software\EVNOTEC\ZWCAD\2019\" + lang.strRegionCode, false);
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\EVNOTEC\ZWCAD\2019\" + lang.strRegionCode, false);
                }
                
                // On 64-bit Windows the same entries may sit under the 32-bit registry view, so
                // the lookup and deletions repeat with Wow6432Node paths. msiexec is not run
                // again.
                if (Environment.Is64BitOperatingSystem)
                {
                    regeditDir = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{" + productCode + "}";

                    using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(regeditDir))
                    {
                        if (reg != null && reg.GetValue("InstallLocation") != null)
                        {
                            szDir = reg.GetValue("InstallLocation").ToString();
                            if (szDir != null && Directory.Exists(szDir + "\\" + lang.strRegionCode))
                            {
                                Directory.Delete(szDir + "\\" + lang.strRegionCode, true);
                            }
                        }
                        Registry.LocalMachine.DeleteSubKeyTree(regeditDir, false);
                        Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\Classes\Installer\Products\" + packedProductCode, false);
                        Registry.ClassesRoot.DeleteSubKeyTree(@"Installer\Products\" + packedProductCode, false);
                        Registry.LocalMachine.DeleteSubKeyTree(@"Software\Wow6432Node\EVNOTEC\ZWCAD\2019\" + lang.strRegionCode, false);
                        Registry.CurrentUser.DeleteSubKeyTree(@"Software\Wow6432Node\EVNOTEC\ZWCAD\2019\" + lang.strRegionCode, false);
                    }
                }
            }

            

            // Base product code, with 0000 in the language slot. It is uninstalled only after
            // every language entry has been processed.
            string basicProductCode = "FEC04AC9-A001-0000-A001-BAB53898898A";
            regeditDir = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{" + basicProductCode + "}"; 
            string strArguments = @"/x {" + basicProductCode + "} /quiet /norestart keepuserdata=yes"; 
            Process pBasic = Process.Start("msiexec.exe", strArguments);
            pBasic.WaitForExit();
            pBasic.Close();
            using (RegistryKey rkBasic = Registry.LocalMachine.OpenSubKey(regeditDir))
            {
                if (rkBasic != null && rkBasic.GetValue("InstallLocation") != null)
                {
                    szDir = rkBasic.GetValue("InstallLocation").ToString();
                    // Here the whole InstallLocation directory is deleted recursively, not just
                    // one subfolder.
                    if (szDir != null && Directory.Exists(szDir))
                    {
                        Directory.Delete(szDir, true);
                    }
                }
                Registry.LocalMachine.DeleteSubKeyTree(regeditDir, false);
                // A second uninstall entry, whose code differs only in the A200 group, is removed
                // too, without running msiexec for it.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{" + @"FEC04AC9-A001-0000-A200-BAB53898898A" + "}", false);
                // Packed form of basicProductCode, built the same way as packedProductCode.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Classes\Installer\Products\" + @"9CA40CEF100A00000A10AB5B838998A8", false);
                Registry.ClassesRoot.DeleteSubKeyTree(@"Installer\Products\" + @"9CA40CEF100A00000A10AB5B838998A8", false);

                // Drops the whole 2019 settings tree for both the machine and the current user,
                // covering every language subkey at once.
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\EVNOTEC\ZWCAD\2019", false);
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\EVNOTEC\ZWCAD\2019", false);

                // The ZRX\2019 tree is not under the 2019 key above, so it is removed separately.
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\EVNOTEC\ZWCAD\ZRX\2019", false);
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\EVNOTEC\ZWCAD\ZRX\2019", false);
            }

            // Mirrors the base-product cleanup for the 32-bit registry view, again deleting the
            // recorded install folder if it exists.
            if (Environment.Is64BitOperatingSystem)
            {
                regeditDir = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{" + basicProductCode + "}";

                using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(regeditDir))
                {
                    if (reg != null && reg.GetValue("InstallLocation") != null)
                    {
                        szDir = reg.GetValue("InstallLocation").ToString();
                        if (szDir != null && Directory.Exists(szDir))
                        {
                            Directory.Delete(szDir, true);
                        }
                    }
                    Registry.LocalMachine.DeleteSubKeyTree(regeditDir, false);
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{" + @"FEC04AC9-A001-0000-A200-BAB53898898A" + "}", false);
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\Classes\Installer\Products\" + @"9CA40CEF100A00000A10AB5B838998A8", false);
                    Registry.ClassesRoot.DeleteSubKeyTree(@"Installer\Wow6432Node\Products\" + @"9CA40CEF100A00000A10AB5B838998A8", false);

                    Registry.LocalMachine.DeleteSubKeyTree(@"Software\Wow6432Node\EVNOTEC\ZWCAD\2019", false);
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\Wow6432Node\EVNOTEC\ZWCAD\2019", false);

                    Registry.LocalMachine.DeleteSubKeyTree(@"Software\Wow6432Node\EVNOTEC\ZWCAD\ZRX\2019", false);
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\Wow6432Node\EVNOTEC\ZWCAD\ZRX\2019", false);
                }
            }

            // Reports success once every step has returned without throwing.
            MessageBox.Show("Clean up ZWCAD 2019 succeeded!", "EVNOTEC");
            label1.Visible = false;
            button1.Enabled = true;
        }

        /// <summary>
        /// Cancel closes the form without doing any cleanup.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

    /// <summary>
    /// Holds one language's display name, abbreviation, culture name and numeric ID. The culture
    /// name picks install subfolders and settings keys, and the ID builds product codes.
    /// </summary>
    public class LANGUAGE
    {
        public LANGUAGE(string langauge, string abbrLan, string regionCode, string lanID)
        {
            strLanguage = langauge;
            strAbbrLan = abbrLan;
            strRegionCode = regionCode;
            strLanguageID = lanID;
        }

        public string strLanguage { get; set; }
        public string strAbbrLan { get; set; }
        public string strRegionCode { get; set; }
        public string strLanguageID { get; set; }
    }
}
