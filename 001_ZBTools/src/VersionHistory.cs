using System;
using System.Xml;

namespace ZBTools
{
    // Placeholder (compile-only); the real class replaces it.
    public class VersionHistory
    {
        public VersionHistory(XmlDocument prj) { }
        public void CreateHistory() { }
        public int GetCurrentVersion() { return 0; }
        public bool HasHistory() { return false; }
        public string GetLastHistory() { return string.Empty; }
    }
}
