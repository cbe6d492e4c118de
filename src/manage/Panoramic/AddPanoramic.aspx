<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AddPanoramic.aspx.cs" Inherits="manage_Panoramic_AddPanoramic" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>全景</title>
    <script type="text/javascript">
        // 添加时没有调用标签
        function hiddenlabel() {
            window.onload = function () { document.getElementById("callrow").style.display = "none"; };
        }
        function openwin(url) {
            window.open(url, "", "width=500,height=400,scrollbars=yes");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="title" runat="server" Text="添加全景" /></h2>
        <table>
            <tr><td>全景名称：</td><td><asp:TextBox ID="PanoramicName" runat="server" OnTextChanged="PanoramicName_TextChanged" /></td></tr>
            <tr id="callrow"><td>调用标签：</td><td><asp:Label ID="calllabel" runat="server" /></td></tr>
            <tr><td>场景：</td><td><select id="PanoramicViewList_View" runat="server" multiple="true" size="6" style="width:300px"></select>
                <a href="javascript:openwin('CreateView.aspx')">创建场景</a></td></tr>
            <tr><td>背景音乐：</td><td><select id="PanoramicViewList_music" runat="server" multiple="true" size="6" style="width:300px"></select>
                <a href="javascript:openwin('SelectMusic.aspx')">选择音乐</a></td></tr>
            <tr><td></td><td><asp:CheckBox ID="AutoPlayMusic" runat="server" Text="自动播放音乐" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
