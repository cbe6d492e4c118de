<%@ Page Language="C#" AutoEventWireup="true" CodeFile="PanoramicGuide.aspx.cs" Inherits="manage_Panoramic_PanoramicGuide" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>全景模块使用向导</title>
</head>
<body>
    <h2>全景模块使用向导</h2>
    <ol>
        <li><a href="AddMusic.aspx">添加背景音乐</a>：填写音乐名称和地址，勾选“启用”后保存；在 <a href="MusicManage.aspx">音乐管理</a> 中修改或删除。</li>
        <li>创建场景：在 <a href="AddPanoramic.aspx">添加全景</a> 页点击“创建场景”，填写场景名称和全景图片地址。</li>
        <li>添加全景：填写全景名称，加入场景，点击“选择音乐”加入启用的音乐，选择是否自动播放，然后保存。</li>
        <li>调用标签：在 <a href="PanoramicManage.aspx">全景管理</a> 中修改全景即可看到调用标签，如 {ZL:Panoramic(1,600,500)/}（全景ID、宽、高），放入模板即可显示该全景；“预览”打开展示页。</li>
        <li>授权管理：<a href="Managecer.aspx">授权管理</a>（仅限授权中心域名访问）。</li>
    </ol>
</body>
</html>
