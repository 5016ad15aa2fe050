<?xml version="1.0" encoding="utf-8"?>
<!-- Purchase requisition: Clarification request to the creator (Email.cs); the document's fields are listed as sent. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/Msg">
    <html><body>
      <p>Clarification is requested on purchase requisition <xsl:value-of select="PR[1]/PRNumber"/>.</p>
      <xsl:for-each select="PR">
        <table border="1" cellpadding="3">
          <xsl:for-each select="*"><tr><th align="left"><xsl:value-of select="local-name()"/></th><td><xsl:value-of select="."/></td></tr></xsl:for-each>
        </table>
      </xsl:for-each>
      <xsl:if test="Comments != ''"><p>Comments: <xsl:value-of select="Comments"/></p></xsl:if>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
