<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MusicManage.aspx.cs" Inherits="manage_Panoramic_MusicManage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>音乐管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>音乐管理</h2>
        <p><a href="AddMusic.aspx">添加音乐</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th>名称</th><th>地址</th><th>启用</th><th>添加时间</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("MusicName") %></td>
                        <td><%# Eval("MusicUrl") %></td>
                        <td><%# Eval("IsTrue").ToString() == "1" ? "是" : "否" %></td>
                        <td><%# Eval("AddTime") %></td>
                        <td><a href="AddMusic.aspx?menu=edit&amp;id=<%# Eval("id") %>">修改</a>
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
            转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" />页
        </p>
    </form>
</body>
</html>
