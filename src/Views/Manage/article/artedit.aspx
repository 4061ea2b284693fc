<%@ Page Language="C#" Inherits="Views.manage.artedit" %>
<html>
<head><meta charset="utf-8" /><title>编辑文章</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>编辑文章</h2>
<form method="post" action="/manage/article?web=editart&action=edit&id=<%= Model.ArtID %>">
<input type="hidden" name="artid" value="<%= Model.ArtID %>" />
<p>标题：<input name="title" size="60" value="<%= Html.AttributeEncode(Model.Title) %>" /></p>
<p>分类：<%= Html.DropDownList("catelist") %></p>
<p>标签：<input name="tags" size="40" value="<%= Html.AttributeEncode(Model.Tags) %>" />（用逗号分隔）</p>
<p>自定义地址：<input name="otherurl" value="<%= Html.AttributeEncode(Model.OtherUrl) %>" />.html</p>
<p>发表时间：<input name="addtime" value="<%= Model.AddTime.ToString("yyyy-MM-dd HH:mm:ss") %>" /></p>
<p>内容：<br /><textarea name="content" rows="15" cols="80"><%= Html.Encode(Model.Content) %></textarea></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
