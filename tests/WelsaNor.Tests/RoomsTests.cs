/*
 * Seeds one person and three rooms with rents 300, 500 and 700, only the first linked to the
 * person. The tests then drive the Rooms page's list, filters, details and preview.
 */
using Bunit;
using WelsaNor.Components.Pages;

namespace WelsaNor.Tests;

public class RoomsTests : PageTest
{
    public RoomsTests(AppFixture app) : base(app)
    {
        Sql("INSERT INTO persons (name, phone, mobile) VALUES ('Maria Georgiou', '2101234567', '6971234567')");
        Sql(@"INSERT INTO rooms (personid, propertyaddress, availablefrom, suggestedrent, status) VALUES
            (1, 'Athens - Zografou', '2027-01-10', 300, 'Active'),
            (NULL, 'Athens - Kypseli', '2027-02-10', 500, 'Active'),
            (NULL, 'Patras - Center', '2027-03-10', 700, 'Active')");
    }

    private IRenderedComponent<Rooms> RenderRooms() => Loaded(Render<Rooms>());

    [Fact]
    public void Rooms_list_each_ad_with_its_first_image_as_poster()
    {
        // Adding b.jpg before a.jpg shows that the poster follows ordinal file-name order, not
        // creation order.
        AddImage("Rooms", 1, "b.jpg");
        AddImage("Rooms", 1, "a.jpg");

        var cards = RenderRooms().FindAll(".realty-card");

        Assert.Equal(3, cards.Count);
        Assert.Equal("/lib/Rooms/1/a.jpg", cards[0].QuerySelector("img")!.GetAttribute("src"));
        // Room 2 has no image folder, so its card shows the placeholder.
        Assert.Equal("/lib/Images/JalsaNiaLogo.png", cards[1].QuerySelector("img")!.GetAttribute("src"));
        Assert.Contains("Athens - Zografou", cards[0].TextContent);
        Assert.Contains("10/01/2027", cards[0].TextContent);
        Assert.Contains("€300", cards[0].TextContent);
    }

    /// <summary>
    /// Footer button 1 applies the filters; button 0 clears them.
    /// </summary>
    private static void Apply(IRenderedComponent<Rooms> rooms) => rooms.FindAll(".modal-footer button")[1].Click();

    private static int CardCount(IRenderedComponent<Rooms> rooms) => rooms.FindAll(".realty-card").Count;

    [Fact]
    public void Rent_and_date_filters_narrow_the_list_and_Clear_restores_it()
    {
        var rooms = RenderRooms();

        rooms.Find(".sticky-filter-btn").Click();
        // Two cards remain, the 500 and 700 rooms, so the first slider is a lower bound on rent.
        rooms.FindAll("input[type=range]")[0].Input("400");
        Apply(rooms);
        Assert.Equal(2, CardCount(rooms));

        rooms.Find(".sticky-filter-btn").Click();
        // Clear restores all three rooms and leaves the modal open, since the next inputs are
        // found without reopening it.
        rooms.FindAll(".modal-footer button")[0].Click();
        Assert.Equal(3, CardCount(rooms));

        // The second slider caps rent at 600, which leaves rooms 1 and 2, and the date excludes
        // room 1, so only #2 remains.
        rooms.FindAll("input[type=range]")[1].Input("600");
        rooms.FindAll("input[type=date]")[0].Input("2027-02-01");
        Apply(rooms);
        Assert.Equal(new[] { "#2" }, rooms.FindAll(".realty-id").Select(e => e.TextContent));
    }

    [Fact]
    public void Area_checkboxes_and_search_narrow_the_list()
    {
        var rooms = RenderRooms();
        rooms.Find(".sticky-filter-btn").Click();

        // "At" keeps all three area options, matching inside Patras as well, so the search is a
        // case-insensitive substring match; "Ath" keeps only the two Athens areas.
        rooms.Find("input[placeholder='Search...']").Input("At");
        Assert.Equal(3, rooms.FindAll("input[name=CityArea]").Count);
        rooms.Find("input[placeholder='Search...']").Input("Ath");
        Assert.Equal(2, rooms.FindAll("input[name=CityArea]").Count);
        // Applying with only the search typed narrows the list to the matching areas.
        Apply(rooms);
        Assert.Equal(2, CardCount(rooms));

        rooms.Find(".sticky-filter-btn").Click();
        rooms.FindAll(".modal-footer button")[0].Click();
        rooms.Find("input[value='Patras - Center']").Change(true);
        Apply(rooms);
        Assert.Equal(new[] { "#3" }, rooms.FindAll(".realty-id").Select(e => e.TextContent));
    }

    [Fact]
    public void Details_show_the_advertiser_and_a_missing_ad_keeps_the_modal_closed()
    {
        var rooms = RenderRooms();

        Fire(rooms, "button[title=Details]", b => b.Click());
        rooms.WaitForAssertion(() => Assert.Contains("Maria Georgiou", rooms.Find(".modal").TextContent));
        Assert.Contains("2101234567 / 6971234567", rooms.Find(".modal").TextContent);
        // The modal writes a space after the euro sign, unlike the card.
        Assert.Contains("€ 300", rooms.Find(".modal").TextContent);
        Fire(rooms, ".btn-modal-close", b => b.Click());
        Assert.Empty(rooms.FindAll(".modal"));

        // Deleting room 2 after the list has loaded keeps its card, while its details request now
        // answers 404.
        Sql("DELETE FROM rooms WHERE roomid = 2");
        var renders = rooms.RenderCount;
        Fire(rooms, "button[title=Details]", b => b.Click(), 1);
        rooms.WaitForState(() => rooms.RenderCount >= renders + 2); // the click, then the answer
        // A 404 leaves the modal closed.
        Assert.Empty(rooms.FindAll(".modal"));
    }

    [Fact]
    public void Preview_shows_the_ads_images_or_the_placeholder()
    {
        AddImage("Rooms", 1, "b.jpg");
        AddImage("Rooms", 1, "a.jpg");
        var rooms = RenderRooms();

        // Preview lists every image of room 1, in file-name order.
        Fire(rooms, "button[title=Preview]", b => b.Click());
        rooms.WaitForAssertion(() => Assert.Equal(new[] { "/lib/Rooms/1/a.jpg", "/lib/Rooms/1/b.jpg" },
            rooms.FindAll(".modal img").Select(i => i.GetAttribute("src"))));
        Fire(rooms, ".modal .btn-modal-close", b => b.Click());
        Assert.Empty(rooms.FindAll(".modal"));

        Fire(rooms, "button[title=Preview]", b => b.Click(), 1);
        rooms.WaitForAssertion(() => Assert.Equal("/lib/Images/JalsaNiaLogo.png", rooms.Find(".modal img").GetAttribute("src")));
    }
}
