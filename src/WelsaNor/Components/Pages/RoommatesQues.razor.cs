/*
 * Page at /RoommatesQues that fetches every questionnaire from the API once, on initialisation,
 * and renders each one as label and value pairs built by Answers. The two flags let the markup
 * choose between the spinner, the list and an error.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using ModelsShare;
using System.Net.Http.Json;
using WelsaNor.Models;

namespace WelsaNor.Components.Pages
{
    [Route("/RoommatesQues")]
    public partial class RoommatesQues : ComponentBase
    {
        [Inject] private IJSRuntime JS { get; set; } = null!;
        [Inject] private HttpClient Http { get; set; } = null!;
        /// <summary>
        /// Set only after a successful fetch; while both flags are false the page is still loading.
        /// </summary>
        bool _isLoaded = false;
        bool _loadFailed;
        List<RoommatesQuesDto> Questionnaires = new();

        private static string OrDash(string? value) => string.IsNullOrWhiteSpace(value) ? "-" : value;

        /// <summary>
        /// Compares each university's Value, as text, with the stored code; a null or unknown code,
        /// such as 99, gives a dash.
        /// </summary>
        private static string UniversityLabel(string? value)
            => UniversityData.GreekUniversities.FirstOrDefault(u => u.Value.ToString() == value)?.Label ?? "-";

        /// <summary>
        /// Contact Details joins the non-blank phone and mobile with " / ", so a person with only a
        /// mobile shows just that number, and one with neither shows a dash.
        /// </summary>
        private static (string, string)[] Answers(RoommatesQuesDto ques) =>
        [
            ("Contact Details", OrDash(string.Join(" / ", new[] { ques.Person?.Phone, ques.Person?.Mobile }.Where(v => !string.IsNullOrWhiteSpace(v))))),
            ("Country", CountryData.GetName(ques.Country)),
            ("University", UniversityLabel(ques.University)),
            ("Languages", RoommateLabelMaps.LanguagesLabel(ques.Languages, ques.LanguagesOther)),
            ("Smoking", RoommateLabelMaps.SmokingLabel(ques.Smoking, ques.SmokingOther)),
            ("Pets", RoommateLabelMaps.PetsLabel(ques.Pets, ques.PetsOther)),
            ("Diet", RoommateLabelMaps.DietLabel(ques.Diet, ques.DietOther)),
            ("Music", RoommateLabelMaps.MusicLabel(ques.Music, ques.MusicOther)),
            ("Visitors", RoommateLabelMaps.VisitorsLabel(ques.Visitors, ques.VisitorsOther)),
            ("Cleanliness", RoommateLabelMaps.CleanlinessLabel(ques.Cleanliness, ques.CleanlinessOther)),
            ("Cooking", RoommateLabelMaps.CookingLabel(ques.Cooking, ques.CookingOther)),
            ("Place found", RoommateLabelMaps.PlaceFoundLabel(ques.PlaceFound, ques.PlaceFoundOther)),
        ];

        protected override async Task OnInitializedAsync()
        {
            try
            {
                // A null JSON body becomes an empty list.
                Questionnaires = await Http.GetFromJsonAsync<List<RoommatesQuesDto>>("/api/RoommatesQues") ?? new();
                _isLoaded = true;
            }
            catch (Exception ex)
            {
                // GetFromJsonAsync throws on a non-success status, so server errors land here as
                // well as network failures.
                Console.WriteLine("Error fetching questionnaires: " + ex.Message);
                _loadFailed = true;
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Guarded by firstRender so the stylesheet is requested once per page instance.
                await JS.InvokeVoidAsync("loadCss", "css/RoommatesQues.css");
            }
        }
    }
}
