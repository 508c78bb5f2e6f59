/*
 * Writes and deletes URL-scheme keys under HKEY_CURRENT_USER\SOFTWARE\Classes, so that links with
 * the scheme start this executable.
 */
using Microsoft.Win32;

namespace DalreDor.Services
{
    public static class Registro
    {
        public static void RegistrarProtocolo(string schema, string descricao, bool sobreescrever = false)
        {
            RegistryKey cfg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Classes\\" + schema, true);
            // An existing key is left untouched unless sobreescrever is true, in which case its
            // values are rewritten with the current executable path.
            if (cfg == null || sobreescrever) //Se não encontrou, cria
            {
                //Se Cfg = null Create 
                cfg = cfg ?? Registry.CurrentUser.CreateSubKey("SOFTWARE\\Classes\\" + schema);
                string exePath = typeof(Program).Assembly.Location;
                cfg.SetValue("", "URL:" + descricao);
                // The empty "URL Protocol" value is what marks the key as a URL scheme.
                cfg.SetValue("URL Protocol", "");

                using (RegistryKey key = cfg.CreateSubKey("DefaultIcon"))
                {
                    key.SetValue("", exePath + ",1");
                }
                using (RegistryKey key = cfg.CreateSubKey("shell\\open\\command"))
                {
                    // "%1" receives the full clicked link, which CmdExec.ProcessarArgumentos then
                    // sees as args[0].
                    key.SetValue("", "\"" + exePath + "\" \"%1\"");
                }
                cfg.Dispose();
            }
        }

        public static void DesregistrarProtocolo(string schema)
        {
            // Passing false means a missing key is ignored instead of throwing.
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\Classes\\" + schema, false);
        }
    }
}
