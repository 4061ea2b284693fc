<%@ Page Language="C#" Inherits="Views.manage.config" %>
<html>
<head><meta charset="utf-8" /><title>网站设置</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>网站设置</h2>
<form method="post" action="/manage/config?action=save">
<p>网站名称：<input name="sitename" value="<%= Html.AttributeEncode(Model.SiteName) %>" /></p>
<p>网站标题：<input name="sitetitle" value="<%= Html.AttributeEncode(Model.SiteTitle) %>" /></p>
<p>网站地址：<input name="siteurl" value="<%= Html.AttributeEncode(Model.SiteUrl) %>" /></p>
<p>网站介绍：<input name="sitedesc" value="<%= Html.AttributeEncode(Model.SiteDesc) %>" /></p>
<p>关键词：<input name="keywords" value="<%= Html.AttributeEncode(Model.KeyWords) %>" /></p>
<p>描述：<input name="description" value="<%= Html.AttributeEncode(Model.Description) %>" /></p>
<p>管理员：<input name="sitemaster" value="<%= Html.AttributeEncode(Model.SiteMaster) %>" /></p>
<p>版权：<input name="copyright" value="<%= Html.AttributeEncode(Model.CopyRight) %>" /></p>
<p>备案号：<input name="icpcode" value="<%= Html.AttributeEncode(Model.IcpCode) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
