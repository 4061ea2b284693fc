<%@ Page Language="C#" Inherits="Views.manage.adduser" %>
<html>
<head><meta charset="utf-8" /><title>添加用户</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>添加用户</h2>
<form method="post" action="/manage/users?action=add">
<p>用户名：<input name="username" /></p>
<p>密码：<input type="password" name="password" /></p>
<p>昵称：<input name="nickname" /></p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
