<%@ Page Language="C#" Inherits="Views.manage.category" %>
<html>
<head><meta charset="utf-8" /><title>分类管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>分类管理</h2>
<p><a href="/manage/category?action=addcate">添加分类</a></p>
<table>
<tr><th>名称</th><th>地址</th><th>文章数</th><th>操作</th></tr>
<% foreach (var c in Model) { %>
<tr><td><%= Html.Encode(c.CateName) %></td><td><%= Html.Encode(c.OtherUrl) %></td><td><%= c.ArtCount %></td>
<td><a href="/manage/category?action=editcate&id=<%= c.CateID %>">编辑</a> <a href="/manage/category?action=del&id=<%= c.CateID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
