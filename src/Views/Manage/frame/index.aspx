<%@ Page Language="C#" Inherits="Views.manage.index" %>
<html>
<head><meta charset="utf-8" /><title>后台管理</title></head>
<frameset rows="60,*">
<frame src="/manage?web=top" name="top" />
<frameset cols="180,*">
<frame src="/manage?web=left" name="left" />
<frame src="/manage?web=main" name="main" />
</frameset>
</frameset>
</html>
