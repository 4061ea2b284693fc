<%@ Page Language="C#" Inherits="Views.manage.artadd" %>
<html>
<head><meta charset="utf-8" /><title>发表文章</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>发表文章</h2>
<form method="post" action="?web=addart&action=add">
<p>标题：<input name="title" size="60" /></p>
<p>分类：<%= Html.DropDownList("catelist") %></p>
<p>标签：<input name="tags" size="40" />（用逗号分隔）</p>
<p>自定义地址：<input name="otherurl" />.html</p>
<p>内容：<br /><textarea name="content" rows="15" cols="80"></textarea></p>
<p><input type="submit" value="发表" /></p>
</form>
</body>
</html>
