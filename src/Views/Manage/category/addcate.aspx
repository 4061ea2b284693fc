<%@ Page Language="C#" Inherits="Views.manage.addcate" %>
<html>
<head><meta charset="utf-8" /><title>添加分类</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>添加分类</h2>
<form method="post" action="/manage/category?action=add">
<p>名称：<input name="catename" /></p>
<p>地址：<input name="otherurl" />.html</p>
<p>排序：<input name="orderid" /></p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
