namespace AlertsConfig
{
    public partial class TAlertsConfigDlg
    {
        /// <summary>
        /// Written from its caller (parseRuleAndPrepareString): a bracketed token of a rule's
        /// condition names a child node of the rule. The first such node becomes the rule's
        /// editable value (shown in an edit box; updateValuesFromEdits writes it back); the text
        /// of the condition from there on goes after the edit box. Any other token is shown as
        /// its node's value, or as written when the rule has no node of that name.
        /// </summary>
        internal void substituteTokenToString(Borland.Vcl.IXMLNode xmlRuleNode, string token, int index, bool bFinished, ref string strTextBefore, ref string strTextAfter, ref bool bUseDialog, ref string strTextEdit)
        {
            Borland.Vcl.IXMLNode TokenNode = xmlRuleNode.GetChildNodes().FindNode(token);
            if (TokenNode != null && !bUseDialog)
            {
                AlertsConfig.Units.AlertsConfig.mapEditsAndNodes[index].xmlValueNode = TokenNode;
                strTextEdit = System.Convert.ToString(TokenNode.GetNodeValue());
                bUseDialog = true;
                return;
            }
            string Text = TokenNode != null ? System.Convert.ToString(TokenNode.GetNodeValue()) : "[" + token + "]";
            if (bUseDialog) strTextAfter = strTextAfter + Text;
            else strTextBefore = strTextBefore + Text;
        }
    }
}
