/*
 * Checks that the RoommatesQues page turns the stored codes of two questionnaires into readable
 * labels and contact text.
 */
using Bunit;
using WelsaNor.Components.Pages;

namespace WelsaNor.Tests;

public class RoommatesQuesTests(AppFixture app) : PageTest(app)
{
    /// <summary>
    /// Maps the label text of each .col to its value text; two columns with the same label would
    /// make ToDictionary throw.
    /// </summary>
    private static Dictionary<string, string> Fields(AngleSharp.Dom.IElement card) =>
        card.QuerySelectorAll(".col").ToDictionary(c => c.QuerySelector(".mb-label")!.TextContent, c => c.QuerySelector(".mb-value")!.TextContent);

    [Fact]
    public void Questionnaires_are_listed_with_readable_labels()
    {
        // The second person has no phone, so their Contact Details must show the mobile alone,
        // without the separator.
        Sql("INSERT INTO persons (name, phone, mobile) VALUES ('Eleni Markou', '2101112223', '6944455566'), ('Omar Haddad', NULL, '6977788899')");
        // The second row holds codes the maps leave unlabelled: university 99 matches none and
        // shows a dash, a null music shows a dash, and keto is expected back unchanged.
        Sql(@"INSERT INTO roommatesques (personid, country, university, languages, languages_other, smoking, pets, diet, music, visitors, cleanliness, cooking, place_found, place_found_other) VALUES
            (1, 'GR', '5', 'other', 'Arabic', 'no_smoker', 'cat', 'vegetarian', 'greek_low', 'daily_ok', 'clean_and_expect', 'cook_share', 'yes', NULL),
            (2, 'LB', '99', 'english', NULL, 'shisha', 'no_ok', 'keto', NULL, 'few_times', 'clean_flexible', 'delivery', 'other', 'Near the port')");

        var page = Render<RoommatesQues>();
        page.WaitForElements(".roommate-card");
        var cards = page.FindAll(".roommate-card");

        // Cards appear in roommatesquesid order, so index 0 is the first inserted row.
        Assert.Equal(2, cards.Count);
        Assert.Contains("Eleni Markou", cards[0].QuerySelector(".card-header")!.TextContent);
        var first = Fields(cards[0]);
        Assert.Equal("2101112223 / 6944455566", first["Contact Details"]);
        Assert.Equal("Greece", first["Country"]);
        Assert.Equal("Αριστοτέλειο Πανεπιστήμιο Θεσσαλονίκης", first["University"]);
        Assert.Equal("Other: Arabic", first["Languages"]);
        Assert.Equal("No, and I prefer a non-smoker roommate", first["Smoking"]);
        Assert.Equal("Yes, cat", first["Pets"]);
        Assert.Equal("I cook and okay to share with roommate", first["Cooking"]);

        var second = Fields(cards[1]);
        Assert.Equal("6977788899", second["Contact Details"]);
        Assert.Equal("Lebanon", second["Country"]);
        Assert.Equal("-", second["University"]);
        Assert.Equal("keto", second["Diet"]);
        Assert.Equal("-", second["Music"]);
        Assert.Equal("Other: Near the port", second["Place found"]);
    }
}
