<%@ Application Inherits="BelvaRen.MvcApplication" Language="C#" %>
