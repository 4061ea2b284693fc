<%@ Page Language="C#" Inherits="Views.manage.comview" %>
<html>
<head><meta charset="utf-8" /><title>查看评论</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>查看评论</h2>
<p><%= Model.NickName %>（<%= Model.Email %>，<%= Model.SiteUrl %>）于 <%= Model.AddTime.ToString("yyyy-MM-dd HH:mm") %>：</p>
<p><%= Model.Content %></p>
<% if (Builder.BuildComReply().GetIsReply(Model.ComID) > 0) { var reply = Builder.BuildComReply().GetReply(Model.ComID); %>
<p class="yes">回复：<%= Html.Encode(reply.Content) %> <a href="/manage/comment?web=view&id=<%= Model.ComID %>&action=del&repid=<%= reply.RepID %>">删除回复</a></p>
<% } %>
<form method="post" action="/manage/comment?web=view&id=<%= Model.ComID %>&action=addrep">
<p><textarea name="repcontent" rows="5" cols="60"></textarea></p>
<p><input type="submit" value="回复" /></p>
</form>
<p><a href="/manage/comment">返回列表</a></p>
</body>
</html>
