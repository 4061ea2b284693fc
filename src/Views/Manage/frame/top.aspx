<%@ Page Language="C#" Inherits="Views.manage.top" %>
<html>
<head><meta charset="utf-8" /><title>后台管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<b>后台管理</b> | 网站地址：<a href="<%= ViewData["siteurl"] %>" target="_blank"><%= ViewData["siteurl"] %></a>
| 用户：<%= Html.Encode(Request.Cookies["norreria_username"].Value) %> | <a href="/manage/out" target="_top">退出</a>
</body>
</html>
