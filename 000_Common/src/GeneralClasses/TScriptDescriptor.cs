using System.IO;

namespace GeneralClasses
{
    /// <summary>A script of the scenario: its id, path and whether the path can be reached.</summary>
    public partial class TScriptDescriptor
    {
        public int ScriptId;
        public string ScriptPath;

        public TScriptDescriptor(string Path_, int Id)
        {
            ScriptPath = Path_ ?? "";
            ScriptId = Id;
        }

        /// <summary>The script's name: the last part of its path, without extension.</summary>
        public string ScriptName
        {
            get { return Path.GetFileNameWithoutExtension(ScriptPath.TrimEnd('\\', '/').Replace('\\', Path.DirectorySeparatorChar)); }
        }

        public bool ValidPath
        {
            get
            {
                string P = ScriptPath.Replace('\\', Path.DirectorySeparatorChar);
                return P.Length > 0 && (File.Exists(P) || Directory.Exists(P));
            }
        }

        /// <summary>The script's thumbnails can be read: they live with the script, so its path must be reachable.</summary>
        public bool ValidThumbNailsScript
        {
            get { return ValidPath; }
        }

        /// <summary>Empty when the script can be reached; else the path that can't.</summary>
        public string GetProblemDescription()
        {
            return ValidPath ? "" : ScriptPath;
        }
    }
}
