using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Blog
{
	public class BasePage : System.Web.UI.Page
	{

		public Site Master
		{
	    get { return (Site)base.Master; }
    }

		string _Username;
		public string Username
		{
	    get { return _Username; }
			set { _Username = value; }
    }

		protected Blog mBlog = new Blog();

		public BasePage()
		{
			// Subscribing in PreInit puts the handler in place before the Site master's Page_Init
			// raises UsernameChange for a name already in the session.
			PreInit += new EventHandler(Page_PreInit);
		}


        // InitializeCulture applies the culture stored in the session
        protected override void InitializeCulture()
        {
		  // With no "Culture" in the session, the page keeps the culture it would use by default.
		  if (Session["Culture"] != null)
		  {
            UICulture = Session["Culture"].ToString();		  
			Culture =  Session["Culture"].ToString();
		  }

          base.InitializeCulture();
        }

        // PreInit page event handler registers for username changes reported by the master page Site
        protected void Page_PreInit(object sender, EventArgs e) {
            // Every derived page must use Site as its master. Any other master fails the cast, and
            // no master leaves Master null.
            Master.UsernameChange += new HandleUsernameChange(HandleUsernameChanged);
        }

        // this function is called when the master page reports a username change
        protected void HandleUsernameChanged(string username) {
            Username = username;
        }

	}

}
