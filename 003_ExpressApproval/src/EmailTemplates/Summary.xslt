<?xml version="1.0" encoding="utf-8"?>
<!-- Work item mails (Email.cs): MsgType 1 periodic summary, 2 new item, 3 summary of new items, 4 forwarded item. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/Msg">
    <html><body>
      <h3><xsl:value-of select="AppInfo/ApplicationTitle"/></h3>
      <p>
        <xsl:choose>
          <xsl:when test="MsgType = 4">
            <xsl:value-of select="concat(User/FirstName, ' ', User/LastName)"/> has forwarded this work item to you.
          </xsl:when>
          <xsl:otherwise>
            Dear <xsl:value-of select="concat(User/FirstName, ' ', User/LastName)"/>,
            <xsl:choose>
              <xsl:when test="MsgType = 1">you have <xsl:value-of select="Count"/> work item(s) awaiting your approval (<xsl:value-of select="User/SummaryFrequencyDesc"/> summary).</xsl:when>
              <xsl:when test="MsgType = 2">a new work item requires your approval.</xsl:when>
              <xsl:otherwise>you have <xsl:value-of select="Count"/> new work items to approve.</xsl:otherwise>
            </xsl:choose>
          </xsl:otherwise>
        </xsl:choose>
      </p>
      <xsl:if test="Item">
        <table border="1" cellpadding="3">
          <tr><th>Work item</th><th>Type</th><th>Subject</th><th>Created by</th><th>Created on</th><th>Priority</th><th>Status</th></tr>
          <xsl:for-each select="Item">
            <tr>
              <td><xsl:value-of select="WorkflowItemIdDisplay"/></td>
              <td><xsl:value-of select="WorkflowType"/></td>
              <td><xsl:value-of select="Subject"/></td>
              <td><xsl:value-of select="CreatedBy"/></td>
              <td><xsl:value-of select="CreatedOn"/></td>
              <td><xsl:value-of select="Priority"/></td>
              <td><xsl:value-of select="Status"/></td>
            </tr>
            <xsl:if test="Comments != ''"><tr><td colspan="7">Comments: <xsl:value-of select="Comments"/></td></tr></xsl:if>
          </xsl:for-each>
        </table>
      </xsl:if>
      <p><a href="{SystemInfo/Url}Default.aspx">Open your work list</a></p>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
