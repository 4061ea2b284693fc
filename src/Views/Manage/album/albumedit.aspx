<%@ Page Language="C#" Inherits="Views.manage.albumedit" %>
<html>
<head><meta charset="utf-8" /><title>编辑相册</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>编辑相册</h2>
<form method="post" action="/manage/album?web=albumedit&action=edit&id=<%= Model.AlbumID %>">
<input type="hidden" name="albumid" value="<%= Model.AlbumID %>" />
<p>名称：<input name="albumname" value="<%= Html.AttributeEncode(Model.AlbumName) %>" /></p>
<p>创建时间：<input name="addtime" value="<%= Model.AddTime.ToString("yyyy-MM-dd HH:mm:ss") %>" /></p>
<p>密码：<input name="albumpassword" value="<%= Html.AttributeEncode(Model.AlbumPassWord) %>" /></p>
<p>显示：<select name="isshow"><option value="True"<%= Model.IsShow == "True" ? " selected=\"selected\"" : "" %>>是</option><option value="False"<%= Model.IsShow == "False" ? " selected=\"selected\"" : "" %>>否</option></select></p>
<p>描述：<br /><textarea name="albumdesc" rows="4" cols="60"><%= Html.Encode(Model.AlbumDesc) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
