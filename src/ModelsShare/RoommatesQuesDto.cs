/*
 * Holds one person's roommate questionnaire, with their contact through Person.
 */
namespace ModelsShare;

// A roommate questionnaire: each answer is a code with the text given for "other".
public class RoommatesQuesDto
{
    public Person? Person { get; set; }
    /// <summary>
    /// Country and University have no matching Other field. Every answer from Languages on is
    /// paired with one.
    /// </summary>
    public string? Country { get; set; }
    public string? University { get; set; }
    public string? Languages { get; set; }
    public string? LanguagesOther { get; set; }
    /// <summary>
    /// Both halves of each pair are nullable and independent, so Other text can appear alongside
    /// any code.
    /// </summary>
    public string? Smoking { get; set; }
    public string? SmokingOther { get; set; }
    public string? Pets { get; set; }
    public string? PetsOther { get; set; }
    public string? Diet { get; set; }
    public string? DietOther { get; set; }
    public string? Music { get; set; }
    public string? MusicOther { get; set; }
    public string? Visitors { get; set; }
    public string? VisitorsOther { get; set; }
    public string? Cleanliness { get; set; }
    public string? CleanlinessOther { get; set; }
    public string? Cooking { get; set; }
    public string? CookingOther { get; set; }
    public string? PlaceFound { get; set; }
    public string? PlaceFoundOther { get; set; }
}
