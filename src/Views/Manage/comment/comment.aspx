<%@ Page Language="C#" Inherits="Views.manage.comment" %>
<html>
<head><meta charset="utf-8" /><title>评论管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>评论管理</h2>
<table>
<tr><th>昵称</th><th>内容</th><th>时间</th><th>文章</th><th>操作</th></tr>
<% foreach (var c in Model) { %>
<tr><td><%= c.NickName %></td><td><%= c.Content %></td><td><%= c.AddTime.ToString("yyyy-MM-dd HH:mm") %></td><td><a href="/article/<%= c.ArtOtherUrl %>.html" target="_blank">文章</a></td>
<td><a href="/manage/comment?web=view&id=<%= c.ComID %>">查看/回复</a> <a href="/manage/comment?action=del&id=<%= c.ComID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
