/*
 * Blazor page at /Flats that loads flat adverts once from an API and narrows them by rent, area,
 * furnishing and availability date. OnInitializedAsync fills FlatAdv, points filterFlatAdv at the
 * same list, then calls setFiltering to derive rent and date bounds and area suggestions. The
 * filter modal edits the range, area, search and furnishing fields; ApplyFilters rebuilds
 * filterFlatAdv from FlatAdv and ClearFilters resets every field to the derived bounds.
 * PreviewDetails fetches one property's details for a separate modal. Paired setters keep each
 * range ordered by dragging the other end along.
 */
using Microsoft.AspNetCore.Components;
using WelsaNor.Components.Layout;
using Microsoft.JSInterop;
using ModelsShare;
using System.Net.Http.Json;

namespace WelsaNor.Components.Pages
{
    [Route("/Flats")]
    public partial class Flats : ComponentBase
    {
        [Inject] private IJSRuntime JS { get; set; }
        [Inject] private HttpClient Http { get; set; }
        /// <summary>
        /// _isLoaded is set only after a successful fetch and _loadFailed only in the catch, so
        /// both are false while the request is pending.
        /// </summary>
        bool _isLoaded = false;
        bool _loadFailed;
        string advType = "Flats";
        /// <summary>
        /// FlatAdv is the unfiltered source that every ApplyFilters run starts from; filterFlatAdv
        /// receives the results.
        /// </summary>
        List<FlatAdv> FlatAdv;
        MainLayout _sharedGallery;

        bool IsDetailsModalOpen = false;
        FlatDetailsDto FlatDetailsDto = new FlatDetailsDto();

        bool IsFilterModalOpen = false;
        List<FlatAdv> filterFlatAdv;
        /// <summary>
        /// Data bounds written by setFiltering; they stay 0 when no advert has a positive rent.
        /// </summary>
        decimal RentMin = 0;
        decimal RentMax = 0;

        decimal _minRent;
        decimal _maxRent;
        List<string> lstCityArea;
        List<string> filteredCityAreas = new();
        List<string> selectedAreas = new();
        string citySearch = string.Empty;
        private List<string> furnishingOptions = new()
            {
                "Furnished",
                "Unfurnished",
                "Partially Furnished"
            };
        private List<string> selectedFurnishings = new();
        private bool AreAllSelected
        {
            // The getter counts items rather than comparing contents, which holds because the
            // toggle methods never add duplicates; the setter's _areAllSelected write is not read
            // here.
            get => selectedFurnishings.Count == furnishingOptions.Count;
            set
            {
                _areAllSelected = value;
                if (value)
                    selectedFurnishings = furnishingOptions.ToList();
                else
                    selectedFurnishings.Clear();
            }
        }
        private bool _areAllSelected;
        DateOnly MinDate;
        DateOnly MaxDate;

        DateOnly _dateFrom;
        DateOnly _dateTo;

        DateOnly DateFrom
        {
            get => _dateFrom;
            set
            {
                // Year 1 is default(DateOnly), the value an empty date input produces, so it falls
                // back to MinDate; setting From later than To moves To to the same day.
                _dateFrom = value.Year == 1 ? MinDate : value;

                if (_dateFrom > _dateTo)
                    _dateTo = _dateFrom;
            }
        }

        DateOnly DateTo
        {
            get => _dateTo;
            set
            {
                // A default value falls back to MaxDate, and setting To earlier than From pulls
                // From back to the same day.
                _dateTo = value.Year == 1 ? MaxDate : value;

                if (_dateTo < _dateFrom)
                    _dateFrom = _dateTo;
            }
        }

        /// <summary>
        /// The yyyy-MM-dd format matches the value format of HTML date inputs.
        /// </summary>
        string MinDateString => MinDate.ToString("yyyy-MM-dd");
        string MaxDateString => MaxDate.ToString("yyyy-MM-dd");
        string DateFromString => DateFrom.ToString("yyyy-MM-dd");

        private void setFiltering()
        {
            IEnumerable<FlatAdv> data = FlatAdv ?? Enumerable.Empty<FlatAdv>();

            // Rent bounds
            var rents = data
                .Select(x => x?.Rentprice)
                .Where(v => v.HasValue && v.Value > 0)
                .Select(v => v.Value)
                .ToList();

            // Only positive rents count, rounded outward: rents 850.5 and 1200.2 give RentMin 850
            // and RentMax 1201.
            RentMin = rents.Any() ? Math.Floor(rents.Min()) : 0;
            RentMax = rents.Any() ? Math.Ceiling(rents.Max()) : 0;

            // initialize slider range
            MinRent = RentMin;
            // MinRent is set first: with the old _maxRent at 0, setting 850 pushes _maxRent to
            // 850, then this sets it to 1201.
            MaxRent = RentMax;

            // City + Area suggestions
            lstCityArea = data
                .Select(x => x?.Cityarea?.ToString())
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Select(s => s.Trim())
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(s => s, StringComparer.OrdinalIgnoreCase)
                .ToList();
            // lstCityArea is never null here, so both fields share one list until a search
            // replaces filteredCityAreas.
            filteredCityAreas = lstCityArea ?? new List<string>();

            // Available date limits (DateOnly?)
            var dates = data
                .Select(x => x?.Availabilitydate)
                .Where(d => d.HasValue)
                .Select(d => d.Value)
                .ToList();

            // With no availability dates, both bounds become today.
            MinDate = dates.Any() ? dates.Min() : DateOnly.FromDateTime(DateTime.Today);
            MaxDate = dates.Any() ? dates.Max() : DateOnly.FromDateTime(DateTime.Today);

            // Seed the date filter fields to match slider bounds
            DateFrom = MinDate;
            // From is set first; while _dateTo is still default, the From setter lifts it to
            // MinDate before this assigns MaxDate.
            DateTo = MaxDate;
        }

        public async Task PreviewDetails(int propertyId)
        {
            try
            {
                // A failed request or deserialization lands in the catch, leaving the modal closed
                // and FlatDetailsDto at its previous value.
                FlatDetailsDto = await Http.GetFromJsonAsync<FlatDetailsDto>($"/api/FlatDetailsDto/{propertyId}");
                IsDetailsModalOpen = true;
                StateHasChanged();
            }
            catch
            {
                IsDetailsModalOpen = false;
                StateHasChanged();
            }
        }

        private void ClosesDetailsModal()
        {
            IsDetailsModalOpen = false;
            // An empty DTO replaces the old one so the next open cannot show stale details.
            FlatDetailsDto = new FlatDetailsDto();
        }

        private void showFiltering()
        {
            IsFilterModalOpen = true;
            StateHasChanged();
        }

        private void ToggleArea(string area, bool isChecked)
        {
            if (isChecked)
            {
                // The Contains check keeps the list free of duplicates; ApplyFilters later matches
                // these entries case-insensitively.
                if (!selectedAreas.Contains(area))
                    selectedAreas.Add(area);
            }
            else
            {
                selectedAreas.Remove(area);
            }
        }

        private void OnCitySearchChanged(ChangeEventArgs e)
        {
            var term = e.Value?.ToString() ?? string.Empty;
            citySearch = term;

            var source = lstCityArea ?? new List<string>();

            // If query < 3 chars => show all suggestions; otherwise Contains match
            filteredCityAreas = term.Length < 3 ? new List<string>(source)
                : source.Where(a => a.Contains(term, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        decimal MinRent
        {
            get => _minRent;
            set
            {
                _minRent = value;

                if (_minRent > _maxRent)
                    _maxRent = _minRent;
            }
        }
        decimal MaxRent
        {
            get => _maxRent;
            set
            {
                _maxRent = value;

                if (_maxRent < _minRent)
                    _minRent = _maxRent;
            }
        }
        void InitRentRange()
        {
            // Writes the backing fields directly, skipping the setters' ordering adjustment.
            _minRent = RentMin;
            _maxRent = RentMax;
        }

        private void ClosesFilterModal()
        {
            IsFilterModalOpen = false;
        }

        private void ToggleAllFurnishings(ChangeEventArgs e)
        {
            // The checkbox's ChangeEventArgs value is cast straight to bool.
            if ((bool)e.Value)
                selectedFurnishings = furnishingOptions.ToList();
            else
                selectedFurnishings.Clear();
        }

        private void ToggleSingleFurnishing(string option, object isChecked)
        {
            // The `is true` pattern treats null or any non-bool value as unchecked.
            if (isChecked is true)
            {
                if (!selectedFurnishings.Contains(option))
                    selectedFurnishings.Add(option);
            }
            else
            {
                selectedFurnishings.Remove(option);
            }
        }

        private void ClearFilters()
        {
            // 1) Rent (reset sliders to full data bounds)
            MinRent = RentMin;
            // Min is set before Max; since RentMin never exceeds RentMax, the range stays ordered.
            MaxRent = RentMax;

            // 2) City / Area
            filteredCityAreas = new List<string>(lstCityArea ?? new List<string>());
            selectedAreas = new List<string>();
            citySearch = string.Empty;

            // 3) Furnishing
            AreAllSelected = false;
            selectedFurnishings = new List<string>();

            // 4) Available Date range (reset to full range)
            DateFrom = MinDate;
            DateTo = MaxDate;

            // 5) Reset results
            filterFlatAdv = FlatAdv; // restore to all

            // 6) UI refresh
            StateHasChanged();
        }
        /// <summary>
        /// Every run starts from the full FlatAdv, so filters never stack on earlier results; a
        /// flat without a rent price is always excluded.
        /// </summary>
        private void ApplyFilters()
        {
            // source
            IEnumerable<FlatAdv> q = FlatAdv ?? Enumerable.Empty<FlatAdv>();

            // --- Rent filter ---
            q = q.Where(h =>
                h.Rentprice.HasValue &&
                h.Rentprice.Value >= MinRent &&
                h.Rentprice.Value <= MaxRent);

            // --- City/Area filter (multi-select) ---
            if (selectedAreas != null && selectedAreas.Any())
            {
                // Cityarea is trimmed before lookup to match the trimmed suggestions, and the set
                // ignores case.
                var areaSet = new HashSet<string>(selectedAreas, StringComparer.OrdinalIgnoreCase);
                q = q.Where(h =>
                    !string.IsNullOrWhiteSpace(h.Cityarea) &&
                    areaSet.Contains(h.Cityarea.Trim()));
            }

            // --- City/Area search text ---

            if ((selectedAreas == null || !selectedAreas.Any()) && citySearch.Trim().Length >= 3)
            {
                // The search text applies only when no area is ticked and it has at least three
                // characters, matching the suggestion list's threshold.
                var term = citySearch.Trim();
                q = q.Where(h => h.Cityarea?.Contains(term, StringComparison.OrdinalIgnoreCase) ?? false);
            }

            // --- Furnishing filter ---
            if (selectedFurnishings != null && selectedFurnishings.Any())
            {
                // A flat without a furnishing status is excluded whenever any option is selected.
                var furnSet = new HashSet<string>(selectedFurnishings, StringComparer.OrdinalIgnoreCase);
                q = q.Where(h =>
                    !string.IsNullOrWhiteSpace(h.Furnishedstatus) &&
                    furnSet.Contains(h.Furnishedstatus.Trim()));
            }

            // --- Available Date range filter ---
            var from = DateFrom.Year == 1 ? MinDate : DateFrom;
            var to = DateTo.Year == 1 ? MaxDate : DateTo;

            // Flats without an availability date are always excluded; both ends are inclusive.
            q = q.Where(h =>
                h.Availabilitydate.HasValue &&
                h.Availabilitydate.Value >= from &&
                h.Availabilitydate.Value <= to);

            // --- Results + close ---
            filterFlatAdv = q.ToList();
            // Closing the modal here means one Apply both filters and dismisses it.
            IsFilterModalOpen = false;
            StateHasChanged();
        }

        protected override async Task OnInitializedAsync()
        {
            try
            {
                FlatAdv = await Http.GetFromJsonAsync<List<FlatAdv>>("/api/flats-with-posters/" + advType);
                // filterFlatAdv references the same list as FlatAdv, not a copy.
                filterFlatAdv = FlatAdv;
                setFiltering();

                _isLoaded = true;
                StateHasChanged();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error fetching images: " + ex.Message);
                // On failure the source becomes empty, but filterFlatAdv stays null and
                // setFiltering is not run, so the bounds keep their defaults.
                FlatAdv = new List<FlatAdv>();
                _loadFailed = true;
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The page stylesheet is loaded through the JS function "loadCss" once, after the
                // first render.
                await JS.InvokeVoidAsync("loadCss", "css/Flats.css");
            }
        }
    }
}
