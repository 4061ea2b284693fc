<%@ Page Language="C#" Inherits="Views.manage.map" %>
<html>
<head><meta charset="utf-8" /><title>贴图相册文件</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>贴图相册文件</h2>
<% var albums = Builder.BuildAlbum().GetAlbumList(1); %>
<% foreach (var p in Builder.BuildPhotos().GetMapList(1)) { %>
<div style="display:inline-block;margin:5px;text-align:center">
<img src="/Upload/photos/map/<%= p.PhoUrl %>" width="120" alt="" /><br /><%= p.PhoUrl %><br />
<a href="/manage/album?web=map&action=delpho&url=<%= Url.Encode(p.PhoUrl) %>">删除</a>
<form method="get" action="/manage/album">
<input type="hidden" name="web" value="map" /><input type="hidden" name="action" value="setheadpic" /><input type="hidden" name="url" value="<%= p.PhoUrl %>" />
<select name="id"><% foreach (var a in albums) { %><option value="<%= a.AlbumID %>"><%= Html.Encode(a.AlbumName) %></option><% } %></select>
<input type="submit" value="设为封面" />
</form>
</div>
<% } %>
</body>
</html>
