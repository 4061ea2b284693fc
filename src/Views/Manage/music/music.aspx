<%@ Page Language="C#" Inherits="Views.manage.music" %>
<html>
<head><meta charset="utf-8" /><title>音乐管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>音乐管理</h2>
<p><a href="/manage/music?action=addmusic">添加音乐</a></p>
<table>
<tr><th>歌名</th><th>歌手</th><th>地址</th><th>操作</th></tr>
<% foreach (var m in Model) { %>
<tr><td><a href="/music/<%= m.OtherUrl %>.html" target="_blank"><%= Html.Encode(m.MusicName) %></a></td><td><%= Html.Encode(m.Artist) %></td><td><%= Html.Encode(m.MusicUrl) %></td>
<td><a href="/manage/music?action=editmusic&musicid=<%= m.MusicID %>">编辑</a> <a href="/manage/music?action=del&musicid=<%= m.MusicID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
