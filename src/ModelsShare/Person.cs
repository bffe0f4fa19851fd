/*
 * Holds a person's name and two phone numbers for contact.
 */
namespace ModelsShare;

public class Person
{
    public string? Name { get; set; }
    public string? Phone { get; set; }
    public string? Mobile { get; set; }
}
