/*
 * Master page shared by the content pages. On Init it fills an author menu, each author carrying
 * their latest titles, and a latest-titles menu, with every title linking to ReadEntry by its
 * URL-encoded title. It keeps the user name and culture in session. Content pages subscribe to
 * UsernameChange in their PreInit, before this Init runs, so the stored name reaches them on each
 * request and a newly entered one as soon as it is set.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Blog
{
    
  public delegate void HandleUsernameChange(string username);
  

  public partial class Site : System.Web.UI.MasterPage
  {
    public event HandleUsernameChange UsernameChange = null;
    protected void Page_Init(object sender, EventArgs e) 
    {
      uiAuthorMenu.Items.Clear();

      List<String> authors = blog.GetAuthors(10);

      foreach(string author in authors)
      {
        MenuItem menuItem = new MenuItem(author);
        uiAuthorMenu.Items.Add(menuItem);

        List<String> titles = blog.GetTitles(10, author);

        foreach(string title in titles)
        {
          MenuItem titleMenuItem = new MenuItem(title);
          titleMenuItem.NavigateUrl = string.Format(
              "~/ReadEntry.aspx?title={0}", Server.UrlEncode(title));
          menuItem.ChildItems.Add(titleMenuItem);
        }
      }

      List<String> latest = blog.GetTitles(10, null);
      foreach(string title in latest)
      {
        MenuItem menuItem = new MenuItem(title);
        menuItem.NavigateUrl = string.Format(
            "~/ReadEntry.aspx?title={0}", Server.UrlEncode(title));
        uiLatestMenu.Items.Add(menuItem);
      }

      if (Session["UserName"] != null)
      {
        if (UsernameChange != null)
          UsernameChange(Session["UserName"].ToString());
      }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      // The value is set only on the first request, so a postback keeps the user's new selection
      // for HandleLanguageSelect to read.
      if (!IsPostBack && Session["Culture"] != null)
        uiLanguageSelect.SelectedValue = Session["Culture"].ToString();
    }

    // the culture is applied before the page's events run, so the page is loaded again
    protected void HandleLanguageSelect(object sender, EventArgs e)
    {
      Session["Culture"] = uiLanguageSelect.SelectedValue;
      Response.Redirect(Request.RawUrl);
    }

    protected void HandleResetUserName(object sender, EventArgs e) 
    {
      Session["UserName"] = null;
    }

    protected void HandleNewUserName(object sender, EventArgs e) 
    {
      Page.Validate("ValidateUserName");
      
      if (Page.IsValid) {
        Session["UserName"] = uiUserName.Text;
        // Init already reported the old value, so the new name is pushed to the page within the
        // same request.
        if (UsernameChange != null)
          UsernameChange(uiUserName.Text);
      }
    }

    protected void Page_PreRender(object sender, EventArgs e) 
    {
      if (Session["UserName"] != null) 
      {
        uiShowUserName.Text = Session["UserName"] as string;
        uiUserNameInput.Visible = false;
        uiUserNameDisplay.Visible = true;
      } else 
      {
        uiUserNameInput.Visible = true;
        uiUserNameDisplay.Visible = false;
        // Resetting to the validator's InitialValue makes an untouched box count as empty for the
        // required check.
        uiUserName.Text = uiUserNameRequired.InitialValue;
      }

    }

    Blog blog = new Blog();
  }
}
