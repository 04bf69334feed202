namespace Blog
{
  public partial class WebUserControl1
  {
    protected global::System.Web.UI.WebControls.Menu Menu1;
  }
}
