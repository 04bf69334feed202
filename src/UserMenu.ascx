<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UserMenu.ascx.cs" Inherits="Blog.WebUserControl1" %>
<asp:Menu ID="Menu1" runat="server" Orientation="Horizontal" RenderingMode="Table">
  <Items>
    <asp:MenuItem Text="Home" NavigateUrl="~/Default.aspx" />
    <asp:MenuItem Text="New entry" NavigateUrl="~/NewEntry.aspx" />
  </Items>
</asp:Menu>
