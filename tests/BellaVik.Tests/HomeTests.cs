/*
 * Renders the news and slide components against the served API and checks what they show: entries
 * from api/news, the player count from api/players and the help and donate links. It also checks
 * that a view stays empty when an answer has another status or cannot be parsed.
 */
using System.Net;
using BellaVik.Components.DefaultComponents;
using Bunit;

namespace BellaVik.Tests;

public class HomeTests : LauncherTest
{
    [Fact]
    public void NewsShowsEachEntryWithTextInLocalTime()
    {
        var news = Render<NewsComponent>();

        // The default data has two entries, but only one .news-element is expected, so the entry
        // whose description is just a space must not show.
        news.WaitForAssertion(() => Assert.Single(news.FindAll(".news-element")));
        // The entry is published in UTC and compared in the machine's local time, so the test
        // holds in any time zone.
        var published = new DateTime(2026, 12, 1, 15, 30, 0, DateTimeKind.Utc).ToLocalTime();
        Assert.Equal(published.ToString("dd.MM.yyyy HH:mm"), news.Find(".date-text").TextContent);
        Assert.Equal("Admin", news.Find(".owner").TextContent);
        Assert.Equal("Update", news.Find(".description").TextContent);
    }

    [Fact]
    public void NewsStaysEmptyOnOtherStatus()
    {
        Serve("api/news", "[]", HttpStatusCode.NotFound);
        var news = Render<NewsComponent>();

        // A 404 changes nothing in the markup, so the test waits for the request itself before
        // checking that the view is empty.
        WaitUntilServed("api/news");
        Assert.Empty(news.Find(".view").Children);
    }

    [Fact]
    public void MalformedNewsIsLoggedAndLeavesViewEmpty()
    {
        Serve("api/news", "{ not json");
        var news = Render<NewsComponent>();

        news.WaitForAssertion(() => Assert.Contains("JsonException", Output.ToString()));
        Assert.Empty(news.Find(".view").Children);
    }

    [Fact]
    public async Task SlideShowsOnlineAndOpensHelpAndDonate()
    {
        var slide = Render<SlideComponent>();

        // White space is removed first, so only the current/max text counts, here 42 and 200 from
        // the default api/players.
        slide.WaitForAssertion(() => Assert.Equal("42/200", string.Concat(slide.Find(".text-wrapper-11").TextContent.Where(c => !char.IsWhiteSpace(c)))));
        await slide.Find(".site").ClickAsync(new());
        await slide.Find(".donate").ClickAsync(new());
        Assert.Contains("https://help.example/", Output.ToString());
        Assert.Contains("https://gameserver.example/", Output.ToString());
    }

    [Fact]
    public void SlideLogsOtherStatusAndShowsNothing()
    {
        Serve("api/players", "down", HttpStatusCode.ServiceUnavailable);
        var slide = Render<SlideComponent>();

        // The status is written to the console, which the base class captures in Output.
        slide.WaitForAssertion(() => Assert.Contains("Response statuscode: ServiceUnavailable", Output.ToString()));
        Assert.Empty(slide.Find(".view-2").Children);
    }
}
