// Stand-in for IWshRuntimeLibrary, the COM interop of Windows Script Host (a part of Windows, which
// is not rebuilt), with only the members AeroTimerPlus calls. A shortcut is kept as a plain text
// file of its fields, one "Name=value" line each, not as a Windows .lnk: Save writes it and
// CreateShortcut reads a saved one back.
using System.Collections.Generic;
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public interface WshShell
    {
        /// <summary>Opens the shortcut at the path, or a new one if there is none yet.</summary>
        object CreateShortcut(string pathLink);
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }
    }

    internal class Shortcut : IWshShortcut
    {
        private readonly string path;

        public Shortcut(string path)
        {
            this.path = path;
            if (!File.Exists(path))
                return;
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                    fields[line.Substring(0, equals)] = line.Substring(equals + 1);
            }
            string value;
            fields.TryGetValue("TargetPath", out value);
            TargetPath = value;
            fields.TryGetValue("WorkingDirectory", out value);
            WorkingDirectory = value;
            int windowStyle;
            if (fields.TryGetValue("WindowStyle", out value) && int.TryParse(value, out windowStyle))
                WindowStyle = windowStyle;
            fields.TryGetValue("Description", out value);
            Description = value;
            fields.TryGetValue("IconLocation", out value);
            IconLocation = value;
        }

        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public int WindowStyle { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            File.WriteAllLines(path, new[] {
                "TargetPath=" + TargetPath,
                "WorkingDirectory=" + WorkingDirectory,
                "WindowStyle=" + WindowStyle,
                "Description=" + Description,
                "IconLocation=" + IconLocation });
        }
    }
}
