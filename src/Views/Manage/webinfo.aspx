<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><meta charset="utf-8" /><title>页面信息</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>页面信息</h2>
<ul>
<li><a href="/manage/webinfo?web=menu">栏目管理</a></li>
<li><a href="/manage/webinfo?web=aboutinfo">关于页面</a></li>
<li><a href="/manage/webinfo?web=messages">留言页面</a></li>
</ul>
</body>
</html>
