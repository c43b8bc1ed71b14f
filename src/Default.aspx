<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="App_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title></title></head>
<body>
<div style="background:<%= GetColor() %>;padding:8px"><a href="Default.aspx?NodeID=<%= GetID() %>&ID=<%= HttpUtility.UrlEncode(Request.QueryString["ID"]) %>">首页</a></div>
<h2><asp:Label ID="Label1" runat="server" /></h2>
<ul>
<asp:Repeater ID="nodeRepeater" runat="server"><ItemTemplate>
  <li><a href='nav.aspx?NodeID=<%# Eval("NodeID") %>&ID=<%# HttpUtility.UrlEncode(Request.QueryString["ID"]) %>'><%# HttpUtility.HtmlEncode(Eval("NodeName").ToString()) %></a></li>
</ItemTemplate></asp:Repeater>
</ul>
</body>
</html>
