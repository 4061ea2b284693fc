<%@ Page Language="C#" Inherits="Views.manage.useredit" %>
<html>
<head><meta charset="utf-8" /><title>编辑用户</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<% var user = (UserInfo)Model; %>
<h2>编辑用户</h2>
<form method="post" action="/manage/users?web=useredit&action=edit">
<input type="hidden" name="username" value="<%= Html.AttributeEncode(user.UserName) %>" />
<p>用户名：<%= Html.Encode(user.UserName) %></p>
<p>昵称：<input name="nickname" value="<%= Html.AttributeEncode(user.NickName) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
