<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Page_HomeIndex" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>首页维护</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>头部欢迎用语</p>
        <asp:TextBox ID="txtHome_Index_Message" runat="server" TextMode="MultiLine" />
        <asp:Button ID="btnWelcome" runat="server" Text="保存" OnClick="btnWelcome_Click" />
        <p>中部了解更多用语</p>
        <asp:TextBox ID="txtHOME_INDEX_KNOWMORE" runat="server" TextMode="MultiLine" />
        <asp:Button ID="btnKnowMore" runat="server" Text="保存" OnClick="btnKnowMore_Click" />
        <p>中部家庭价值观</p>
        <asp:TextBox ID="txtHome_Index_Family_Values" runat="server" TextMode="MultiLine" />
        <asp:Button ID="btnValue" runat="server" Text="保存" OnClick="btnValue_Click" />
        <p>中部家庭价值观详情</p>
        <asp:TextBox ID="txtHome_Index_Family_Values_Detail" runat="server" TextMode="MultiLine" />
        <asp:Button ID="btnValueDetail" runat="server" Text="保存" OnClick="btnValueDetail_Click" />
        <p>中部我们一起工作</p>
        <asp:TextBox ID="txtBase_WorkWithUS" runat="server" TextMode="MultiLine" />
        <asp:Button ID="btnWorkWithUS" runat="server" Text="保存" OnClick="btnWorkWithUS_Click" />
    </form>
</body>
</html>
