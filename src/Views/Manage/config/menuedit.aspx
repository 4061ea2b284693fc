<%@ Page Language="C#" Inherits="Views.manage.menuedit" %>
<html>
<head><meta charset="utf-8" /><title>编辑栏目</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>编辑栏目</h2>
<form method="post" action="/manage/webinfo?web=menu&action=edit&id=<%= Model.MenuID %>">
<input type="hidden" name="menuid" value="<%= Model.MenuID %>" />
<p>名称：<input name="menuname" value="<%= Html.AttributeEncode(Model.MenuName) %>" /></p>
<p>地址：<input name="menuurl" value="<%= Html.AttributeEncode(Model.MenuUrl) %>" /></p>
<p>排序：<input name="orderid" value="<%= Model.OrderID %>" /></p>
<p>新窗口打开：<select name="isblank"><option value="True"<%= Model.IsBlank == "True" ? " selected=\"selected\"" : "" %>>是</option><option value="False"<%= Model.IsBlank == "False" ? " selected=\"selected\"" : "" %>>否</option></select></p>
<p>显示：<select name="isshow"><option value="True"<%= Model.IsShow == "True" ? " selected=\"selected\"" : "" %>>是</option><option value="False"<%= Model.IsShow == "False" ? " selected=\"selected\"" : "" %>>否</option></select></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
