<%@ Page Language="C#" Inherits="Views.manage.mesview" %>
<html>
<head><meta charset="utf-8" /><title>查看留言</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>查看留言</h2>
<p><%= Model.NickName %>（<%= Model.Email %>，<%= Model.SiteUrl %>）于 <%= Model.AddTime.ToString("yyyy-MM-dd HH:mm") %>：</p>
<p><%= Model.Content %></p>
<% if (Builder.BuildMesReply().GetIsReply(Model.MesID) > 0) { var reply = Builder.BuildMesReply().GetReply(Model.MesID); %>
<p class="yes">回复：<%= Html.Encode(reply.Content) %> <a href="/manage/messages?web=view&id=<%= Model.MesID %>&action=del&repid=<%= reply.RepID %>">删除回复</a></p>
<% } %>
<form method="post" action="/manage/messages?web=view&id=<%= Model.MesID %>&action=addrep">
<p><textarea name="repcontent" rows="5" cols="60"></textarea></p>
<p><input type="submit" value="回复" /></p>
</form>
<p><a href="/manage/messages">返回列表</a></p>
</body>
</html>
