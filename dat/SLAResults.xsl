<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the SLA results document (TSLAResultsDocument as the SOAP formatter writes it) into the
     SLA report page: one row per rule with its status, and the time ranges of load rules. Objects
     are linked by href="#ref-n" / id="ref-n"; fields of base classes may carry a "Class_x002B_"
     prefix. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:key name="ref" match="*[@id]" use="concat('#', @id)"/>

  <!-- Text of field $name of object $o. -->
  <xsl:template name="field">
    <xsl:param name="o"/>
    <xsl:param name="name"/>
    <xsl:variable name="f" select="$o/*[local-name() = $name or substring-after(local-name(), '_x002B_') = $name][1]"/>
    <xsl:choose>
      <xsl:when test="$f/@href"><xsl:value-of select="key('ref', $f/@href)"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="$f"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="stylesheet">
    <link rel="stylesheet" type="text/css" href="AnalysisGeneral_Properties.css"/>
  </xsl:template>

  <xsl:template name="led">
    <xsl:param name="status"/>
    <xsl:choose>
      <xsl:when test="$status = 'rsPass'"><img src="led_ok.gif" alt="Pass"/> Pass</xsl:when>
      <xsl:when test="$status = 'rsFail'"><img src="led_error.gif" alt="Fail"/> Fail</xsl:when>
      <xsl:otherwise><img src="led_no_data.gif" alt="No Data"/> No Data</xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template match="/">
    <xsl:variable name="doc" select="//*[local-name() = 'TSLAResultsDocument'][1]"/>
    <html>
      <head>
        <title>SLA Report</title>
        <xsl:call-template name="stylesheet"/>
      </head>
      <body>
        <h1>SLA Report</h1>
        <p>Tracking period: <xsl:call-template name="field"><xsl:with-param name="o" select="$doc"/><xsl:with-param name="name" select="'m_TrackingPeriod'"/></xsl:call-template> sec</p>
        <table border="1" cellspacing="0" cellpadding="3">
          <tr><th>Rule</th><th>Measurement</th><th>Status</th><th>Goal</th><th>Actual</th></tr>
          <xsl:variable name="list" select="key('ref', $doc/*[local-name() = 'm_SLARulesInfoCollection']/@href)"/>
          <xsl:for-each select="key('ref', $list/_items/@href)/item[@href]">
            <xsl:apply-templates select="key('ref', @href)" mode="rule"/>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="*" mode="rule">
    <xsl:variable name="def" select="key('ref', m_RuleDef/@href)"/>
    <xsl:variable name="res" select="key('ref', m_RuleResult/@href)"/>
    <xsl:variable name="uiName"><xsl:call-template name="field"><xsl:with-param name="o" select="$def"/><xsl:with-param name="name" select="'m_RuleUIName'"/></xsl:call-template></xsl:variable>
    <xsl:variable name="ranges" select="key('ref', key('ref', $res/m_TimeRangeCollection/@href)/_items/@href)/item[@href]"/>
    <xsl:variable name="status">
      <xsl:choose>
        <xsl:when test="$res/m_Status"><xsl:value-of select="$res/m_Status"/></xsl:when>
        <xsl:when test="key('ref', $ranges/@href)/*[local-name() = 'm_Status'] = 'rsFail'">rsFail</xsl:when>
        <xsl:when test="key('ref', $ranges/@href)/*[local-name() = 'm_Status'] = 'rsPass'">rsPass</xsl:when>
        <xsl:otherwise>rsNoData</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <tr>
      <td><a name="{translate($uiName, ' ', '')}"/><xsl:call-template name="field"><xsl:with-param name="o" select="."/><xsl:with-param name="name" select="'m_strId'"/></xsl:call-template></td>
      <td><xsl:value-of select="$uiName"/></td>
      <xsl:choose>
        <xsl:when test="m_IsValid = 'false'">
          <td colspan="3">Not valid: <xsl:value-of select="key('ref', m_PrimaryException/@href)/Message"/></td>
        </xsl:when>
        <xsl:otherwise>
          <td><xsl:call-template name="led"><xsl:with-param name="status" select="$status"/></xsl:call-template></td>
          <td><xsl:value-of select="$res/m_GoalValue"/></td>
          <td><xsl:value-of select="$res/m_RealValue"/></td>
        </xsl:otherwise>
      </xsl:choose>
    </tr>
    <xsl:if test="$ranges and not(m_IsValid = 'false')">
      <tr>
        <td colspan="5">
          <table border="1" cellspacing="0" cellpadding="2">
            <tr><th>From (sec)</th><th>To (sec)</th><th>Status</th><th>Actual</th></tr>
            <xsl:for-each select="$ranges">
              <xsl:variable name="r" select="key('ref', @href)"/>
              <tr>
                <td><xsl:call-template name="field"><xsl:with-param name="o" select="$r"/><xsl:with-param name="name" select="'m_PeriodStartInSec'"/></xsl:call-template></td>
                <td><xsl:call-template name="field"><xsl:with-param name="o" select="$r"/><xsl:with-param name="name" select="'m_PeriodEndInSec'"/></xsl:call-template></td>
                <td><xsl:call-template name="led"><xsl:with-param name="status"><xsl:call-template name="field"><xsl:with-param name="o" select="$r"/><xsl:with-param name="name" select="'m_Status'"/></xsl:call-template></xsl:with-param></xsl:call-template></td>
                <td>
                  <xsl:variable name="fmt"><xsl:call-template name="field"><xsl:with-param name="o" select="$r"/><xsl:with-param name="name" select="'m_FormattedActualValue'"/></xsl:call-template></xsl:variable>
                  <xsl:choose>
                    <xsl:when test="string($fmt) != ''"><xsl:value-of select="$fmt"/></xsl:when>
                    <xsl:otherwise><xsl:call-template name="field"><xsl:with-param name="o" select="$r"/><xsl:with-param name="name" select="'m_ActualValue'"/></xsl:call-template></xsl:otherwise>
                  </xsl:choose>
                </td>
              </tr>
            </xsl:for-each>
          </table>
        </td>
      </tr>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
