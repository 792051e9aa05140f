/*
 * Reads the game's install folder from a machine-wide registry key, registers a
 * JALVETIX.GF.Launcher link scheme whose open command runs GemFighterLauncher.exe from that
 * folder, then copies the folder and launcher path into a per-user key. If the machine key is
 * missing, Main shows a not-installed message and returns before any registry write.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WebExeLauncher
{
    class Program
    {
        static void Main(string[] args)
        {
            //HKEY_LOCAL_MACHINE\SOFTWARE\ValvoTo Entertainment\GemFighter
            RegistryKey reg=null;
            try
            {
                // OpenSubKey returns null for a missing key, so a missing Software or ValvoTo
                // Entertainment key makes the next call in the chain throw, caught below; a
                // missing GemFighter key instead leaves reg null, checked after.
                reg = Registry.LocalMachine.OpenSubKey("Software").OpenSubKey("ValvoTo Entertainment").OpenSubKey("GemFighter");
            }
            catch (System.NullReferenceException)
            {
                MessageBox.Show("게임이 설치되어 있지 않습니다.", "", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            if (reg == null)
            {
                MessageBox.Show("게임이 설치되어 있지 않습니다.", "", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            string strOnNetInstalled = Convert.ToString(reg.GetValue("Execute"));
            string strOnNetInstalledFolder = Convert.ToString(reg.GetValue("InstallPath"));

            UrlProtocolWork objUrlProtocolWork = new UrlProtocolWork();

            objUrlProtocolWork.RegisterUrlProtocol(strOnNetInstalledFolder + @"\GemFighterLauncher.exe");

            //////////////////////////////////////////////////////////////////////////////////////////////////////////
            // 웹에서 실행시키기 위해 레지스트리 Data 경로 변경
            RegistryKey reg2 = Registry.CurrentUser.OpenSubKey("Software", true);

            // CreateSubKey opens the key when it already exists, so running again overwrites both
            // values rather than failing.
            reg2 = reg2.CreateSubKey("Jalvetix").CreateSubKey("GemFighter");

            reg2.SetValue("InstallPath", strOnNetInstalledFolder);
            reg2.SetValue("Execute", strOnNetInstalledFolder + @"\GemFighterLauncher.exe");

            reg2.Close();
            //////////////////////////////////////////////////////////////////////////////////////////////////////////
        }
    }
    class UrlProtocolWork
    {
        string strOnNetInstalledFolder = "";
        string downloadDIR=""; 

        private const string UrlProtocol = "JALVETIX.GF.Launcher";


        public bool RegisterUrlProtocol(string strPath)
        {
            bool returnValue = false;

            RegistryKey regKey;
            RegistryKey app_key;

            // An existing scheme key is only opened and closed here; CreateSubKey below reuses it
            // and overwrites its values.
            regKey = Registry.ClassesRoot.OpenSubKey(UrlProtocol, true);
            if (regKey != null) regKey.Close();
            // The result is true whenever the method gets this far; registry errors surface as
            // exceptions instead.
            returnValue = true;
            // 생성
            regKey = Registry.ClassesRoot.CreateSubKey(UrlProtocol);
            regKey.SetValue("", "URL: " + UrlProtocol + " Protocol");
            // The empty URL Protocol value is what makes Windows treat this key as a link scheme,
            // and %1 in the command receives the whole link.
            regKey.SetValue("URL Protocol", "");

            app_key = regKey.CreateSubKey(@"shell\open\command");

            // The path and %1 are quoted so spaces in the install folder survive and the full link
            // text reaches the launcher as one argument.
            app_key.SetValue("", "\"" + strPath + "\" \"%1\"");

            app_key.Close();
            regKey.Close();

            return returnValue;
        }

        public String GetInstalledPath()
        {
            //HKEY_LOCAL_MACHINE\SOFTWARE\ValvoTo Entertainment\GemFighter
            RegistryKey reg = Registry.LocalMachine.OpenSubKey("Software").OpenSubKey("ValvoTo Entertainment").OpenSubKey("GemFighter");

            strOnNetInstalledFolder = Convert.ToString(reg.GetValue("InstallPath"));
            downloadDIR = strOnNetInstalledFolder;

            return strOnNetInstalledFolder;
        }
    }
}
