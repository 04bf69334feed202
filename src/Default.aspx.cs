/*
 * Fills the home page with the three most recent blog entries. Each is built at load time as a div
 * holding a title heading, an author line and a text paragraph, and is appended to uiDefault in
 * newest-first order.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;

namespace Blog 
{
  public partial class Default : BasePage 
  {
    protected void Page_Load(object sender, EventArgs e) 
    {
      List<BlogEntry> entries = mBlog.GetBlogEntries(3);

      foreach (BlogEntry single_entry in entries) {
        HtmlGenericControl entryDiv = new HtmlGenericControl("div");

        HtmlGenericControl titleHeading = new HtmlGenericControl("h1");
        // InnerText is HTML-encoded, so entry content shows as literal text.
        titleHeading.InnerText = single_entry.Title;
        entryDiv.Controls.Add(titleHeading);

        HtmlGenericControl authorDiv = new HtmlGenericControl("div");
        authorDiv.InnerText = single_entry.Author;
        entryDiv.Controls.Add(authorDiv);

        HtmlGenericControl textParagraph = new HtmlGenericControl("p");
        textParagraph.InnerText = single_entry.Text;
        entryDiv.Controls.Add(textParagraph);

        uiDefault.Controls.Add(entryDiv);
      }
    }
  }
}
