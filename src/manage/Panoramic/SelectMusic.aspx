<%@ Page Language="C#" AutoEventWireup="true" CodeFile="SelectMusic.aspx.cs" Inherits="manage_Panoramic_SelectMusic" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>选择音乐</title>
    <script type="text/javascript">
        // 把选中的音乐(名称||地址, 逗号分隔)加入添加全景页的音乐列表
        function GotoWirte(rid) {
            if (rid != "") {
                var list = opener.document.getElementById("PanoramicViewList_music");
                var items = rid.split(",");
                for (var i = 0; i < items.length; i++) {
                    list.options.add(new opener.Option(items[i].split("||")[0], items[i], true, true));
                }
            }
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th>选择</th><th>名称</th><th>地址</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><input type="checkbox" name="Item" value="<%# HttpUtility.HtmlAttributeEncode(Eval("MusicName") + "||" + Eval("MusicUrl")) %>" /></td>
                        <td><%# Eval("MusicName") %></td>
                        <td><%# Eval("MusicUrl") %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p><asp:Button ID="Button2" runat="server" Text="确定" OnClick="Button2_Click" /></p>
        <p>
            共<asp:Label ID="Allnum" runat="server" />条
            <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
            <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
            页次：<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页
            每页<asp:Label ID="pagess" runat="server" />条
            转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" />页
        </p>
    </form>
</body>
</html>
