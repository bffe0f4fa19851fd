/*
 * Holds one card of the rooms list. Unlike PropertyAdv, it has no furnishing status.
 */
namespace ModelsShare;

public class RoomAdv
{
    public int Roomid { get; set; }
    public string? ImageUrl { get; set; }
    public string? Cityarea { get; set; }
    public DateOnly? Availabilitydate { get; set; }
    public decimal? Rentprice { get; set; }
}
