/*
 * Pairs a country code with its display name as an immutable record.
 */
namespace WelsaNor.Models
{
    public record CountryOption(string Code, string Name);
}
