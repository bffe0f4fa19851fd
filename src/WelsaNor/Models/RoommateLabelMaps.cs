/*
 * Converts stored roommate-profile answer codes into display labels, with one public method per
 * questionnaire field. Each public method only selects its field's dictionary and passes the code
 * and optional free text to LabelFor. LabelFor does all the trimming, lookup and fallback work.
 * The dictionaries are static, read-only and compare keys ignoring case, so the same code in any
 * casing yields the same label. Blank codes render as a dash, and codes absent from a map are
 * shown as they are rather than rejected.
 */
using System;
using System.Collections.Generic;

namespace WelsaNor.Models
{
    public static class RoommateLabelMaps
    {
        /// <summary>
        /// The optional other argument is used only when the code is "other" or is not a key in the
        /// map; for example, LanguagesLabel("greek", "x") returns just "Only Greek".
        /// </summary>
        public static string LanguagesLabel(string code, string other = null)
            => LabelFor(code, other, Languages);

        public static string SmokingLabel(string code, string other = null)
            => LabelFor(code, other, Smoking);

        public static string PetsLabel(string code, string other = null)
            => LabelFor(code, other, Pets);

        public static string DietLabel(string code, string other = null)
            => LabelFor(code, other, Diet);

        public static string MusicLabel(string code, string other = null)
            => LabelFor(code, other, Music);

        public static string VisitorsLabel(string code, string other = null)
            => LabelFor(code, other, Visitors);

        public static string CleanlinessLabel(string code, string other = null)
            => LabelFor(code, other, Cleanliness);

        public static string CookingLabel(string code, string other = null)
            => LabelFor(code, other, Cooking);

        public static string PlaceFoundLabel(string code, string other = null)
            => LabelFor(code, other, PlaceFound);

        // Core logic
        // If code exists in map, return mapped label
        // If code is "other" and other exists, return "Other: {other}"
        // If code exists but not in map, return "{code}: {other}" when other exists
        private static string LabelFor(string code, string other, IReadOnlyDictionary<string, string> map)
        {
            // Null, empty and whitespace-only codes all return a dash before any lookup, so the
            // other text is never shown for them, even when it is non-blank.
            if (string.IsNullOrWhiteSpace(code))
                return "-";

            // Leading and trailing spaces are stripped so that " cat " still matches the "cat"
            // key; the other text is not trimmed.
            var key = code.Trim();

            // Lookup is case-insensitive through each map's comparer, so "CAT" and "Cat" both
            // resolve to "Yes, cat", while the fallback keeps the trimmed key in its original
            // casing.
            if (map.TryGetValue(key, out var mapped))
            {
                // Only the "other" key appends free text; every other mapped key ignores it.
                if (string.Equals(key, "other", StringComparison.OrdinalIgnoreCase))
                {
                    // For example, PetsLabel("other", "rabbit") gives "Other: rabbit", and
                    // PetsLabel("other", " ") gives just "Other".
                    return string.IsNullOrWhiteSpace(other) ? mapped : $"{mapped}: {other}";
                }
                // A matched code other than "other" returns its label alone; an unmatched one such
                // as DietLabel("vegan", "strict") reaches the fallback below and yields "vegan:
                // strict".
                return mapped;
            }

            // Unknown code, fall back to code or code and other
            return string.IsNullOrWhiteSpace(other) ? key : $"{key}: {other}";
        }

        // Maps per field

        private static readonly IReadOnlyDictionary<string, string> Languages = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["greek"]          = "Only Greek",
            ["english"]        = "Only English",
            ["russian"]        = "Only Russian",
            ["greek_english"]  = "Greek & English",
            ["greek_russian"]  = "Greek & Russian",
            ["english_russian"]= "English & Russian",
            ["other"]          = "Other"
        };

        /// <summary>
        /// Every map, this one included, holds an "other" key; without it, SmokingLabel("other",
        /// "pipe") would hit the fallback and yield "other: pipe" instead of "Other: pipe".
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> Smoking = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["no_smoker"]  = "No, and I prefer a non-smoker roommate",
            ["no_but_ok"]  = "No, but it's fine if the roommate smokes on the balcony",
            ["cigarette"]  = "Yes, cigarette",
            ["e-cigarette"]= "Yes, e-cigarette",
            ["shisha"]     = "Yes, shisha",
            ["other"]      = "Other"
        };

        private static readonly IReadOnlyDictionary<string, string> Pets = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["no_pets"]    = "No, and I don't want my roommate to have pets",
            ["no_ok"]      = "No, but it's okay if they do",
            ["small_dog"]  = "Yes, small dog",
            ["large_dog"]  = "Yes, large dog",
            ["cat"]        = "Yes, cat",
            ["other"]      = "Other"
        };

        private static readonly IReadOnlyDictionary<string, string> Diet = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["eat_all"]     = "I eat everything",
            ["vegetarian"]  = "Vegetarian",
            ["pescatarian"] = "Pescatarian",
            ["high_protein"]= "High-protein",
            ["low_fat"]     = "Low-fat",
            ["no_pork"]     = "No pork",
            ["other"]       = "Other"
        };

        private static readonly IReadOnlyDictionary<string, string> Music = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["no_music"]     = "I don't like music and prefer quiet",
            ["like_quiet"]   = "I like music but prefer quiet",
            ["greek_low"]    = "Greek music, low volume",
            ["foreign_low"]  = "Foreign music, low volume",
            ["greek_high"]   = "Greek music, high volume",
            ["foreign_high"] = "Foreign music, high volume",
            ["other"]        = "Other"
        };

        private static readonly IReadOnlyDictionary<string, string> Visitors = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["none"]       = "No visitors and expect same from roommate",
            ["me_none_ok"] = "I won't receive visitors, but I’m fine if roommate does",
            ["daily_ok"]   = "Daily visitors allowed during reasonable hours",
            ["few_times"]  = "2-3 times per week during reasonable hours",
            ["other"]      = "Other"
        };

        /// <summary>
        /// Keys are matched whole after trimming, so a partial code such as "not_clean" is
        /// unmatched and shown raw.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> Cleanliness = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["clean_and_expect"]                = "I like cleanliness and expect same",
            ["clean_flexible"]                  = "I like cleanliness but okay if roommate isn’t",
            ["not_clean_but_want_clean_roommate"]= "I’m not clean but want a clean roommate",
            ["not_clean_flexible"]              = "I’m not clean and okay with messy roommate",
            ["other"]                           = "Other"
        };

        private static readonly IReadOnlyDictionary<string, string> Cooking = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["delivery"]             = "I don't cook. I always order delivery",
            ["donotcook_but_ok"]     = "I don't cook. I'd appreciate if roommate does",
            ["willing_to_learn"]     = "I don't cook but willing to learn together",
            ["cook_share"]           = "I cook and okay to share with roommate",
            ["special_diet"]         = "I have a special diet, prefer to cook separately",
            ["other"]                = "Other"
        };

        /// <summary>
        /// Besides yes and no, "together" covers searching jointly with the future roommate, and
        /// keys match ignoring case as in the other maps.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> PlaceFound = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["no"]        = "No",
            ["yes"]       = "Yes",
            ["together"]  = "No, I want to search with my future roommate",
            ["other"]     = "Other"
        };
    }
}
