<?xml version="1.0" encoding="utf-8"?>
<!-- the Excel form of the findings: the same tables without script, links to the style sheet and in-page commands (see FlowReport.xsl). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="FlowReport.xsl"/>
  <xsl:template name="head"/>
  <xsl:template name="threshold"/>
</xsl:stylesheet>
