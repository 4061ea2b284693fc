<%@ Page Language="C#" Inherits="Views.manage.tagadd" %>
<html>
<head><meta charset="utf-8" /><title>添加标签</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>添加标签</h2>
<form method="post" action="/manage/tags?web=addtag&action=add">
<p>标签：<input name="tagname" /></p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
