<%@ Page Language="C#" Inherits="Views.manage.themes" %>
<html>
<head><meta charset="utf-8" /><title>主题管理</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>主题管理</h2>
<% var conf = Builder.BuildConfig().GetConfig(); %>
<p>当前主题：<%= Html.Encode(conf.ThemeName) %>（<%= conf.Theme %>，样式 <%= conf.Style %>）</p>
<table>
<% foreach (var t in Model) { %>
<tr><td><img src="/Template/<%= t.ThemePath %>/<%= t.PicName %>" width="160" alt="<%= Html.AttributeEncode(t.ThemeName) %>" /></td>
<td><b><%= Html.Encode(t.ThemeName) %></b> <%= t.Version %><br />作者：<a href="<%= t.SiteUrl %>"><%= Html.Encode(t.Author) %></a>（<%= Html.Encode(t.Email) %>）<br />发布：<%= t.PubDate %>
<form method="post" action="/manage/themes?action=save">
<input type="hidden" name="theme" value="<%= t.ThemePath %>" />
<input type="hidden" name="themename" value="<%= Html.AttributeEncode(t.ThemeName) %>" />
样式：<input name="style" value="default" size="10" /> <input type="submit" value="应用" />
</form>
<a href="/manage/themes?action=del&theme=<%= Url.Encode(t.ThemePath) %>" onclick="return confirm('删除该主题的文件？')">删除</a></td></tr>
<% } %>
</table>
<%= MD5.BuiderBar(Model, "pager", 5) %>
</body>
</html>
