/*
 * Carries one carpooling offer: the driver's contact through Person, car and licence details,
 * schedule, route and preferences. Every member except Carpoolingid is nullable, so any answer may
 * be absent and readers must allow for that.
 */
namespace ModelsShare;

public class CarpoolingDto
{
    public int Carpoolingid { get; set; }
    public Person? Person { get; set; }
    public int? Carcapacity { get; set; }
    public int? DrivingexperienceYears { get; set; }
    /// <summary>
    /// Arrival and return are times of day only. The first day comes separately from
    /// Availablefromdate.
    /// </summary>
    public TimeOnly? Arrivaltime { get; set; }
    public TimeOnly? Returntime { get; set; }
    public DateTime? Availablefromdate { get; set; }
    public DateTime? CreatedAt { get; set; }
    public string? Status { get; set; }
    public string? Residenceregion { get; set; }
    public string? Residencearea { get; set; }
    public string? Destinationregion { get; set; }
    public string? Destinationarea { get; set; }
    /// <summary>
    /// From here on, yes/no style answers are kept as strings, not bools, so their values are
    /// whatever text was stored.
    /// </summary>
    public string? Hascar { get; set; }
    public string? Identifier { get; set; }
    public string? Validlicense { get; set; }
    public string? Licensetype { get; set; }
    public string? Hasinsurance { get; set; }
    public string? Isinsuredinkoinopraxia { get; set; }
    public string? DeclarationAgreement { get; set; }
    public string? Availableweekdays { get; set; }
    public string? WillingtopickupOthers { get; set; }
    public string? Agreeonfixedprice { get; set; }
    public string? Smokingpreference { get; set; }
    public string? Residentdetails { get; set; }
    public string? Notes { get; set; }
    public string? AdminNotes { get; set; }
}
