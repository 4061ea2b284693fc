<%@ Page Language="C#" Inherits="Views.manage.editcate" %>
<html>
<head><meta charset="utf-8" /><title>编辑分类</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<% var cate = (Category)Model; %>
<h2>编辑分类</h2>
<form method="post" action="/manage/category?action=edit">
<input type="hidden" name="cateid" value="<%= cate.CateID %>" />
<p>名称：<input name="catename" value="<%= Html.AttributeEncode(cate.CateName) %>" /></p>
<p>地址：<input name="otherurl" value="<%= Html.AttributeEncode(cate.OtherUrl) %>" />.html</p>
<p>排序：<input name="orderid" value="<%= cate.OrderID %>" /></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
