<%@ Page Language="C#" Inherits="Views.manage.linksedit" %>
<html>
<head><meta charset="utf-8" /><title>编辑链接</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<% var link = (Links)Model; %>
<h2>编辑链接</h2>
<form method="post" action="/manage/links?action=edit">
<input type="hidden" name="linkid" value="<%= link.LinkID %>" />
<p>网站名称：<input name="sitename" value="<%= Html.AttributeEncode(link.SiteName) %>" /></p>
<p>网站地址：<input name="siteurl" size="50" value="<%= Html.AttributeEncode(link.SiteUrl) %>" /></p>
<p>Logo地址：<input name="logourl" size="50" value="<%= Html.AttributeEncode(link.LogoUrl) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
