<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Categories.Default" %>
<!DOCTYPE html>
<html>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="TbUrl" runat="server" />
        <asp:Button runat="server" Text="Get feeds" OnClick="OnGetFeedsButtonClick" />
        <asp:Repeater ID="FeedsRepeater" runat="server" DataSourceID="ObjectDataSourceFeeds">
            <ItemTemplate>
                <h2><a href="<%# Eval("Link") %>"><%# Eval("Title") %></a></h2>
                <p><%# Eval("PubDate") %></p>
                <p><%# Eval("Description") %></p>
                <asp:Repeater runat="server" DataSource='<%# Eval("Categories") %>'>
                    <ItemTemplate><span><%# Container.DataItem %></span></ItemTemplate>
                </asp:Repeater>
            </ItemTemplate>
        </asp:Repeater>
        <asp:ObjectDataSource ID="ObjectDataSourceFeeds" runat="server" TypeName="Categories.FeedReader" SelectMethod="ReadFeed">
            <SelectParameters>
                <asp:Parameter Name="url" DefaultValue="http://localhost:8081/feed.xml" />
            </SelectParameters>
        </asp:ObjectDataSource>
    </form>
</body>
</html>
