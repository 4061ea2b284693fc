<%@ Page Language="C#" Inherits="Views.manage.about" %>
<html>
<head><meta charset="utf-8" /><title>关于页面</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>关于页面</h2>
<form method="post" action="/manage/webinfo?web=aboutinfo&action=save">
<p>标题：<input name="aboutname" value="<%= Html.AttributeEncode(Model.AboutName) %>" /></p>
<p><textarea name="aboutcontent" rows="12" cols="80"><%= Html.Encode(Model.AboutContent) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
