<%@ Page Language="C#" Inherits="Views.manage.message" %>
<html>
<head><meta charset="utf-8" /><title>提示信息</title><link rel="stylesheet" href="/Content/manage.css" /></head>
<body>
<% string url = ViewData["url"] == null ? "" : ViewData["url"].ToString(); %>
<h3 class="<%= ViewData["z"] %>"><%= (string)ViewData["z"] == "yes" ? "操作成功" : "操作失败" %>：<%= Html.Encode(ViewData["message"]) %></h3>
<% if (url != "") { %>
<meta http-equiv="refresh" content="2;url=<%= Html.AttributeEncode(url) %>" />
<p><a href="<%= Html.AttributeEncode(url) %>">如果浏览器没有跳转，请点这里</a></p>
<% } else { %>
<script type="text/javascript">setTimeout(function () { history.back(); }, 2000);</script>
<p><a href="javascript:history.back()">返回</a></p>
<% } %>
</body>
</html>
