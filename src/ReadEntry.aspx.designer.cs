namespace Blog
{
  public partial class ReadEntry
  {
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl uiReadEntry;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl uiTitle;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl uiAuthor;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl uiDate;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl uiText;
  }
}
