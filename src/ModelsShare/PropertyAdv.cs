namespace ModelsShare;

// A card of the Flats and Houses lists: both read the same members.
public class PropertyAdv
{
    public int Propertyid { get; set; }
    public string? ImageUrl { get; set; }
    public string? Cityarea { get; set; }
    public DateOnly? Availabilitydate { get; set; }
    public string? Furnishedstatus { get; set; }
    public decimal? Rentprice { get; set; }
}

public class FlatAdv : PropertyAdv { }

public class HousesAdv : PropertyAdv { }
