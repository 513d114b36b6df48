<?xml version="1.0" encoding="utf-8"?>
<!-- The SLA results as a part of the Word report: the same table as SLAResults.xsl, with the
     Word report stylesheet. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="SLAResults.xsl"/>
  <xsl:template name="stylesheet">
    <link rel="stylesheet" type="text/css" href="AnalysisWord_Properties.css"/>
  </xsl:template>
</xsl:stylesheet>
