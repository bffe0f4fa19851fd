/*
 * Seeds one company, one person and four properties, then runs each theory once for the Flats page
 * and once for the Houses page. Together the theories check list order, the poster, the furnishing
 * filter and the details modal.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using WelsaNor.Components.Pages;

namespace WelsaNor.Tests;

// Flats and Houses: two pages on the one properties table, each listing only its own advtype.
public class PropertiesTests : PageTest
{
    /// <summary>
    /// Identities restart for each test, so the company and the person are both id 1 and the
    /// properties are 1 to 4; memberid 1 reaches the company or the person according to each row's
    /// type.
    /// </summary>
    public PropertiesTests(AppFixture app) : base(app)
    {
        Sql("INSERT INTO companies (title, contactperson, phone, mobile) VALUES ('Acropolis Homes', 'Nikos Pappas', '2109876543', '6909876543')");
        Sql("INSERT INTO persons (name, mobile) VALUES ('Maria Georgiou', '6971234567')");
        Sql(@"INSERT INTO properties (advtype, type, memberid, cityarea, availabilitydate, rentprice, status, furnishedstatus, floornumber, housetype) VALUES
            ('Flats', 'Company', 1, 'Athens - Kypseli', '2027-02-01', 700, 'Active', 'Furnished', 3, NULL),
            ('Flats', 'Individual', 1, 'Athens - Pangrati', '2027-02-15', 550, 'Active', 'Partially Furnished', 1, NULL),
            ('Houses', 'Company', 1, 'Thessaloniki - Kalamaria', '2027-03-01', 1200, 'Active', 'Unfurnished', NULL, 'Detached'),
            ('Houses', 'Individual', 1, 'Patras - Rio', '2027-04-01', 900, 'Active', 'Furnished', NULL, 'Maisonette')");
    }

    public static TheoryData<Type, string> Pages => new() { { typeof(Flats), "Flats" }, { typeof(Houses), "Houses" } };

    private IRenderedComponent<ComponentBase> RenderPage(Type page)
        => Loaded(Render<ComponentBase>(b => { b.OpenComponent(0, page); b.CloseComponent(); }));

    private static string[] Ids(IRenderedComponent<ComponentBase> page) => page.FindAll(".realty-id").Select(e => e.TextContent).ToArray();

    [Theory]
    [MemberData(nameof(Pages))]
    public void List_shows_its_own_ads_and_filters_them_by_furnishing(Type page, string advType)
    {
        // Gives an image only to the first ad of each type: property 1 or property 3.
        AddImage(advType, advType == "Flats" ? 1 : 3, "front.jpg");
        var ads = RenderPage(page);
        var (first, second) = advType == "Flats" ? ("#1", "#2") : ("#3", "#4");

        Assert.Equal(new[] { first, second }, Ids(ads));
        // first[1..] drops the leading #, so "#3" becomes folder 3.
        Assert.Equal($"/lib/{advType}/{first[1..]}/front.jpg", ads.Find(".realty-card img").GetAttribute("src"));

        Fire(ads, ".sticky-filter-btn", b => b.Click());
        // The flats are Furnished and Partially Furnished, so choosing only Unfurnished empties
        // the Flats list while the Houses list keeps property 3.
        Fire(ads, "input[value='Unfurnished']", c => c.Change(true));
        // Footer button 1 applies the filter.
        Fire(ads, ".modal-footer button", b => b.Click(), 1);
        Assert.Equal(advType == "Flats" ? Array.Empty<string>() : new[] { first }, Ids(ads));

        Fire(ads, ".sticky-filter-btn", b => b.Click());
        // The checkbox without a value acts as select-all: it checks every option whose value ends
        // in urnished, which brings both ads back.
        Fire(ads, "input[type=checkbox]:not([value])", c => c.Change(true));
        Assert.All(ads.FindAll("input[type=checkbox][value$='urnished']"), c => Assert.True(c.HasAttribute("checked")));
        Fire(ads, ".modal-footer button", b => b.Click(), 1);
        Assert.Equal(new[] { first, second }, Ids(ads));
    }

    [Theory]
    [MemberData(nameof(Pages))]
    public void Details_show_a_company_or_an_individual(Type page, string advType)
    {
        var ads = RenderPage(page);

        // The first Details button belongs to the Company row.
        Fire(ads, "button[title=Details]", b => b.Click());
        ads.WaitForAssertion(() => Assert.Contains("Acropolis Homes", ads.Find(".modal").TextContent));
        Assert.Equal("Company", ads.Find(".badge-type").TextContent);
        Assert.Contains("Nikos Pappas", ads.Find(".modal").TextContent);
        Assert.Contains("2109876543 / 6909876543", ads.Find(".modal").TextContent);
        // Flat details show the floor number label; house details show the housetype of property
        // 3.
        Assert.Contains(advType == "Flats" ? "Floor number" : "Detached", ads.Find(".modal").TextContent);
        Fire(ads, ".btn-modal-close", b => b.Click());

        Fire(ads, "button[title=Details]", b => b.Click(), 1);
        ads.WaitForAssertion(() => Assert.Equal("Individual", ads.Find(".badge-type").TextContent));
        Assert.Contains("Maria Georgiou", ads.Find(".modal").TextContent);
        // The company's title is gone, so the modal now shows the advertiser of the second ad.
        Assert.DoesNotContain("Acropolis Homes", ads.Find(".modal").TextContent);
    }
}
