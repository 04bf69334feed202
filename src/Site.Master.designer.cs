namespace Blog
{
  public partial class Site
  {
    protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label uiLanguageSelectLabel;
    protected global::System.Web.UI.WebControls.DropDownList uiLanguageSelect;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl uiUserNameInput;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator uiUserNameRequired;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator uiUserNameFormat;
    protected global::System.Web.UI.WebControls.TextBox uiUserName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl uiUserNameDisplay;
    protected global::System.Web.UI.WebControls.Label uiShowUserName;
    protected global::System.Web.UI.WebControls.Button uiResetUserNameButton;
    protected global::System.Web.UI.WebControls.Menu uiAuthorMenu;
    protected global::System.Web.UI.WebControls.Menu uiLatestMenu;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
  }
}
