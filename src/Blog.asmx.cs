/*
 * Serves blog entries stored as entry elements under a blog root in App_Data/Blog.xml through web
 * methods, and adds new ones. Each call loads the whole file afresh and then filters, sorts and
 * projects the entries with LINQ, so no state is kept between calls. Every load happens under the
 * application lock. AddEntry holds that lock through its whole load-check-save sequence, so no
 * other load can run in the middle of a save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Xml.XPath;

namespace Blog
{
  /// <summary>
  /// Plain data holder for one entry; its public read-write properties let web service
  /// serialization move it to and from callers.
  /// </summary>
  public class BlogEntry
  {
    string _Author;
    public string Author
    {
      get { return _Author; }
      set { _Author = value; }
    }


    string _Title;
    public string Title
    {
      get { return _Title; }
      set { _Title = value; }
    }


    string _Text;
    public string Text
    {
      get { return _Text; }
      set { _Text = value; }
    }


    string _Language;
    public string Language
    {
      get { return _Language; }
      set { _Language = value; }
    }

    DateTime _Date;
    public DateTime Date
    {
      get { return _Date; }
      set { _Date = value; }
    }
  }

  [WebService(Namespace = "http://www.blog.org/")]
  public class Blog : System.Web.Services.WebService
  {

    /// <summary>
    /// Entries come back newest first by the created attribute. With five entries and maxCount 3
    /// the three most recent are returned, and a zero or negative count yields an empty list.
    /// </summary>
    [WebMethod]
    public List<BlogEntry> GetBlogEntries(int maxCount)
    {
      Application.Lock();
      var aDoc = System.Xml.Linq.XDocument.Load(Server.MapPath("~/App_Data/Blog.xml"));
      Application.UnLock();

      var entries = aDoc.XPathSelectElements("/blog/entry").OrderByDescending(
          node => DateTime.Parse(node.Attribute("created").Value)).Select(
          node => 
            new BlogEntry {
              Author = node.Element("author").Value,
              Title = node.Element("title").Value,
              Text = node.Element("text").Value, 
              Date = DateTime.Parse(node.Attribute("created").Value),
              Language = node.Attribute("language").Value, }
          );

      return entries.Take(maxCount).ToList();
    }

    [WebMethod]
    public List<string> GetTitles(int maxCount, string author)
    {
      Application.Lock(); 
      var aDoc = System.Xml.Linq.XDocument.Load(Server.MapPath("~/App_Data/Blog.xml"));
      Application.UnLock();  
      // A null author means no filter; otherwise the author text must match exactly, case
      // included.
      var titles = aDoc.XPathSelectElements("/blog/entry").Where(
            node => (author == null) || (author == node.Element("author").Value)
         ).OrderByDescending(
          node => DateTime.Parse(node.Attribute("created").Value)).Select(
            node => node.Element("title").Value);
      return titles.Take(maxCount).ToList();
    }

    [WebMethod]
    public List<string> GetAuthors(int maxCount)
    {
      Application.Lock();   
      var aDoc = System.Xml.Linq.XDocument.Load(Server.MapPath("~/App_Data/Blog.xml"));
      Application.UnLock();
      // Authors are sorted oldest first and Distinct keeps the first occurrence, so they appear in
      // order of their earliest entry before maxCount trims the list.
      var authors = aDoc.XPathSelectElements("/blog/entry").OrderBy(
            node => DateTime.Parse(node.Attribute("created").Value)).Select(
            node => node.Element("author").Value);
      return authors.Distinct().Take(maxCount).ToList();
    }

    static string file = "Blog.xml";

    [WebMethod]
    public bool AddEntry(BlogEntry entry)
    {
      // The lock stays held until the new entry is saved, so two callers cannot both pass the
      // duplicate check with the same title.
      Application.Lock();     
      var aDoc = System.Xml.Linq.XDocument.Load(Server.MapPath("~/App_Data/Blog.xml"));
      var existing = aDoc.XPathSelectElements("/blog/entry").FirstOrDefault(
            node => (string)node.Element("title") == entry.Title);

      // Titles act as unique keys, since getEntryByTitle and the menu links find entries by title;
      // a duplicate is rejected with false and the file is left as it was.
      if (existing != null) 
      {
        Application.UnLock();
        return false;
      }

      // The date is stored in UTC; readers turn it back into a DateTime with DateTime.Parse.
      aDoc.Element("blog").Add(new System.Xml.Linq.XElement("entry",
            new System.Xml.Linq.XAttribute("language", entry.Language),
            new System.Xml.Linq.XAttribute("created", entry.Date.ToUniversalTime()),
            new System.Xml.Linq.XElement("author", entry.Author),
            new System.Xml.Linq.XElement("title", entry.Title),
            new System.Xml.Linq.XElement("text", entry.Text)));
      aDoc.Save(Server.MapPath("~/App_Data/Blog.xml"));
      Application.UnLock();
      return true;
    }

    [WebMethod]
    public BlogEntry getEntryByTitle(string title)
    {
      Application.Lock();
      var aDoc = System.Xml.Linq.XDocument.Load(Server.MapPath("~/App_Data/Blog.xml"));
      Application.UnLock();

      // The string cast yields null for an entry without a title element instead of throwing, and
      // the first match wins.
      var node = aDoc.XPathSelectElements("/blog/entry").FirstOrDefault(
            entryNode => (string)entryNode.Element("title") == title);
      if (node == null)
        return null;

      return 
        new BlogEntry 
        {
        Author = node.Element("author").Value,
        Title = node.Element("title").Value,
        Text = node.Element("text").Value, 
        Date = DateTime.Parse(node.Attribute("created").Value),
        Language = node.Attribute("language").Value
      };
    }
  }
}
