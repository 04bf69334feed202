/*
 * Code-behind for a user control holding a menu; its load handler does nothing.
 */
using System;
using System.Web.UI;

namespace Blog
{
  public partial class WebUserControl1 : System.Web.UI.UserControl
  {
    protected void Page_Load(object sender, EventArgs e)
    {

    }
  }
}
