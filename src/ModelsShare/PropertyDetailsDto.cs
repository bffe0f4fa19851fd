/*
 * Holds the full details of one property. The flat subclass adds its apartment type and floor, and
 * the house subclass adds its house type. Company and Person are both nullable, so either one can
 * be left empty.
 */
namespace ModelsShare;

// The details of a flat or a house, advertised by a company or an individual.
public class PropertyDetailsDto
{
    public string? Type { get; set; }
    public int Memberid { get; set; }
    public Company? Company { get; set; }
    public Person? Person { get; set; }
    public string? Cityarea { get; set; }
    /// <summary>
    /// Availabilitydate and Rentprice are not nullable, so when no value is set they hold
    /// DateOnly's minimum and 0 rather than null.
    /// </summary>
    public DateOnly Availabilitydate { get; set; }
    public decimal Rentprice { get; set; }
    public string? Status { get; set; }
    public int? BuildYear { get; set; }
    public int? Bedroomcount { get; set; }
    public int? Numberofshowers { get; set; }
    public int? Numberoftoilets { get; set; }
    public int? Coveredparkingcount { get; set; }
    public int? Uncoveredparkingcount { get; set; }
    public decimal? Totalareasqm { get; set; }
    /// <summary>
    /// There is one area per bedroom, with room for four, and each is null when not given.
    /// </summary>
    public decimal? Bedroom1sqm { get; set; }
    public decimal? Bedroom2sqm { get; set; }
    public decimal? Bedroom3sqm { get; set; }
    public decimal? Bedroom4sqm { get; set; }
    /// <summary>
    /// These flags are nullable, so null means no answer rather than false.
    /// </summary>
    public bool? Availableimmediately { get; set; }
    public bool? Haselevator { get; set; }
    public bool? Hasprivatebathroom { get; set; }
    public bool? Hasprivatebathroomwithwardrobe { get; set; }
    public bool? Hasparking { get; set; }
    public bool? Nearuniversity { get; set; }
    public bool? PetsAllowed { get; set; }
    public string? Furnishedstatus { get; set; }
    public string? Furnishingdetails { get; set; }
    public string? Heatingtype { get; set; }
    public string? Otherheatingdetails { get; set; }
    public string? Universityname { get; set; }
    public string? Importantnotes { get; set; }
}

public class FlatDetailsDto : PropertyDetailsDto
{
    public string? ApartmentType { get; set; }
    public int? Floornumber { get; set; }
}

public class HouseDetailsDto : PropertyDetailsDto
{
    public string? Housetype { get; set; }
}
