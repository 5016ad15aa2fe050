<?xml version="1.0" encoding="utf-8"?>
<!-- Purchase order: Confirmation to the creator (MsgType 1 approved, 2 rejected) (Email.cs); the document's fields are listed as sent. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/Msg">
    <html><body>
      <p>Dear <xsl:value-of select="SAPUser/FullName"/>,</p>
      <p>Purchase order <xsl:value-of select="PO[1]/PONumber"/> has been <xsl:choose><xsl:when test="MsgType = 1">approved</xsl:when><xsl:otherwise>rejected</xsl:otherwise></xsl:choose>.</p>
      <xsl:for-each select="PO">
        <table border="1" cellpadding="3">
          <xsl:for-each select="*"><tr><th align="left"><xsl:value-of select="local-name()"/></th><td><xsl:value-of select="."/></td></tr></xsl:for-each>
        </table>
      </xsl:for-each>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
