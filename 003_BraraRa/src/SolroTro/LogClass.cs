/*
 * Appends one timestamped line per log call to a file whose folder is resolved again on every
 * write, and can also copy each line to the Windows event log. The drive, the file name and the
 * event-log switch are static settings shared by all callers, so changing one affects every later
 * write.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace SolroTro
{
    /// <summary>
    /// Bitacora del cliente: una linea por evento en el archivo elegido, dentro de la carpeta Logs de la
    /// unidad indicada (o junto al programa cuando la unidad no existe, como fuera de Windows).
    /// </summary>
    internal static class LogClass
    {
        /// <summary>
        /// Serializes the appends so that lines from different threads do not interleave.
        /// </summary>
        private static readonly object m_lock = new object();
        private static string m_drive = "C";
        private static string m_nameFile = "Log.txt";
        private static bool m_eventLog = false;

        public static bool EnableEventLog
        {
            set { m_eventLog = value; }
        }

        public static void setLogDrive(string drive)
        {
            m_drive = drive;
        }

        public static void setNameFile(string nameFile)
        {
            m_nameFile = nameFile;
        }

        public static void LogInfo(string msg)
        {
            write("INFO", msg);
        }

        public static void LogInfo(string id, string msg)
        {
            write("INFO", id + " " + msg);
        }

        public static void LogError(string id, string where, string msg)
        {
            write("ERROR", id + " " + where + ": " + msg);
        }

        private static string logDir()
        {
            // The drive's Logs folder is tried first; when the root is missing or checkDir returns
            // an empty name, a Logs folder beside the program is used and created if absent.
            if (Directory.Exists(m_drive + ":\\"))
            {
                string dir = Library.checkDir(m_drive, "Logs");
                if (dir.Length > 0)
                    return m_drive + ":\\" + dir;
            }
            string local = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            Directory.CreateDirectory(local);
            return local;
        }

        private static void write(string level, string msg)
        {
            // The timestamp has millisecond precision and is taken before waiting for the lock.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + msg;
            // Failures in resolving the folder, appending to the file or writing the event log are
            // swallowed, so a log call never throws to its caller.
            try
            {
                lock (m_lock)
                {
                    File.AppendAllText(Path.Combine(logDir(), m_nameFile), line + Environment.NewLine);
                }
                if (m_eventLog)
                    EventLog.WriteEntry("SolroTro", line, level == "ERROR" ? EventLogEntryType.Error : EventLogEntryType.Information);
            }
            catch (Exception)
            {
            }
        }
    }
}
