using Borland.Vcl;
using Borland.Vcl.Units;

namespace GraphTreeOrderSaver
{
	/// <summary>
	/// Keeps the order the user gave the nodes under a graphs-tree root (the reports part) across
	/// a session's save and open: the node texts are written, in order, to GraphTreeOrder.ini in
	/// the session folder, one section a module.
	/// </summary>
	public class TGraphTreeOrderSaver
	{
		/// <summary>The window whose tree order is kept.</summary>
		public enum TOrderModule { s_MainUnit }

		internal static string OrderFileName(string SessionPath)
		{
			return SysUtils.IncludeTrailingBackslash(SessionPath) + "GraphTreeOrder.ini";
		}

		/// <summary>Writes the texts of Root's children in their order.</summary>
		public static void SaveOrder(TOrderModule Module, TTreeNode Root, string SessionPath)
		{
			if (Root == null)
				return;
			string Section = Module.ToString();
			MyIniFiles.TMyMemIniFile OrderFile = new MyIniFiles.TMyMemIniFile(OrderFileName(SessionPath), false);
			try
			{
				OrderFile.EraseSection(Section);
				int i = 0;
				for (TTreeNode Node = Root.getFirstChild(); Node != null; Node = Node.getNextSibling())
				{
					OrderFile.WriteString(Section, "Item" + SysUtils.IntToStr(i), Node.Text);
					i++;
				}
				OrderFile.WriteInteger(Section, "Count", i);
				OrderFile.UpdateFile();
			}
			finally
			{
				OrderFile.Free();
			}
		}

		/// <summary>
		/// Puts Root's children into the saved order; children the file doesn't name keep their
		/// place after those it names. No file: the order stays as loaded.
		/// </summary>
		public static void LoadOrder(TOrderModule Module, TTreeNode Root, string SessionPath)
		{
			if (Root == null || !SysUtils.FileExists(OrderFileName(SessionPath)))
				return;
			string Section = Module.ToString();
			MyIniFiles.TMyMemIniFile OrderFile = new MyIniFiles.TMyMemIniFile(OrderFileName(SessionPath), false);
			try
			{
				int Count = OrderFile.ReadInteger(Section, "Count", 0);
				TTreeNode Last = null;
				for (int i = 0; i < Count; i++)
				{
					string Text = OrderFile.ReadString(Section, "Item" + SysUtils.IntToStr(i), "");
					TTreeNode Node = Last == null ? Root.getFirstChild() : Last.getNextSibling();
					while (Node != null && Node.Text != Text)
						Node = Node.getNextSibling();
					if (Node == null)
						continue;
					if (Last == null)
						Node.MoveTo(Root, TNodeAttachMode.naAddChildFirst);
					else if (Last.getNextSibling() != Node)
						Node.MoveTo(Last.getNextSibling(), TNodeAttachMode.naInsert);
					Last = Node;
				}
			}
			finally
			{
				OrderFile.Free();
			}
		}
	}
}
