<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="content.aspx.cs" Inherits="App_content" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title></title></head>
<body>
<div style="background:<%= GetColor() %>;padding:8px"><a href="Default.aspx?NodeID=<%= GetID() %>&ID=<%= HttpUtility.UrlEncode(Request.QueryString["ID"]) %>">首页</a></div>
<h2><asp:Label ID="Titles" runat="server" /></h2>
<div><asp:Label ID="content" runat="server" /></div>
<h3><asp:Label ID="NodeName" runat="server" /></h3>
<ul>
<asp:Repeater ID="Egv" runat="server"><ItemTemplate>
  <li><%# GetTitle(Eval("GeneralID").ToString(), Eval("NodeID").ToString(), Eval("Title").ToString(), Eval("ModelID").ToString()) %></li>
</ItemTemplate></asp:Repeater>
</ul>
</body>
</html>
