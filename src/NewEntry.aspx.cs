/*
 * Form page for writing a new entry. The author box is prefilled from Username, which the master
 * page sets during its Init. A valid submission goes to Blog.AddEntry, and the user returns home
 * only when the add succeeds.
 */
using System;

namespace Blog 
{
    public partial class NewEntry : BasePage 
    {
        protected void Page_Load(object sender, EventArgs e) 
        {
        }

        protected void Page_PreRender(object sender, EventArgs e) 
        {
            if (Username != null) 
            {
                uiAuthor.Text = Username;
            }
        }

        protected void HandleCancel(object sender, EventArgs e) 
        {
            Response.Redirect("~/Default.aspx");
        }

        protected void HandleAddEntry(object sender, EventArgs e) 
        {
            Validate("BlogEntry");

            if (!IsValid) return;

            var success = mBlog.AddEntry(
                new BlogEntry 
                    {
                        Author = uiAuthor.Text,
                        Language = uiLanguage.SelectedItem.Value,
                        Title = uiTitle.Text,
                        Date = DateTime.Now,
                        Text = uiText.Text
                    });

            // AddEntry returns false for a title already in use, so the form stays on screen with
            // its entered values.
            if (success)
                Response.Redirect("~/Default.aspx");
        }
    }
}
