/*
 * Exposes this library's version and revision as read-only static strings fixed at type load.
 */
using System.Management;

namespace SolroTro
{
    public static class RELibrary
    {
        private static string m_version = "3.0";
        private static string m_revision = "1.0";
        public static string Ver { get { return m_version; }  }
        public static string Rev { get { return m_revision; }  }
    }
}
