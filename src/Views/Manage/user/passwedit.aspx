<%@ Page Language="C#" Inherits="Views.manage.passwedit" %>
<html>
<head><meta charset="utf-8" /><title>修改密码</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>修改密码</h2>
<form method="post" action="/manage/users?web=passwedit&action=edit">
<p>原密码：<input type="password" name="oldpassw" /></p>
<p>新密码：<input type="password" name="newpassw" /></p>
<p>确认新密码：<input type="password" name="newpassw2" /></p>
<p><input type="submit" value="修改" /></p>
</form>
</body>
</html>
