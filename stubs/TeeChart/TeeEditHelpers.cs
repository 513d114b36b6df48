// Replaces TeeChart VCL editor helpers (TeeProcs: TeeYesNoDelete, TeeGetUniqueName; TeeToolsGallery:
// TeeDrawTool) used by 001's chart-notes editor (TeeMyEditTools/TFormAnnEdit).
using System.ComponentModel;
using Borland.Vcl;

namespace TeeProcs.Units
{
    public static partial class TeeProcs
    {
        /// <summary>Asks "Delete Message ?" (TeeMsg_SureToDelete); true on Yes.</summary>
        public static bool TeeYesNoDelete(string Message, TControl Owner)
        {
            return System.Windows.Forms.MessageBox.Show("Delete " + Message + " ?", Borland.Vcl.Units.Forms.Application.Title,
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>BaseName followed by the first number no component of AOwner has in its name.</summary>
        public static string TeeGetUniqueName(Component AOwner, string BaseName)
        {
            for (int i = 1; ; i++)
            {
                string Name = BaseName + i;
                bool Used = false;
                if (AOwner != null)
                    for (int j = 0; j < TComponentHelper.get_ComponentCount(AOwner) && !Used; j++)
                        Used = string.Equals((TComponentHelper.get_Components(AOwner, j) as TComponent)?.Name, Name, System.StringComparison.OrdinalIgnoreCase);
                if (!Used) return Name;
            }
        }
    }
}

namespace TeeToolsGallery.Units
{
    public static partial class TeeToolsGallery
    {
        /// <summary>Draws a tool's item of an owner-drawn list box: the background and the item's text.</summary>
        public static void TeeDrawTool(TListBox AList, int Index, TRect Rect, TOwnerDrawState State, TeEngine.TTeeCustomTool ATool)
        {
            AList.Canvas.FillRect(Rect);
            AList.Canvas.TextOut(Rect.Left + 2, Rect.Top + 1, AList.Items.get_Strings(Index));
        }
    }
}
