<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TemplateSetOfficial.aspx.cs" Inherits="App_TemplateSetOfficial" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>应用管理</title></head>
<body>
<p><a href="AddAPP.aspx">添加应用</a></p>
<table width="100%" border="0" cellpadding="0" cellspacing="0">
  <asp:Literal ID="templatelist" runat="server" />
</table>
<form id="form1" runat="server">
  <p>共 <asp:Label ID="Allnum" runat="server" /> 个应用
    <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Prevpage" runat="server" />
    <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
    页次：<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页
    转到第<asp:DropDownList ID="DropDownList1" runat="server" onchange="location.href='?CurrentPage='+this.value" />页</p>
</form>
</body>
</html>
