<?xml version="1.0" encoding="utf-8"?>
<!-- The template store list (the update server's TemplateStoreroom.xml, read into a DataSet).
     Installed templates come with Address = 1; the others link to DownTemplate.aspx. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/">
    <table>
      <tr><th>模版名称</th><th>说明</th><th>预览</th><th>操作</th></tr>
      <xsl:for-each select="*/Template">
        <tr>
          <td><xsl:value-of select="TemplateName" /></td>
          <td><xsl:value-of select="Explain" /></td>
          <td><a href="{Preview}" target="_blank"><img src="{Image}" alt="{TemplateName}" width="150" /></a></td>
          <td>
            <xsl:choose>
              <xsl:when test="Address = '1'">已安装</xsl:when>
              <xsl:otherwise><a href="DownTemplate.aspx?path={Path}">下载安装</a></xsl:otherwise>
            </xsl:choose>
          </td>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>
