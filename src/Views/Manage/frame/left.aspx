<%@ Page Language="C#" Inherits="Views.manage.left" %>
<html>
<head><meta charset="utf-8" /><title>菜单</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<ul>
<li><a href="/manage?web=main" target="main">管理首页</a></li>
<li><a href="/manage/config" target="main">网站设置</a></li>
<li><a href="/manage/webinfo?web=menu" target="main">栏目管理</a></li>
<li><a href="/manage/webinfo?web=aboutinfo" target="main">关于页面</a></li>
<li><a href="/manage/webinfo?web=messages" target="main">留言页面</a></li>
<li><a href="/manage/article" target="main">文章管理</a></li>
<li><a href="/manage/article?web=addart" target="main">发表文章</a></li>
<li><a href="/manage/category" target="main">分类管理</a></li>
<li><a href="/manage/tags" target="main">标签管理</a></li>
<li><a href="/manage/comment" target="main">评论管理</a></li>
<li><a href="/manage/messages" target="main">留言管理</a></li>
<li><a href="/manage/music" target="main">音乐管理</a></li>
<li><a href="/manage/album" target="main">相册管理</a></li>
<li><a href="/manage/links" target="main">链接管理</a></li>
<li><a href="/manage/users" target="main">用户管理</a></li>
<li><a href="/manage/themes" target="main">主题管理</a></li>
</ul>
</body>
</html>
