// Replaces the maker's ActiveX controls that the Borland.Wrapper libraries host: the SQL editor
// (AxInterop.SQLSynEditProj1.AxSQLSynEdit), the errors output view (AxInterop.OutputUIProj1.AxOutputUI)
// and the Help/About panel (AxInterop.MIHelpAboutProj1.AxMIHelpAbout).
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxInterop.SQLSynEditProj1
{
    /// <summary>A read-only SQL view with the SQL keywords highlighted.</summary>
    public class AxSQLSynEdit : UserControl
    {
        static readonly Regex Keywords = new Regex(@"\b(SELECT|FROM|WHERE|AND|OR|NOT|IN|AS|ON|JOIN|INNER|LEFT|RIGHT|OUTER|GROUP|BY|ORDER|HAVING|UNION|ALL|DISTINCT|INSERT|INTO|VALUES|UPDATE|SET|DELETE|CREATE|TABLE|DROP|COUNT|SUM|MIN|MAX|AVG|NULL|IS|BETWEEN|LIKE|CASE|WHEN|THEN|ELSE|END|TOP|ASC|DESC)\b", RegexOptions.IgnoreCase);
        readonly RichTextBox FBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9), BackColor = SystemColors.Window };
        public AxSQLSynEdit() { Controls.Add(FBox); }
        public void SetText(string AText)
        {
            FBox.Text = AText ?? "";
            FBox.SelectAll(); FBox.SelectionColor = SystemColors.WindowText;
            foreach (Match M in Keywords.Matches(FBox.Text)) { FBox.Select(M.Index, M.Length); FBox.SelectionColor = Color.Blue; }
            FBox.Select(0, 0);
        }
        public string GetText() { return FBox.Text; }
    }
}

namespace AxInterop.OutputUIProj1
{
    /// <summary>The errors output view: the messages of an output database in a grid, with a time filter.</summary>
    public class AxOutputUI : UserControl
    {
        readonly DataGridView FGrid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        readonly Label FInfo = new Label { Dock = DockStyle.Top, Height = 18 };
        DataTable FTable;
        public int MessagesType;
        public AxOutputUI() { Controls.Add(FGrid); Controls.Add(FInfo); }

        /// <summary>Loads the messages table of an output database (an SQLite file; other formats cannot be read here).</summary>
        public void LoadDataBase(string APath)
        {
            FTable = null;
            FInfo.Text = APath ?? "";
            if (string.IsNullOrEmpty(APath) || !File.Exists(APath)) { FInfo.Text = "Output database not found: " + APath; FGrid.DataSource = null; return; }
            byte[] Head = new byte[16];
            using (FileStream S = File.OpenRead(APath)) S.Read(Head, 0, 16);
            if (System.Text.Encoding.ASCII.GetString(Head, 0, 15) != "SQLite format 3") { FInfo.Text = "Unsupported output database format: " + APath; FGrid.DataSource = null; return; }
            using (Mono.Data.Sqlite.SqliteConnection C = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + APath + ";Read Only=True"))
            {
                C.Open();
                DataTable Tables = new DataTable();
                using (Mono.Data.Sqlite.SqliteDataAdapter A = new Mono.Data.Sqlite.SqliteDataAdapter("SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name", C)) A.Fill(Tables);
                string Best = null; long BestRows = -1;
                foreach (DataRow R in Tables.Rows)
                {
                    string N = Convert.ToString(R[0]);
                    using (Mono.Data.Sqlite.SqliteCommand Cmd = new Mono.Data.Sqlite.SqliteCommand("SELECT COUNT(*) FROM \"" + N.Replace("\"", "\"\"") + "\"", C))
                    {
                        long Rows = Convert.ToInt64(Cmd.ExecuteScalar());
                        bool Msg = N.IndexOf("message", StringComparison.OrdinalIgnoreCase) >= 0 || N.IndexOf("error", StringComparison.OrdinalIgnoreCase) >= 0;
                        if (Best == null || (Msg && Rows > 0) || Rows > BestRows) { Best = N; BestRows = Rows; if (Msg && Rows > 0) break; }
                    }
                }
                if (Best == null) return;
                FTable = new DataTable();
                using (Mono.Data.Sqlite.SqliteDataAdapter A = new Mono.Data.Sqlite.SqliteDataAdapter("SELECT * FROM \"" + Best.Replace("\"", "\"\"") + "\"", C)) A.Fill(FTable);
            }
            FGrid.DataSource = FTable.DefaultView;
        }

        DataColumn TimeColumn()
        {
            if (FTable == null) return null;
            foreach (DataColumn C in FTable.Columns)
                if (C.ColumnName.IndexOf("time", StringComparison.OrdinalIgnoreCase) >= 0 && (C.DataType == typeof(double) || C.DataType == typeof(float) || C.DataType == typeof(int) || C.DataType == typeof(long) || C.DataType == typeof(decimal)))
                    return C;
            return null;
        }

        /// <summary>Shows only the messages whose time lies in [AStart, AEnd].</summary>
        public void SetTimeFilter(double AStart, double AEnd)
        {
            DataColumn C = TimeColumn();
            if (C == null) return;
            FTable.DefaultView.RowFilter = string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}] >= {1} AND [{0}] <= {2}", C.ColumnName, AStart, AEnd);
        }
        public void RemoveTimeFilter() { if (FTable != null) FTable.DefaultView.RowFilter = ""; }
    }
}

namespace AxInterop.MIHelpAboutProj1
{
    /// <summary>The About panel: product icon, name, build and the versions of the loaded modules.</summary>
    public class AxMIHelpAbout : UserControl
    {
        readonly PictureBox FIcon = new PictureBox { Left = 10, Top = 10, Width = 48, Height = 48, SizeMode = PictureBoxSizeMode.Zoom };
        readonly Label FTitle = new Label { Left = 70, Top = 10, Width = 400, Height = 24, Font = new Font(SystemFonts.DefaultFont.FontFamily, 12, FontStyle.Bold) };
        readonly Label FBuild = new Label { Left = 70, Top = 38, Width = 400, Height = 20 };
        readonly ListBox FVersions = new ListBox { Left = 10, Top = 70, Width = 460, Height = 160 };
        string FIconPath = "", FProductUIName = "", FBuildNumber = "";
        public string Product = "", Feature = "";
        public AxMIHelpAbout() { Controls.AddRange(new Control[] { FIcon, FTitle, FBuild, FVersions }); }
        public string IconPath { get { return FIconPath; } set { FIconPath = value ?? ""; try { FIcon.Image = File.Exists(FIconPath) ? new Icon(FIconPath).ToBitmap() : null; } catch (Exception) { FIcon.Image = null; } } }
        public string ProductUIName { get { return FProductUIName; } set { FProductUIName = value ?? ""; FTitle.Text = FProductUIName; } }
        public string BuildNumber { get { return FBuildNumber; } set { FBuildNumber = value ?? ""; FBuild.Text = FBuildNumber; } }
        /// <summary>Lists the name and version of each loaded module; Count gets their number.</summary>
        public void LoadVersionsInfo(ref int Count)
        {
            FVersions.Items.Clear();
            foreach (Assembly A in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (A.IsDynamic) continue;
                AssemblyName N = A.GetName();
                FVersions.Items.Add(N.Name + "  " + N.Version);
            }
            Count = FVersions.Items.Count;
        }
    }
}
