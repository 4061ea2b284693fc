<%@ Page Language="C#" Inherits="Views.manage.addphoto" %>
<html>
<head><meta charset="utf-8" /><title>相册照片</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<% var album = (Album)ViewData["album"]; %>
<h2><%= Html.Encode(album.AlbumName) %> 的照片</h2>
<form method="post" enctype="multipart/form-data" action="/manage/album?web=addphoto&action=upload&id=<%= ViewData["albumid"] %>">
<input type="hidden" name="albumid" value="<%= ViewData["albumid"] %>" />
<p>名称：<input name="phoname" />（不填则用文件名）</p>
<p><input type="file" name="file1" /> <input type="file" name="file2" /> <input type="file" name="file3" /></p>
<p>jpg、gif、bmp、png <input type="submit" value="上传" /></p>
</form>
<% foreach (var p in Model) { %>
<div style="display:inline-block;margin:5px;text-align:center">
<img src="/Upload/photos/<%= p.AddTime.ToString("yyyyM") %>/<%= p.PhoUrl %>" width="120" alt="" /><br /><%= Html.Encode(p.PhoName) %><br />
<a href="/manage/album?web=phoedit&id=<%= p.PhoID %>">编辑</a> <a href="/manage/album?web=addphoto&action=delpho&id=<%= p.PhoID %>">删除</a>
</div>
<% } %>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
