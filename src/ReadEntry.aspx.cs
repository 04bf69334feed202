/*
 * Shows one entry chosen by the title request parameter, looked up through Blog.getEntryByTitle. A
 * missing parameter and an unknown title both lead to the same not-available heading and apology
 * added to uiReadEntry.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Blog
{
  public partial class ReadEntry : BasePage
  {
  protected void Page_PreInit(object sender, System.EventArgs e) 
  {

  BlogEntry entry = null;

    if (Request.Params["title"] != null)
    {
      entry = mBlog.getEntryByTitle(Request.Params["title"]);
    }

    if (entry != null)
    {
      uiTitle.InnerText = entry.Title;
      uiAuthor.InnerText = entry.Author;
      // Only the date part is shown, in the current culture's short format.
      uiDate.InnerText = entry.Date.ToShortDateString();
      uiText.InnerText = entry.Text;
    }
    else
    {
      HtmlGenericControl htmlFailure = new HtmlGenericControl("h1");
      htmlFailure.InnerText = "Entry is not available";

      uiReadEntry.Controls.Add(htmlFailure);

      htmlFailure = new HtmlGenericControl("p");
      htmlFailure.InnerText = "I'm sorry but we were unable to find the blog entry that you were looking for.";

      uiReadEntry.Controls.Add(htmlFailure);
    }
  }
  }
}
