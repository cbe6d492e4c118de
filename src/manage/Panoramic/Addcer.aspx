<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Addcer.aspx.cs" Inherits="manage_Panoramic_Addcer" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>授权</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="TitleLabel" runat="server" Text="添加授权" /></h2>
        <p>域名：<asp:TextBox ID="domain" runat="server" /></p>
        <p>状态：<asp:DropDownList ID="carstart" runat="server">
            <asp:ListItem Value="true" Text="已通过" />
            <asp:ListItem Value="false" Text="未通过" />
            <asp:ListItem Value="none" Text="试用" />
        </asp:DropDownList></p>
        <p>
            <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
        </p>
    </form>
</body>
</html>
