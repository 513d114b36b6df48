/*
 * Writes the SLA results form's user notes into the report: when that form is open, each note line
 * gets a CRLF and the joined text goes into the parent section's paragraph node. InsertInst sets
 * the instance id to "SLAResultsNotes" before the base insertion runs. ProcessInst does nothing
 * unless AssignNodeReturnErrorCode returns 0.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace RG_SLAResultsNotesIP {
[TUnitName("RG_SLAResultsNotesIP")]
public class TRG_SLAResultsNotesIP : RG_IPBase.TRG_IPBase, RG_NetIntfIPs.IRG_SLAResultsNotesIP, RCW_ReportGeneratorLib.IRG_InstProcessor
{
	protected internal override void InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
	{
		// Assigned before the base call, so the id is already set while base InsertInst runs.
		InstId = "SLAResultsNotes";
		base.InsertInst(Parent, Data);
	}

	public void ProcessInst(object Node)
	{
		string LText = default(string);
		if (AssignNodeReturnErrorCode(Node) == 0)
		{
			if (MainUnit.Units.MainUnit.MainForm != null && MainUnit.Units.MainUnit.MainForm.IsSLAResultsFormOpen())
			{
				int LLast;
				Borland.Vcl.TStringList LNotes;
				SLAResultsForm.TSLAResultsForm _with1 = MainUnit.Units.MainUnit.MainForm.SLAResultsFrm;
				LNotes = _with1.GetTabUserNotes();
				if (LNotes != null)
				{
					LLast = LNotes.Count - 1;
					for (int LIdx = 0; LIdx <= LLast; LIdx++)
					{
						// Each line gets a CRLF, the last one included; notes "a" and "b" give
						// "a\r\nb\r\n".
						LText = LText + LNotes.get_Strings(LIdx) + "\r\n";
					}
					((IXMLNode)ParentSection.Para).SetText(LText);
				}
				// Runs whenever the form is open, even when GetTabUserNotes returned null and no
				// text was set.
				ReleaseNode();
			}
		}
	}

	static TRG_SLAResultsNotesIP()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.RG_SLAResultsNotesIP).TypeHandle);
	}
}

}
