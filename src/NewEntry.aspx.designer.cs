namespace Blog
{
    public partial class NewEntry
    {
        protected global::System.Web.UI.WebControls.Label uiAuthorLabel;
        protected global::System.Web.UI.WebControls.TextBox uiAuthor;
        protected global::System.Web.UI.WebControls.Label uiCreatedDate;
        protected global::System.Web.UI.WebControls.Label uiTitleLabel;
        protected global::System.Web.UI.WebControls.TextBox uiTitle;
        protected global::System.Web.UI.WebControls.Label uiLanguageLabel;
        protected global::System.Web.UI.WebControls.DropDownList uiLanguage;
        protected global::System.Web.UI.WebControls.TextBox uiText;
        protected global::System.Web.UI.WebControls.Button uiAddEntry;
        protected global::System.Web.UI.WebControls.Button uiCancel;
    }
}
