// Stand-in for GemFighter's own installer: it only writes the registry key that the game's installer leaves.
using System;
using Microsoft.Win32;

namespace GameInstaller
{
    class Program
    {
        static void Main(string[] args)
        {
            //HKEY_LOCAL_MACHINE\SOFTWARE\ValvoTo Entertainment\GemFighter
            RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software").CreateSubKey("ValvoTo Entertainment").CreateSubKey("GemFighter");

            reg.SetValue("InstallPath", args[0]);
            reg.SetValue("Execute", args[0] + @"\GemFighter.exe");

            reg.Close();
        }
    }
}
