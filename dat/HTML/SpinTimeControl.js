// Script linked by the summary page (TLra_SummaryData.WriteToHTML); the page calls none of its functions.
