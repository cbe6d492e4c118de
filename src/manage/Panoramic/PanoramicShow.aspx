<%@ Page Language="C#" AutoEventWireup="true" CodeFile="PanoramicShow.aspx.cs" Inherits="manage_Panoramic_PanoramicShow" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>全景展示</title>
</head>
<body>
    <p>网站：<asp:Literal ID="Literal1" runat="server" /></p>
    <asp:Literal ID="show3d" runat="server" />
</body>
</html>
