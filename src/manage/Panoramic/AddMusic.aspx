<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AddMusic.aspx.cs" Inherits="manage_Panoramic_AddMusic" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>背景音乐</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="TitleLabel" runat="server" Text="添加音乐" /></h2>
        <p>音乐名称：<asp:TextBox ID="musicname" runat="server" /></p>
        <p>音乐地址：<asp:TextBox ID="musicurl" runat="server" Width="400" /></p>
        <p><asp:CheckBox ID="IsTrue" runat="server" Text="启用" /></p>
        <p>
            <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
        </p>
    </form>
</body>
</html>
