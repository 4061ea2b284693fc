<%@ Page Language="C#" Inherits="Views.manage.tagedit" %>
<html>
<head><meta charset="utf-8" /><title>编辑标签</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<% var tag = (Tags)Model; %>
<h2>编辑标签</h2>
<form method="post" action="/manage/tags?web=tagedit&action=edit&id=<%= tag.TagID %>">
<input type="hidden" name="tagid" value="<%= tag.TagID %>" />
<p>标签：<input name="tagname" value="<%= Html.AttributeEncode(tag.TagName) %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
