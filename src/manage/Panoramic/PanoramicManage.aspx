<%@ Page Language="C#" AutoEventWireup="true" CodeFile="PanoramicManage.aspx.cs" Inherits="manage_Panoramic_PanoramicManage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>全景管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>全景管理</h2>
        <p><a href="AddPanoramic.aspx">添加全景</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th>名称</th><th>添加时间</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("PanoramicName") %></td>
                        <td><%# Eval("Addtime") %></td>
                        <td><a href="PanoramicShow.aspx?id=<%# Eval("id") %>" target="_blank">预览</a>
                            <a href="AddPanoramic.aspx?menu=edit&amp;id=<%# Eval("id") %>">修改</a>
                            <a href="?menu=delete&amp;id=<%# Eval("id") %>&amp;token=<%# admin.GetToken() %>" onclick="return confirm('确定删除?');">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p>
            共<asp:Label ID="Allnum" runat="server" />条
            <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
            <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
            页次：<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页
            每页<asp:TextBox ID="txtPage" runat="server" Width="30" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" />条
            转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />页
        </p>
    </form>
</body>
</html>
