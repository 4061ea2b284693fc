<%@ Page Language="C#" Inherits="Views.manage.main" %>
<html>
<head><meta charset="utf-8" /><title>管理首页</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<% var user = (UserInfo)ViewData["user"]; %>
<h2>欢迎，<%= Html.Encode(user.NickName) %>（<%= Html.Encode(user.UserName) %>）</h2>
<p>登录次数：<%= user.LoginCount %></p>
<p>最近两次登录相隔：<%= ViewData["datediff"] %></p>
<p>上次登录时间：<%= ViewData["lastlogintime"] %></p>
<h3>最新动态</h3>
<ul>
<% foreach (var art in Model) { %>
<li><a href="<%= art.OtherUrl %>" target="_blank"><%= Html.Encode(art.Title) %></a> <%= art.AddTime.ToString("yyyy-MM-dd HH:mm") %></li>
<% } %>
</ul>
</body>
</html>
