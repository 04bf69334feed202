<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewEntry.aspx.cs" Inherits="Blog.NewEntry" MasterPageFile="~/Site.Master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div>
    <asp:Label ID="uiAuthorLabel" runat="server" AssociatedControlID="uiAuthor" Text="Author" />
    <asp:TextBox ID="uiAuthor" runat="server" />
    <asp:RequiredFieldValidator runat="server" ControlToValidate="uiAuthor" ValidationGroup="BlogEntry" ErrorMessage="Please enter the author" />
    <asp:Label ID="uiCreatedDate" runat="server" />
  </div>
  <div>
    <asp:Label ID="uiTitleLabel" runat="server" AssociatedControlID="uiTitle" Text="Title" />
    <asp:TextBox ID="uiTitle" runat="server" />
    <asp:RequiredFieldValidator runat="server" ControlToValidate="uiTitle" ValidationGroup="BlogEntry" ErrorMessage="Please enter a title" />
  </div>
  <div>
    <asp:Label ID="uiLanguageLabel" runat="server" AssociatedControlID="uiLanguage" Text="Language" />
    <asp:DropDownList ID="uiLanguage" runat="server">
      <asp:ListItem Value="en">English</asp:ListItem>
      <asp:ListItem Value="de">Deutsch</asp:ListItem>
      <asp:ListItem Value="fr">Français</asp:ListItem>
    </asp:DropDownList>
  </div>
  <asp:TextBox ID="uiText" runat="server" TextMode="MultiLine" Rows="10" Columns="60" />
  <asp:RequiredFieldValidator runat="server" ControlToValidate="uiText" ValidationGroup="BlogEntry" ErrorMessage="Please enter the text" />
  <div>
    <asp:Button ID="uiAddEntry" runat="server" Text="Add entry" ValidationGroup="BlogEntry" OnClick="HandleAddEntry" />
    <asp:Button ID="uiCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="HandleCancel" />
  </div>
</asp:Content>
