<?xml version="1.0" encoding="utf-8"?>
<!-- Shopping cart: Confirmation to the creator (MsgType 1 approved, 2 rejected) (Email.cs); the document's fields are listed as sent. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/Msg">
    <html><body>
      <p>Dear <xsl:value-of select="SAPUser/FullName"/>,</p>
      <p>Shopping cart <xsl:value-of select="SC[1]/ShoppingCartId"/> has been <xsl:choose><xsl:when test="MsgType = 1">approved</xsl:when><xsl:otherwise>rejected</xsl:otherwise></xsl:choose>.</p>
      <xsl:for-each select="SC">
        <table border="1" cellpadding="3">
          <xsl:for-each select="*"><tr><th align="left"><xsl:value-of select="local-name()"/></th><td><xsl:value-of select="."/></td></tr></xsl:for-each>
        </table>
      </xsl:for-each>
      <xsl:if test="Comments != ''"><p>Comments: <xsl:value-of select="Comments"/></p></xsl:if>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
