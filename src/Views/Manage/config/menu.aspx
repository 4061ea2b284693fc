<%@ Page Language="C#" Inherits="Views.manage.menu" %>
<html>
<head><meta charset="utf-8" /><title>栏目管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>栏目管理</h2>
<p><a href="/manage/webinfo?web=menu&action=addmenu">添加栏目</a></p>
<table>
<tr><th>排序</th><th>名称</th><th>地址</th><th>新窗口</th><th>显示</th><th>操作</th></tr>
<% foreach (var m in Model) { %>
<tr><td><%= m.OrderID %></td><td><%= Html.Encode(m.MenuName) %></td><td><%= Html.Encode(m.MenuUrl) %></td><td><%= m.IsBlank %></td><td><%= m.IsShow %></td>
<td><a href="/manage/webinfo?web=menu&action=editmenu&id=<%= m.MenuID %>">编辑</a> <a href="/manage/webinfo?web=menu&action=del&id=<%= m.MenuID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
