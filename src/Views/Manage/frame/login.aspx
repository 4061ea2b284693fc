<%@ Page Language="C#" Inherits="Views.manage.login" %>
<html>
<head><meta charset="utf-8" /><title>后台登录</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>后台登录</h2>
<p class="no"><%= ViewData["msg"] %></p>
<form method="post" action="/manage/login?action=login">
<p>用户名：<input name="username" /></p>
<p>密　码：<input type="password" name="password" /></p>
<p>验证码：<input name="checkcode" size="6" /> <img src="/CheckCode.aspx" alt="验证码" onclick="this.src='/CheckCode.aspx?'+Math.random()" /></p>
<p>保存：<select name="savetime"><option value="">不保存</option><option value="day">一天</option><option value="month">一个月</option><option value="year">一年</option></select></p>
<p><input type="submit" value="登录" /></p>
</form>
</body>
</html>
