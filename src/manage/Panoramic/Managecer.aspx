<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Managecer.aspx.cs" Inherits="manage_Panoramic_Managecer" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>授权管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>授权管理</h2>
        <p>
            域名：<input type="text" name="keyworld" value="<%: keyworldtxt %>" />
            <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
            <a href="Addcer.aspx?menu=add">添加授权</a>
        </p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th>域名</th><th>日期</th><th>状态</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("domain") %></td>
                        <td><%# Eval("exp") %></td>
                        <td><%# getsatrt(Eval("start").ToString(), Eval("exp").ToString()) %></td>
                        <td><a href="?menu=inline&amp;file=<%# Server.UrlEncode(Eval("filename").ToString()) %>"><%# getbottonname(Eval("start").ToString()) %></a>
                            <a href="?menu=try&amp;file=<%# Server.UrlEncode(Eval("filename").ToString()) %>">试用</a>
                            <a href="Addcer.aspx?menu=edit&amp;file=<%# Server.UrlEncode(Eval("filename").ToString()) %>">修改</a>
                            <a href="?menu=delete&amp;file=<%# Server.UrlEncode(Eval("filename").ToString()) %>" onclick="return confirm('确定删除?');">删除</a></td>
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
            (<asp:Label ID="pagess" runat="server" />)
            转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />页
        </p>
    </form>
</body>
</html>
