<%@ Page Language="C#" Inherits="Views.manage.addalbum" %>
<html>
<head><meta charset="utf-8" /><title>添加相册</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>添加相册</h2>
<form method="post" action="/manage/album?web=addalbum&action=add">
<p>名称：<input name="albumname" /></p>
<p>密码：<input name="albumpassword" />（不填则公开）</p>
<p>显示：<select name="isshow"><option value="True"<%= "True" == "True" ? " selected=\"selected\"" : "" %>>是</option><option value="False"<%= "True" == "False" ? " selected=\"selected\"" : "" %>>否</option></select></p>
<p>描述：<br /><textarea name="albumdesc" rows="4" cols="60"></textarea></p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
