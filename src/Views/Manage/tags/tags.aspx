<%@ Page Language="C#" Inherits="Views.manage.tags" %>
<html>
<head><meta charset="utf-8" /><title>标签管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>标签管理</h2>
<p><a href="/manage/tags?web=addtag">添加标签</a></p>
<table>
<tr><th>标签</th><th>文章数</th><th>操作</th></tr>
<% foreach (var t in Model) { %>
<tr><td><%= Html.Encode(t.TagName) %></td><td><%= t.ArtCount %></td>
<td><a href="/manage/tags?web=tagedit&id=<%= t.TagID %>">编辑</a> <a href="/manage/tags?action=del&id=<%= t.TagID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
