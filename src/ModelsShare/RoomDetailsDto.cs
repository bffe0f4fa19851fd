/*
 * Holds the full details of one room offered by a person: contact, size, amenities, bills included
 * and house rules. Availablefrom and Suggestedrent are not nullable, so unset values read as
 * DateOnly's minimum and 0.
 */
namespace ModelsShare;

public class RoomDetailsDto
{
    public int Personid { get; set; }
    public Person? Person { get; set; }
    public string? Propertyaddress { get; set; }
    public DateOnly Availablefrom { get; set; }
    public decimal Suggestedrent { get; set; }
    public string? Status { get; set; }
    /// <summary>
    /// The floor is free text, not a number.
    /// </summary>
    public string? Propertyfloor { get; set; }
    public int? Bedroomscount { get; set; }
    public decimal? Totalaream2 { get; set; }
    public decimal? Roomaream2 { get; set; }
    public DateTime? Createdat { get; set; }
    public bool? Haselevator { get; set; }
    public bool? Hasinternet { get; set; }
    /// <summary>
    /// The climate flags are independent, so a room can have several, and Climateother holds any
    /// other kind as text.
    /// </summary>
    public bool? Climatecentralheating { get; set; }
    public bool? Climateunderfloor { get; set; }
    public bool? Climateaircondition { get; set; }
    public bool? Climatesplitunit { get; set; }
    public bool? Privatebathroom { get; set; }
    /// <summary>
    /// Each bill flag is nullable, and null means no answer rather than false.
    /// </summary>
    public bool? Electricity { get; set; }
    public bool? Water { get; set; }
    public bool? Internet { get; set; }
    public bool? Sharedexpenses { get; set; }
    public string? Parkingoption { get; set; }
    public string? Nearinstitution { get; set; }
    public string? Landlinephone { get; set; }
    public string? Climateother { get; set; }
    public string? Tvoption { get; set; }
    public string? Visitorspolicy { get; set; }
    public string? Musicpolicy { get; set; }
    public string? Smoking { get; set; }
    public string? Houserules { get; set; }
    public string? Nottolerated { get; set; }
    public string? AdminNotes { get; set; }
}
