<%@ Page Language="C#" Inherits="Views.manage.menuadd" %>
<html>
<head><meta charset="utf-8" /><title>添加栏目</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>添加栏目</h2>
<form method="post" action="/manage/webinfo?web=menu&action=add">
<p>名称：<input name="menuname" /></p>
<p>地址：<input name="menuurl" /></p>
<p>排序：<input name="orderid" value="0" /></p>
<p>新窗口打开：<select name="isblank"><option value="True"<%= "False" == "True" ? " selected=\"selected\"" : "" %>>是</option><option value="False"<%= "False" == "False" ? " selected=\"selected\"" : "" %>>否</option></select></p>
<p>显示：<select name="isshow"><option value="True"<%= "True" == "True" ? " selected=\"selected\"" : "" %>>是</option><option value="False"<%= "True" == "False" ? " selected=\"selected\"" : "" %>>否</option></select></p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
