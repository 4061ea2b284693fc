<%@ Page Language="C#" Inherits="Views.manage.messages" %>
<html>
<head><meta charset="utf-8" /><title>留言管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>留言管理</h2>
<table>
<tr><th>昵称</th><th>内容</th><th>时间</th><th>操作</th></tr>
<% foreach (var c in Model) { %>
<tr><td><%= c.NickName %></td><td><%= c.Content %></td><td><%= c.AddTime.ToString("yyyy-MM-dd HH:mm") %></td>
<td><a href="/manage/messages?web=view&id=<%= c.MesID %>">查看/回复</a> <a href="/manage/messages?action=del&id=<%= c.MesID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
