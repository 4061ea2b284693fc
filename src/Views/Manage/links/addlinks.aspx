<%@ Page Language="C#" Inherits="Views.manage.addlinks" %>
<html>
<head><meta charset="utf-8" /><title>添加链接</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<h2>添加链接</h2>
<form method="post" action="/manage/links?action=add">
<p>网站名称：<input name="sitename" /></p>
<p>网站地址：<input name="siteurl" size="50" /></p>
<p>Logo地址：<input name="logourl" size="50" />（可不填）</p>
<p><input type="submit" value="添加" /></p>
</form>
</body>
</html>
