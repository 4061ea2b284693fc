<%@ Page Language="C#" AutoEventWireup="true" Inherits="checkcode" %>
