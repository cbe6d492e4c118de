<%@ Page Language="C#" AutoEventWireup="true" CodeFile="CreateView.aspx.cs" Inherits="manage_Panoramic_CreateView" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>创建场景</title>
    <script type="text/javascript">
        // 场景存为XML, 名称和地址中的 & < > 要转义
        function escapexml(text) {
            return text.replace(/&/g, "&amp;").replace(/</g, "&lt;").replace(/>/g, "&gt;");
        }
        // 把场景加入添加全景页的场景列表
        function AddView() {
            var name = document.getElementById("ScanName").value;
            var url = document.getElementById("ScanUrl").value;
            var value = "<ScanName>" + escapexml(name) + "</ScanName><ScanUrl>" + escapexml(url) + "</ScanUrl>";
            opener.document.getElementById("PanoramicViewList_View").options.add(new opener.Option(name, value, true, true));
            window.close();
        }
    </script>
</head>
<body>
    <h2>创建场景</h2>
    <p>场景名称：<input type="text" id="ScanName" /></p>
    <p>全景图片地址：<input type="text" id="ScanUrl" size="50" /></p>
    <p><input type="button" value="确定" onclick="AddView()" /></p>
</body>
</html>
