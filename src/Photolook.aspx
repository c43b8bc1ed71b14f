<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Photolook.aspx.cs" Inherits="App_PhotoLook" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title></title></head>
<body>
<div style="background:<%= GetColor() %>;padding:8px"><a href="Default.aspx?NodeID=<%= GetID() %>&ID=<%= HttpUtility.UrlEncode(Request.QueryString["ID"]) %>">首页</a></div>
<form id="form1" runat="server">
<h2><asp:Label ID="labTitle" runat="server" /></h2>
<asp:DetailsView ID="DetailsView1" runat="server" />
<asp:HiddenField ID="HdnModelID" runat="server" />
</form>
</body>
</html>
