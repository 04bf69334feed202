/// <summary>
/// Runs end-to-end checks against one shared Site: xUnit creates the fixture once for the class,
/// and each test gets a new instance and so a new Visitor with its own cookies. Entries pile up in
/// the shared blog across tests, so each test uses its own authors and titles. The home-page test
/// dates its entries in 2030 to be newer than all others. Tests seed data through the SOAP AddEntry
/// call, then read pages or post their forms and check the HTML by substring or regex.
/// </summary>
public class SiteTests : IClassFixture<Site>
{
    /// <summary>
    /// Prefix that the master page gives to the names of controls inside its content area.
    /// </summary>
    const string Form = "ctl00$ContentPlaceHolder1$";
    readonly Visitor visitor = new();

    void WriteEntry(string author, string title) => visitor.Post(Form + "uiAuthor", author, Form + "uiTitle", title, Form + "uiLanguage", "de", Form + "uiText", "Typed text", Form + "uiAddEntry", "Add");

    /// <summary>
    /// Imitates an auto-postback: __EVENTTARGET names the text box whose change raised the post.
    /// </summary>
    void SetUserName(string name) => visitor.Post("__EVENTTARGET", "ctl00$uiUserName", "ctl00$uiUserName", name);

    [Fact]
    public void HomePageShowsTheThreeLatestEntries()
    {
        visitor.AddEntry("Home", "Home 1", "Oldest", "2000-01-01T12:00:00");
        // Days 2 to 4 give 2030-01-02 to 2030-01-04, so Home 4, 3 and 2 are newest and the 2000
        // entry must drop out.
        for (var day = 2; day <= 4; day++) visitor.AddEntry("Home", $"Home {day}", $"Text {day}", $"2030-01-0{day}T12:00:00");
        var page = visitor.Get("Default.aspx");
        Assert.Contains("<h1>Home 4</h1><div>Home</div><p>Text 4</p></div><div><h1>Home 3</h1>", page);
        Assert.Contains("<h1>Home 2</h1>", page);
        Assert.DoesNotContain("Oldest", page);
    }

    [Fact]
    public void MenusLinkEachAuthorsTitlesAndTheLatestTitles()
    {
        visitor.AddEntry("Menu Ann", "Ann's post", "Text");
        visitor.AddEntry("Menu Ben", "Ben + co", "Text", "2029-01-01T12:00:00");
        for (var day = 10; day <= 20; day++) visitor.AddEntry("Menu Old", $"Old {day}", "Text", $"2001-01-{day}T12:00:00");
        var page = visitor.Get("Default.aspx");
        // Captures the author's menu index and requires that author's first title link to carry
        // the matching child id, with the apostrophe URL-encoded as %27 and the space as +.
        Assert.Matches(@"(?s)uiAuthorMenu_(\d+)l"">Menu Ann</a>.*?href=""ReadEntry.aspx\?title=Ann%27s\+post"" \S+ id=""ctl00_uiAuthorMenu_\1_0l""", page);
        Assert.Contains(@"href=""ReadEntry.aspx?title=Ben+%2b+co"" class=""ctl00_uiLatestMenu_1""", page);
        Assert.Contains(@"href=""NewEntry.aspx""", page);
        Assert.Contains(@"uiTitle"">Ben + co</h1>", visitor.Get("ReadEntry.aspx?title=Ben+%2b+co"));
    }

    [Fact]
    public void UserNameIsValidatedKeptAndReset()
    {
        visitor.Get("Default.aspx");
        // A semicolon makes the name invalid, so the box falls back to its default text.
        SetUserName("no;name");
        Assert.Contains("value=\"Your name\"", visitor.Page);
        SetUserName("Ada Lovelace");
        Assert.Contains(@"uiShowUserName"">Ada Lovelace</span>", visitor.Get("ReadEntry.aspx"));
        // Once a name is set, the master page shows it in a span instead of the text box.
        Assert.DoesNotContain("ctl00_uiUserName\"", visitor.Page);
        visitor.Post("ctl00$uiResetUserNameButton", "Reset");
        Assert.Contains("value=\"Your name\"", visitor.Page);
    }

    [Fact]
    public void WebServiceAddsAndFindsEntries()
    {
        visitor.AddEntry("Soap Sue", "Soap title", "Soap text");
        // An entry with no author or text is refused with false rather than a fault.
        Assert.Contains(">false<", visitor.Soap("AddEntry", "<entry><Title>Soap title</Title></entry>"));
        Assert.Contains("<string>Soap Sue</string>", visitor.Soap("GetAuthors", "<maxCount>100</maxCount>"));
        Assert.Contains("<GetTitlesResult><string>Soap title</string></GetTitlesResult>", visitor.Soap("GetTitles", "<maxCount>9</maxCount><author>Soap Sue</author>"));
        Assert.Contains("<Author>Soap Sue</Author><Title>Soap title</Title><Text>Soap text</Text><Language>en</Language>", visitor.Soap("getEntryByTitle", "<title>Soap title</title>"));
        Assert.Contains("<Title>Soap title</Title>", visitor.Soap("GetBlogEntries", "<maxCount>99</maxCount>"));
    }

    [Fact]
    public void NewEntryIsWrittenByTheUserAndShownAtHome()
    {
        visitor.Get("Default.aspx");
        SetUserName("Writer");
        Assert.Contains(@"value=""Writer"" name=""ctl00$ContentPlaceHolder1$uiAuthor""", visitor.Get("NewEntry.aspx"));
        WriteEntry("Writer", "Written here");
        // A successful add redirects home, where the new entry heads the list.
        Assert.EndsWith("/Default.aspx", visitor.Location);
        Assert.Contains("<h1>Written here</h1><div>Writer</div><p>Typed text</p>", visitor.Page);
    }

    [Fact]
    public void NewEntryWithoutTitleIsRefusedAndCancelGoesHome()
    {
        visitor.Get("NewEntry.aspx");
        WriteEntry("Nobody", "");
        // An empty title keeps the visitor on the form.
        Assert.EndsWith("/NewEntry.aspx", visitor.Location);
        visitor.Post(Form + "uiCancel", "Cancel");
        Assert.EndsWith("/Default.aspx", visitor.Location);
        Assert.DoesNotContain("Nobody", visitor.Soap("GetAuthors", "<maxCount>100</maxCount>"));
    }

    [Fact]
    public void ReadEntryShowsOneEntryOrItsAbsence()
    {
        visitor.AddEntry("Reader", "Read me", "Read text");
        // The date 2026-12-01 renders as 12/1/2026 or 12/01/2026, depending on the culture's
        // padding.
        Assert.Matches(@"uiTitle"">Read me</h1>\s*<div \S+uiAuthor"">Reader</div>\s*<div \S+uiDate"">12/0?1/2026</div>\s*<p \S+uiText"">Read text</p>", visitor.Get("ReadEntry.aspx?title=Read+me"));
        Assert.Contains("<h1>Entry is not available</h1>", visitor.Get("ReadEntry.aspx?title=Unknown"));
    }

    [Fact]
    public void LanguageListSetsTheCultureOfThePages()
    {
        visitor.AddEntry("Culture", "Culture date", "Text");
        visitor.Get("ReadEntry.aspx?title=Culture+date");
        visitor.Post("__EVENTTARGET", "ctl00$uiLanguageSelect", "ctl00$uiLanguageSelect", "de-DE");
        // Switching to de-DE reformats the same date as 01.12.2026, and the choice stays selected
        // on later pages.
        Assert.Contains(@"uiDate"">01.12.2026</div>", visitor.Page);
        Assert.Contains(@"<option selected=""selected"" value=""de-DE"">", visitor.Get("Default.aspx"));
        visitor.Get("ReadEntry.aspx?title=Culture+date");
        visitor.Post("__EVENTTARGET", "ctl00$uiLanguageSelect", "ctl00$uiLanguageSelect", "en-US");
        Assert.Contains(@"uiDate"">12/1/2026</div>", visitor.Page);
    }
}
