<%@ Page Language="C#" Inherits="Views.manage.phoedit" %>
<html>
<head><meta charset="utf-8" /><title>编辑照片</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>编辑照片</h2>
<img src="/Upload/photos/<%= Model.AddTime.ToString("yyyyM") %>/<%= Model.PhoUrl %>" width="200" alt="" />
<form method="post" action="/manage/album?web=phoedit&action=edit&id=<%= Model.PhoID %>">
<input type="hidden" name="phoid" value="<%= Model.PhoID %>" />
<p>名称：<input name="phoname" value="<%= Html.AttributeEncode(Model.PhoName) %>" /></p>
<p>相册：<%= Html.DropDownList("alblist") %></p>
<p><label><input type="checkbox" name="isheadpic" value="1" /> 设为相册封面</label></p>
<p><input type="submit" value="保存" /></p>
</form>
</body>
</html>
