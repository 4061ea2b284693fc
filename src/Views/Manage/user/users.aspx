<%@ Page Language="C#" Inherits="Views.manage.users" %>
<html>
<head><meta charset="utf-8" /><title>用户管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>用户管理</h2>
<p><a href="/manage/users?action=adduser">添加用户</a> | <a href="/manage/users?web=passwedit">修改我的密码</a></p>
<table>
<tr><th>用户名</th><th>昵称</th><th>登录次数</th><th>操作</th></tr>
<% foreach (var u in Model) { %>
<tr><td><%= Html.Encode(u.UserName) %></td><td><%= Html.Encode(u.NickName) %></td><td><%= u.LoginCount %></td>
<td><a href="/manage/users?web=useredit&username=<%= Url.Encode(u.UserName) %>">编辑</a> <a href="/manage/users?action=del&id=<%= u.UserID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
