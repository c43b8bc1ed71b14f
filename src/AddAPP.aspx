<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddAPP.aspx.cs" Inherits="manage_APP_AddAPP" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>应用</title></head>
<body>
<form id="form1" runat="server">
  <h3><asp:Label ID="Label1" runat="server" Text="添加" />应用</h3>
  <p>应用名称：<asp:TextBox ID="TextAppName" runat="server" /> <asp:Label ID="LblMessage" runat="server" /></p>
  <p><label><input type="radio" name="bindtype" id="BindNode" checked="checked" onclick="pick(0)" />绑定栏目</label>
    <asp:DropDownList ID="LstNodes" runat="server" /></p>
  <p><label><input type="radio" name="bindtype" id="BindCon" onclick="pick(1)" />绑定内容 ID</label>
    <asp:TextBox ID="TxtCom" runat="server" onblur="checkCon(this.value)" /> <span id="ConMsg"></span> <asp:Label ID="LblNewMessage" runat="server" /></p>
  <p>缩略图：<asp:TextBox ID="Thumbnails" runat="server" /></p>
  <p>大图：<asp:TextBox ID="Clearimg" runat="server" /></p>
  <p>作者：<asp:TextBox ID="Author" runat="server" /></p>
  <p>描述：<asp:TextBox ID="Description" runat="server" TextMode="MultiLine" /></p>
  <p>颜色：<asp:TextBox ID="ColorDefault" runat="server" /></p>
  <asp:HiddenField ID="Furl" runat="server" /><asp:HiddenField ID="Hids" runat="server" Value="0" />
  <p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <a href="TemplateSetOfficial.aspx">返回列表</a></p>
</form>
<script>
function pick(v) {
    document.getElementById('Hids').value = v;
    document.getElementById(v ? 'BindCon' : 'BindNode').checked = true;
}
if (document.getElementById('Hids').value == '1' || document.getElementById('TxtCom').value) pick(1);
function checkCon(id) {
    if (!id) return;
    var x = new XMLHttpRequest();
    x.open('GET', 'CheckCon.aspx?strtxt=' + encodeURIComponent(id));
    x.onload = function () {
        document.getElementById('ConMsg').innerHTML = x.responseText == 'regok' ? '该内容存在' : '<font color=red>该内容不存在！</font>';
    };
    x.send();
}
</script>
</body>
</html>
