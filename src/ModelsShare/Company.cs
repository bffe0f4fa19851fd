/*
 * Holds a company's title and contact person with its phone numbers.
 */
namespace ModelsShare;

public class Company
{
    public string? Title { get; set; }
    public string? Contactperson { get; set; }
    public string? Phone { get; set; }
    public string? Mobile { get; set; }
}
