<%@ Page Language="C#" Inherits="Views.manage.messagesinfo" %>
<html>
<head><meta charset="utf-8" /><title>留言页面</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>留言页面</h2>
<form method="post" action="/manage/webinfo?web=messages&action=save">
<p>标题：<input name="mesname" value="<%= Html.AttributeEncode(Model.MesName) %>" /></p>
<p><textarea name="mescontent" rows="12" cols="80"><%= Html.Encode(Model.MesContent) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
