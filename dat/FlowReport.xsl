<?xml version="1.0" encoding="utf-8"?>
<!-- Turns a flow document (TFlowDocument as the SOAP formatter writes it, the .xml beside the .def)
     into the transaction analysis page shown in TFlowReportForm. Objects are linked by
     href="#ref-n" / id="ref-n"; base-class fields may carry a "Class_x002B_" prefix. The page is
     written as well-formed XML: TFlowReportForm reloads it and swaps the parts with the ids
     ObservationsPlaceHolder, ErrorsPlaceHolder, AUTErrorsPlaceHolder, AlertsPlaceHolder and
     AbortedPlaceHolder; links "observationguid:<guid>", "do:ChangeThreshold" and
     "do:RegenerateReport" (with input txtNum) are caught by the form. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" encoding="utf-8" indent="yes"/>
  <xsl:key name="ref" match="*[@id]" use="concat('#', @id)"/>

  <!-- Text of field $name of object $o (inline or by reference). -->
  <xsl:template name="field">
    <xsl:param name="o"/>
    <xsl:param name="name"/>
    <xsl:variable name="f" select="$o/*[local-name() = $name or substring-after(local-name(), '_x002B_') = $name][1]"/>
    <xsl:choose>
      <xsl:when test="$f/@href"><xsl:value-of select="key('ref', $f/@href)"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="$f"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- The objects of type $type held (through lists and arrays) by the objects $nodes. -->
  <xsl:template name="items">
    <xsl:param name="nodes"/>
    <xsl:param name="type"/>
    <xsl:param name="depth" select="4"/>
    <xsl:apply-templates select="$nodes[local-name() = $type]" mode="item"/>
    <xsl:if test="$depth &gt; 0 and $nodes[local-name() != $type]">
      <xsl:call-template name="items">
        <xsl:with-param name="nodes" select="key('ref', $nodes[local-name() != $type]/*/@href)"/>
        <xsl:with-param name="type" select="$type"/>
        <xsl:with-param name="depth" select="$depth - 1"/>
      </xsl:call-template>
    </xsl:if>
  </xsl:template>

  <!-- An error or alert: one cell a plain field. -->
  <xsl:template match="*" mode="item">
    <tr>
      <xsl:for-each select="*[not(@href) and not(@xsi:null)]" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
        <td><xsl:value-of select="."/></td>
      </xsl:for-each>
    </tr>
  </xsl:template>

  <!-- An observation shown in the report: a link back to its graph. -->
  <xsl:template match="*[local-name() = 'TObservation']" mode="item">
    <xsl:variable name="shown"><xsl:call-template name="field"><xsl:with-param name="o" select="."/><xsl:with-param name="name" select="'m_ShownInReport'"/></xsl:call-template></xsl:variable>
    <xsl:if test="$shown = 'true'">
      <xsl:variable name="guid"><xsl:call-template name="field"><xsl:with-param name="o" select="."/><xsl:with-param name="name" select="'m_Guid'"/></xsl:call-template></xsl:variable>
      <tr>
        <td><a href="observationguid:{$guid}"><xsl:call-template name="field"><xsl:with-param name="o" select="."/><xsl:with-param name="name" select="'m_ChartTitle'"/></xsl:call-template></a></td>
        <td><xsl:call-template name="field"><xsl:with-param name="o" select="."/><xsl:with-param name="name" select="'m_ChartGroup'"/></xsl:call-template></td>
        <td><xsl:call-template name="field"><xsl:with-param name="o" select="."/><xsl:with-param name="name" select="'m_SeriesTitle'"/></xsl:call-template></td>
        <td><xsl:value-of select="format-number(m_CorrRate, '0.00')"/></td>
        <td><xsl:value-of select="m_Insufficient"/></td>
      </tr>
    </xsl:if>
  </xsl:template>

  <!-- One part of the findings: the collection in field $name of the findings, in a table. -->
  <xsl:template name="part">
    <xsl:param name="findings"/>
    <xsl:param name="name"/>
    <xsl:param name="type"/>
    <xsl:param name="id"/>
    <xsl:variable name="list" select="key('ref', $findings/*[local-name() = $name]/@href)"/>
    <div id="{$id}PlaceHolder">
      <xsl:if test="$list">
        <h3><xsl:value-of select="$id"/></h3>
        <table border="1" cellspacing="0" cellpadding="3">
          <xsl:if test="$type = 'TObservation'">
            <tr><th>ChartTitle</th><th>ChartGroup</th><th>SeriesTitle</th><th>CorrRate</th><th>Insufficient</th></tr>
          </xsl:if>
          <xsl:call-template name="items">
            <xsl:with-param name="nodes" select="$list"/>
            <xsl:with-param name="type" select="$type"/>
          </xsl:call-template>
        </table>
      </xsl:if>
    </div>
  </xsl:template>

  <xsl:template name="head">
    <link rel="stylesheet" type="text/css" href="AnalysisGeneral_Properties.css"/>
    <script type="text/javascript" src="JSFunctions.js"> </script>
  </xsl:template>

  <xsl:template name="threshold">
    <p><a href="do:ChangeThreshold">ShowLinesWithAtLeastThisCorrRate</a>
      <input type="text" id="txtNum" size="4" value="{round($threshold * 100)}"/> %
      <a href="do:RegenerateReport">RegenerateReport</a></p>
  </xsl:template>

  <xsl:variable name="doc" select="//*[local-name() = 'TFlowDocument'][1]"/>
  <xsl:variable name="inputs" select="key('ref', $doc/*[local-name() = 'm_Inputs' or substring-after(local-name(), '_x002B_') = 'm_Inputs']/@href)"/>
  <xsl:variable name="settings" select="key('ref', $inputs/m_RelevantFlowSettings/@href)"/>
  <xsl:variable name="threshold" select="$settings/ShowLinesWithAtLeastThisCorrRate"/>

  <xsl:template match="/">
    <xsl:variable name="findings" select="key('ref', $doc/m_Findings/@href)"/>
    <xsl:variable name="title"><xsl:call-template name="field"><xsl:with-param name="o" select="$doc"/><xsl:with-param name="name" select="'m_Title'"/></xsl:call-template></xsl:variable>
    <xsl:variable name="saved"><xsl:call-template name="field"><xsl:with-param name="o" select="$doc"/><xsl:with-param name="name" select="'m_LastSavedPath'"/></xsl:call-template></xsl:variable>
    <html>
      <head>
        <title><xsl:value-of select="$title"/></title>
        <xsl:call-template name="head"/>
      </head>
      <body>
        <h2><xsl:value-of select="$title"/></h2>
        <div id="AbortedPlaceHolder">
          <xsl:if test="$doc/m_ProcessingAborted = 'true'"><p>ProcessingAborted</p></xsl:if>
        </div>
        <p><img src="{$saved}.png" alt="{$title}"/></p>
        <table>
          <xsl:for-each select="//*[local-name() = 'TFlowLegendItem']">
            <tr>
              <td><img src="{m_ImageFileName}" alt=""/></td>
              <td style="color: {m_HtmlColor}"><xsl:call-template name="field"><xsl:with-param name="o" select="."/><xsl:with-param name="name" select="'m_Name'"/></xsl:call-template></td>
            </tr>
          </xsl:for-each>
        </table>
        <xsl:call-template name="threshold"/>
        <div id="ObservationsDiv">
          <xsl:call-template name="part">
            <xsl:with-param name="findings" select="$findings"/><xsl:with-param name="name" select="'m_Observations'"/>
            <xsl:with-param name="type" select="'TObservation'"/><xsl:with-param name="id" select="'Observations'"/>
          </xsl:call-template>
        </div>
        <xsl:call-template name="part">
          <xsl:with-param name="findings" select="$findings"/><xsl:with-param name="name" select="'m_AUTErrors'"/>
          <xsl:with-param name="type" select="'TAUTSummaryError'"/><xsl:with-param name="id" select="'AUTErrors'"/>
        </xsl:call-template>
        <xsl:call-template name="part">
          <xsl:with-param name="findings" select="$findings"/><xsl:with-param name="name" select="'m_Errors'"/>
          <xsl:with-param name="type" select="'TScenarioSummaryError'"/><xsl:with-param name="id" select="'Errors'"/>
        </xsl:call-template>
        <xsl:call-template name="part">
          <xsl:with-param name="findings" select="$findings"/><xsl:with-param name="name" select="'m_Alerts'"/>
          <xsl:with-param name="type" select="'TScenarioSummaryError'"/><xsl:with-param name="id" select="'Alerts'"/>
        </xsl:call-template>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
