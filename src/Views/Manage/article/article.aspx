<%@ Page Language="C#" Inherits="Views.manage.article" %>
<html>
<head><meta charset="utf-8" /><title>文章管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>文章管理</h2>
<p><a href="/manage/article?web=addart">发表文章</a></p>
<table>
<tr><th>标题</th><th>分类</th><th>时间</th><th>阅读</th><th>评论</th><th>操作</th></tr>
<% foreach (var art in Model) { %>
<tr><td><a href="/article/<%= art.OtherUrl %>.html" target="_blank"><%= Html.Encode(art.Title) %></a></td><td><%= Html.Encode(art.CateName) %></td>
<td><%= art.AddTime.ToString("yyyy-MM-dd HH:mm") %></td><td><%= art.Click %></td><td><%= art.ComCount %></td>
<td><a href="/manage/article?web=editart&id=<%= art.ArtID %>">编辑</a> <a href="/manage/article?action=del&id=<%= art.ArtID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
