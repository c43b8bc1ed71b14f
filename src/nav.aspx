<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="nav.aspx.cs" Inherits="App_demos_docs_nav" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title></title></head>
<body>
<div style="background:<%= GetColor() %>;padding:8px"><a href="Default.aspx?NodeID=<%= GetID() %>&ID=<%= HttpUtility.UrlEncode(Request.QueryString["ID"]) %>">首页</a></div>
<form id="form1" runat="server">
<h2><asp:Label ID="Label1" runat="server" /></h2>
<ul>
<asp:Repeater ID="Egv" runat="server"><ItemTemplate>
  <li><%# GetTitle(Eval("GeneralID").ToString(), Eval("NodeID").ToString(), Eval("Title").ToString(), Eval("ModelID").ToString()) %></li>
</ItemTemplate></asp:Repeater>
</ul>
</form>
</body>
</html>
