<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Blog.Default" MasterPageFile="~/Site.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div id="uiDefault" runat="server"></div>
</asp:Content>
