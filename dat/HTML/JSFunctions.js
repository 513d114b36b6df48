// Script of the flow report page (FlowReport.xsl): TFlowReportForm.RefreshPart calls
// setObservationsDivMaxHeight after it replaces a part, to keep the observations area inside the window.
function setObservationsDivMaxHeight(div) {
  if (!div) return;
  var height = document.body.clientHeight - div.offsetTop - 20;
  if (height > 100) {
    div.style.maxHeight = height + "px";
    div.style.overflow = "auto";
  }
}
