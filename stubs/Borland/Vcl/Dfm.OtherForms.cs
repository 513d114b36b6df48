// Part of the VCL .dfm loader (Borland.Vcl, Classes' global component lookup): a reference to a component of an
// inline frame of the form ("OnlineMsrsTree.ActionExpandAll"), or of another form ("MainForm.ActionStartFlow"),
// found through the form of that name: VCL looks among all the forms; here, among the loading form's owners (a view
// made by the main form as it opens a session) and the main form. A loaded form keeps no name of its own here, so
// the form "MainForm" is the one of class TMainForm, as its .dfm names it.
namespace Borland.Vcl
{
    public static partial class TDfmLoader
    {
        static bool Named(TComponent Form, string Name) { return Form.Name == Name || Form.GetType().Name == "T" + Name; }

        static object GlobalComponent(TComponent Root, string Name)
        {
            int I = Name.IndexOf('.');
            if (I < 0) return null;
            string FormName = Name.Substring(0, I), Member = Name.Substring(I + 1);
            // A component of the form's own (an inline frame) first: "OnlineMsrsTree.ActionExpandAll".
            TComponent Form = Root.GetType().GetField(FormName, Inst)?.GetValue(Root) as TComponent;
            if (Form == null) for (Form = Root; Form != null && !Named(Form, FormName); ) Form = Form.Owner;
            if (Form == null && Units.Forms.Application.MainForm != null && Named(Units.Forms.Application.MainForm, FormName)) Form = Units.Forms.Application.MainForm;
            return Form == null ? null : Form.GetType().GetField(Member, Inst)?.GetValue(Form) ?? Form.FindComponent(Member);
        }
    }
}
