/*
 * Checks the Home, Policies, Inbox, Contact and Carpooling pages, including how Contact and
 * Carpooling behave when the API answers with errors.
 */
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using WelsaNor.Components.Pages;

namespace WelsaNor.Tests;

public class SitePagesTests(AppFixture app) : PageTest(app)
{
    [Fact]
    public void Home_greets_by_the_hour_and_links_the_five_sections()
    {
        var hour = DateTime.Now.Hour;
        // Before hour 12 the page should say Good Morning, from 12 to 17 Good Afternoon, and from
        // 18 Good Evening; for example, hour 17 gives Good Afternoon.
        var greeting = hour < 12 ? "Good Morning" : hour < 18 ? "Good Afternoon" : "Good Evening";

        var home = Render<Home>();

        Assert.Contains(greeting, home.Find("h2").TextContent);
        // The five section links must appear in this order.
        Assert.Equal(new[] { "/RoommatesQues", "/Carpooling", "/Rooms", "/Flats", "/Houses" },
            home.FindAll("a.cat-panel").Select(a => a.GetAttribute("href")));
    }

    [Fact]
    public void Policies_show_today_as_effective_date_and_link_to_contact()
    {
        var policies = Render<Policies>();

        // The effective date is today's date in month-name form, formatted with the current
        // culture.
        Assert.Contains(DateTime.Now.ToString("MMMM dd, yyyy"), policies.Find(".effective-date").TextContent);
        Assert.Equal("/Contact", policies.Find("a").GetAttribute("href"));
    }

    [Fact]
    public void Inbox_says_there_are_no_messages_once_loaded()
    {
        var inbox = Render<Inbox>();

        Assert.Contains("No messages found for this account.", inbox.Find(".alert").TextContent);
    }

    [Fact]
    public void Contact_stores_the_message_shows_the_answer_and_clears_the_fields()
    {
        var contact = Render<Contact>();
        // The name field feeds the title column, as the count query below checks.
        contact.Find("input[placeholder='Enter your name']").Change("Eleni");
        contact.Find("input[placeholder='Enter your contact info']").Change("eleni@example.com");
        contact.Find("textarea").Change("Is the room still free?");

        contact.Find("form").Submit();

        // Waiting for the emptied textarea proves that the response came back and the fields were
        // reset.
        contact.WaitForAssertion(() => Assert.Equal("", contact.Find("textarea").GetAttribute("value")));
        // Loose JS interop records the alert call, so its argument can be read without any handler
        // set up.
        Assert.Equal("Thank you, your message has been sent.", JSInterop.VerifyInvoke("alert").Arguments[0]);
        Assert.Equal(1, Sql("SELECT count(*) FROM contactmessages WHERE title = 'Eleni' AND contactdetails = 'eleni@example.com' AND messagebody = 'Is the room still free?'"));
    }

    [Fact]
    public void Contact_keeps_the_message_and_says_the_send_failed_when_the_server_answers_an_error()
    {
        // Registered after the client added by the base constructor, so this client, bound to the
        // missing database, is the one the page receives.
        Services.AddSingleton(App.CreateFailingClient());
        var contact = Render<Contact>();
        contact.Find("textarea").Change("Is the room still free?");

        contact.Find("form").Submit();

        contact.WaitForAssertion(() => Assert.StartsWith("Request failed", (string)JSInterop.VerifyInvoke("alert").Arguments[0]!));
        // On failure the typed message stays in the textarea.
        Assert.Equal("Is the room still free?", contact.Find("textarea").GetAttribute("value"));
    }

    [Fact]
    public void Carpooling_cards_expand_and_collapse_their_details()
    {
        Sql("INSERT INTO persons (name, phone) VALUES ('Kostas Ioannou', '2107654321')");
        Sql(@"INSERT INTO carpooling (personid, residenceregion, residencearea, destinationregion, destinationarea, arrivaltime, drivingexperience_years)
            VALUES (1, 'Attica', 'Marousi', 'Attica', 'Zografou', '08:30', 7)");
        // Waits for the list's third render before reading the cards.
        var carpooling = Loaded(Render<Carpooling>());
        Assert.Contains("Attica - Marousi", carpooling.Find(".cp-body").TextContent);
        Assert.Contains("08:30", carpooling.Find(".cp-body").TextContent);

        // The toggle adds the footer with the driver's name and years of driving experience; a
        // second click removes it.
        carpooling.Find(".cp-toggle").Click();
        Assert.Contains("Kostas Ioannou", carpooling.Find(".cp-footer").TextContent);
        Assert.Contains("7", carpooling.Find(".cp-footer").TextContent);

        carpooling.Find(".cp-toggle").Click();
        Assert.Empty(carpooling.FindAll(".cp-footer"));
    }

    [Fact]
    public void Carpooling_shows_an_error_instead_of_the_spinner_when_its_list_cannot_be_loaded()
    {
        Services.AddSingleton(App.CreateFailingClient());

        var carpooling = Render<Carpooling>();

        // Once the failed request returns, the error alert replaces the spinner.
        carpooling.WaitForAssertion(() => Assert.Contains("could not be loaded", carpooling.Find(".alert-danger").TextContent));
    }
}
