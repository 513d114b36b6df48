// Script of the summary page (TLra_SummaryData.WriteToHTML): a click marks a row of the worst transactions table
// (markRow); its Analyze button asks the summary view to analyse the marked row's transaction in the row's time
// frame (InvokeFlowForProblematicSection), through the "sla_invoke_analyze_tx:" address the view catches.
var markedRow = null;

function markRow(table) {
  var e = window.event, row = e ? (e.target || e.srcElement) : null;
  while (row && row.tagName != "TR") row = row.parentNode;
  if (!row) return;
  if (markedRow) markedRow.style.backgroundColor = "";
  markedRow = row;
  row.style.backgroundColor = "#cce0ff";
}

function InvokeFlowForProblematicSection(table) {
  if (!markedRow) return false;
  window.location.href = "sla_invoke_analyze_tx:valid:" + markedRow.getAttribute("txName") + ":" +
    markedRow.getAttribute("startTime") + ":" + markedRow.getAttribute("endTime");
  return false;
}
