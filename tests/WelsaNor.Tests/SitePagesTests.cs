using Bunit;
using WelsaNor.Components.Pages;

namespace WelsaNor.Tests;

public class SitePagesTests(AppFixture app) : PageTest(app)
{
    [Fact]
    public void Home_greets_by_the_hour_and_links_the_five_sections()
    {
        var hour = DateTime.Now.Hour;
        var greeting = hour < 12 ? "Good Morning" : hour < 18 ? "Good Afternoon" : "Good Evening";

        var home = Render<Home>();

        Assert.Contains(greeting, home.Find("h2").TextContent);
        Assert.Equal(new[] { "/RoommatesQues", "/Carpooling", "/Rooms", "/Flats", "/Houses" },
            home.FindAll("a.cat-panel").Select(a => a.GetAttribute("href")));
    }
}
