<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReadEntry.aspx.cs" Inherits="Blog.ReadEntry" MasterPageFile="~/Site.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div id="uiReadEntry" runat="server">
    <h1 id="uiTitle" runat="server"></h1>
    <div id="uiAuthor" runat="server"></div>
    <div id="uiDate" runat="server"></div>
    <p id="uiText" runat="server"></p>
  </div>
</asp:Content>
