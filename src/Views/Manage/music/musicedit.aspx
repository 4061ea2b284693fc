<%@ Page Language="C#" Inherits="Views.manage.musicedit" %>
<html>
<head><meta charset="utf-8" /><title>编辑音乐</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<% var music = (Music)Model; %>
<h2>编辑音乐</h2>
<form method="post" action="/manage/music?action=edit">
<input type="hidden" name="musicid" value="<%= music.MusicID %>" />
<p>歌名：<input name="musicname" value="<%= Html.AttributeEncode(music.MusicName) %>" /></p>
<p>歌手：<input name="artist" value="<%= Html.AttributeEncode(music.Artist) %>" /></p>
<p>地址：<input name="musicurl" size="50" value="<%= Html.AttributeEncode(music.MusicUrl) %>" /></p>
<p>自定义地址：<input name="otherurl" value="<%= Html.AttributeEncode(music.OtherUrl) %>" />.html</p>
<p>歌词：<br /><textarea name="lyric" rows="10" cols="60"><%= Html.Encode(music.Lyric) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
