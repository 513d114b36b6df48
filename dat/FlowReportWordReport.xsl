<?xml version="1.0" encoding="utf-8"?>
<!-- the flow part of the Word report: the same page without script and in-page commands (see FlowReport.xsl). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="FlowReport.xsl"/>
  <xsl:template name="head">
    <link rel="stylesheet" type="text/css" href="AnalysisWord_Properties.css"/>
  </xsl:template>
  <xsl:template name="threshold"/>
</xsl:stylesheet>
