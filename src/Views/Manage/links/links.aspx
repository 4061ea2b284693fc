<%@ Page Language="C#" Inherits="Views.manage.links" %>
<html>
<head><meta charset="utf-8" /><title>链接管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>链接管理</h2>
<p><a href="/manage/links?action=addlinks">添加链接</a></p>
<table>
<tr><th>网站</th><th>地址</th><th>Logo</th><th>操作</th></tr>
<% foreach (var l in Model) { %>
<tr><td><%= Html.Encode(l.SiteName) %></td><td><%= Html.Encode(l.SiteUrl) %></td><td><%= Html.Encode(l.LogoUrl) %></td>
<td><a href="/manage/links?action=editlinks&linkid=<%= l.LinkID %>">编辑</a> <a href="/manage/links?action=del&id=<%= l.LinkID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
