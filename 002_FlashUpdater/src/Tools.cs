/*
 * Finds the starting folders for HAL files and for runtime logs. Each method first tries the
 * folder named by an environment variable. If that is unset or absent, it falls back to a
 * subfolder of the executable's folder, and returns an empty string when neither exists.
 */
using System;
using System.IO;
using System.Reflection;
namespace FlashUpdater
{
    class Tools
    {
        // get Init dir for HAL

        public static String GetInitialDirectoryHAL()
        {
            String local_HAL_Dir = Environment.GetEnvironmentVariable("SELBERA_HAL_HOME");
            // An unset variable gives null. Replacing it with an empty string lets the existence
            // check simply return false and fall through to the fallback.
            if (local_HAL_Dir == null)
            {
                local_HAL_Dir = "";

            }

            if (Directory.Exists(local_HAL_Dir))
            {
                return local_HAL_Dir;
            }

            // The assembly file path is wrapped only to take its Parent, the folder holding the
            // executable; an entry assembly at C:\app\x.exe gives C:\app\HAL.
            DirectoryInfo parentDir = new DirectoryInfo(Assembly.GetEntryAssembly().Location);
            if (parentDir.Parent != null)
            {
                string parentDirPath = parentDir.Parent.ToString() + "\\HAL";
                DirectoryInfo checkLocalDir = new DirectoryInfo(parentDirPath);
                if(checkLocalDir.Exists)
                {
                    return parentDir.Parent.ToString() + "\\HAL";
                }
            }
            // Callers get an empty string, not null, when no candidate folder exists.
            return "";
        }

        public static String GetInitialDirectoryLog()
        {
            String local_Init_Log_Dir = Environment.GetEnvironmentVariable("SELBERA_LOG_HOME");
            if (local_Init_Log_Dir == null)
            {
                local_Init_Log_Dir = "";

            }

            if (Directory.Exists(local_Init_Log_Dir))
            {
                return local_Init_Log_Dir;
            }

            DirectoryInfo parentDir = new DirectoryInfo(Assembly.GetEntryAssembly().Location);
            if (parentDir.Parent != null)
            {
                // This is the same fallback as for HAL, but with the nested log\runtime subfolder.
                string parentDirPath = parentDir.Parent.ToString() + "\\log\\runtime";
                DirectoryInfo checkLocalDir = new DirectoryInfo(parentDirPath);
                if (checkLocalDir.Exists)
                {
                    return parentDir.Parent.ToString() + "\\log\\runtime";
                }
            }
            return "";
        }
    }
}
