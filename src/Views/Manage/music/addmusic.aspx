<%@ Page Language="C#" Inherits="Views.manage.addmusic" %>
<html>
<head><meta charset="utf-8" /><title>添加音乐</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>添加音乐</h2>
<form method="post" action="/manage/music?action=add">
<p>歌名：<input name="musicname" /></p>
<p>歌手：<input name="artist" /></p>
<p>地址：<input name="musicurl" size="50" /></p>
<p>歌词：<br /><textarea name="lyric" rows="10" cols="60"></textarea></p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
