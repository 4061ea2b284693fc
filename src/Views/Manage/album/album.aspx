<%@ Page Language="C#" Inherits="Views.manage.album" %>
<html>
<head><meta charset="utf-8" /><title>相册管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>相册管理</h2>
<p><a href="/manage/album?web=addalbum">添加相册</a> | <a href="/manage/album?web=map">贴图相册文件</a></p>
<table>
<tr><th>封面</th><th>相册</th><th>照片数</th><th>操作</th></tr>
<% foreach (var a in Model) { %>
<tr><td><img src="/Upload/photos/<%= a.HeadPic %>" width="80" alt="" /></td><td><%= Html.Encode(a.AlbumName) %></td><td><%= a.PhoCount %></td>
<td><a href="/manage/album?web=addphoto&id=<%= a.AlbumID %>">照片</a> <a href="/manage/album?web=albumedit&id=<%= a.AlbumID %>">编辑</a> <a href="/manage/album?action=del&id=<%= a.AlbumID %>">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
