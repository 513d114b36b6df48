<?xml version="1.0" encoding="utf-8"?>
<!-- the flow part of the HTML report: the same page without the in-page commands (see FlowReport.xsl). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="FlowReport.xsl"/>
  <xsl:template name="threshold"/>
</xsl:stylesheet>
