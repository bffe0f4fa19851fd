/*
 * Loads room ads from "/api/rooms-with-posters/Rooms" when the page starts, then shows them as
 * cards in a virtualized list, with a filter modal and a details modal. Filtering works in two
 * steps: setFiltering derives the rent, city/area and date bounds from the full list, and
 * ApplyFilters builds the shown subset from those bounds and the user's choices. RoomAdv always
 * holds the full list and filterRoomsAdv holds the shown list. The whole UI is built by hand in
 * BuildRenderTree, which reads the shared fields on every render, so any handler that changes them
 * takes effect on the next render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using ModelsShare;
using System.Globalization;
using System.Net.Http.Json;
using System.Text.Json;

namespace WelsaNor.Components.Pages;

/// <summary>
/// Routable page at /Rooms; it has no Razor markup, so every element comes from BuildRenderTree
/// below.
/// </summary>
[Route("/Rooms")]
public class Rooms : ComponentBase
{
    [Inject] private IJSRuntime JS { get; set; } = null!;
    /// <summary>
    /// Every request uses a relative URL, so this client needs a BaseAddress; without one the calls
    /// throw and land in the catch blocks.
    /// </summary>
    [Inject] private HttpClient Http { get; set; } = null!;
    /// <summary>
    /// Used both as the last segment of the list URL and as the type passed to
    /// MainLayout.PreviewImage, so the two stay in step.
    /// </summary>
    private string advType = "Rooms";

    /// <summary>
    /// Together with _loadFailed this picks what BuildRenderTree shows: a spinner while loading,
    /// the failure markup after an exception, and the cards once _isLoaded is true.
    /// </summary>
    private bool _isLoaded = false;
    private bool _loadFailed;


    /// <summary>
    /// Full result of the API call; filters never change it, and it is replaced by an empty list if
    /// loading fails.
    /// </summary>
    private List<RoomAdv> ?RoomAdv;
    /// <summary>
    /// Filled by the component reference capture in BuildRenderTree; the card preview buttons call
    /// into it.
    /// </summary>
    private WelsaNor.Components.Layout.MainLayout? _sharedGallery;

    private bool IsDetailsModalOpen;
    /// <summary>
    /// Starts as an empty object and is reset to one on close, so the details modal always has
    /// something to read while it is closed.
    /// </summary>
    private RoomDetailsDto RoomDetailsDto = new();

    private bool IsFilterModalOpen;
    /// <summary>
    /// List bound to Virtualize; it is the same reference as RoomAdv until ApplyFilters replaces it
    /// with a new list.
    /// </summary>
    private List<RoomAdv>? filterRoomsAdv;



    /// <summary>
    /// Bounds taken from the data by setFiltering; they fix the ends of both rent sliders and are
    /// what ClearFilters resets to.
    /// </summary>
    private decimal RentMin;
    private decimal RentMax;
    /// <summary>
    /// Backing fields for the user's chosen range, kept with min &lt;= max by the MinRent and
    /// MaxRent setters.
    /// </summary>
    private decimal _minRent;
    private decimal _maxRent;

    //City dataset
    private List<string>? lstCityArea;
    /// <summary>
    /// Subset of lstCityArea shown in the dropdown, narrowed by the search box; selectedAreas holds
    /// the ticked entries and can include areas hidden by the current search.
    /// </summary>
    private List<string> filteredCityAreas = new();
    private List<string> selectedAreas = new();
    /// <summary>
    /// Raw search box text; ApplyFilters uses it only when no area is ticked and it has at least 3
    /// non-space characters.
    /// </summary>
    private string citySearch = string.Empty;


    //Date
    private DateOnly MinDate;
    /// <summary>
    /// Together with MinDate, the earliest and latest availability dates in the data; they limit
    /// the date inputs and replace any year-1 value.
    /// </summary>
    private DateOnly MaxDate;

    /// <summary>
    /// User-chosen date range, kept with from &lt;= to by the DateFrom and DateTo setters.
    /// </summary>
    private DateOnly _dateFrom;
    private DateOnly _dateTo;

    /// <summary>
    /// Setting a from date later than the current to date moves the to date up with it, so the
    /// range never inverts.
    /// </summary>
    private DateOnly DateFrom
    {
        get => _dateFrom;
        set
        {
            // A year-1 value, which is what default(DateOnly) holds, stands for "no date" and
            // becomes MinDate.
            _dateFrom = value.Year == 1 ? MinDate : value;
            if (_dateFrom > _dateTo)
                _dateTo = _dateFrom;
        }
    }

    /// <summary>
    /// Mirror of DateFrom: a to date earlier than the from date pulls the from date down with it.
    /// </summary>
    private DateOnly DateTo
    {
        get => _dateTo;
        set
        {
            // A year-1 value here falls back to MaxDate, the other end of the range.
            _dateTo = value.Year == 1 ? MaxDate : value;
            if (_dateTo < _dateFrom)
                _dateFrom = _dateTo;
        }
    }

    /// <summary>
    /// The HTML date input needs yyyy-MM-dd for its min, max and value attributes, so these feed
    /// those attributes directly.
    /// </summary>
    private string MinDateString => MinDate.ToString("yyyy-MM-dd");
    private string MaxDateString => MaxDate.ToString("yyyy-MM-dd");
    private string DateFromString => DateFrom.ToString("yyyy-MM-dd");

    /// <summary>
    /// Derives every filter bound from the full list and resets the selections to cover it all; it
    /// must run after RoomAdv is assigned, and a null list behaves like an empty one.
    /// </summary>
    private void setFiltering()
    {
        IEnumerable<RoomAdv> ads = RoomAdv ?? Enumerable.Empty<RoomAdv>();

        // Only positive, non-null rents count toward the bounds, so ads with no rent or a zero
        // rent do not pull RentMin down to 0.
        var rents = ads.Select(x => x?.Rentprice).Where(v => v.HasValue && v.Value > 0).Select(v => v!.Value).ToList();

        // Rounds outward so every rent falls inside the slider range; for example, rents 349.5 and
        // 912.2 give 349 and 913. With no valid rents both bounds are 0.
        RentMin = rents.Any() ? Math.Floor(rents.Min()) : 0;
        RentMax = rents.Any() ? Math.Ceiling(rents.Max()) : 0;
        // The order matters because of the setter clamps: on the first load _maxRent is 0, so
        // MinRent = 349 raises it to 349, and then MaxRent = 913 sets the real top.
        MinRent = RentMin;
        MaxRent = RentMax;

        // City/Area
        lstCityArea = ads.Select(x => x?.Cityarea?.ToString()).Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s!.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToList();



        // The dropdown starts with every area; lstCityArea holds the trimmed, non-blank areas,
        // with duplicates that differ only in case merged and sorted ignoring case.
        filteredCityAreas = lstCityArea ?? new List<string>();

        // Date
        var availableDates = ads.Select(x => x?.Availabilitydate).Where(d => d.HasValue).Select(d => d!.Value).ToList();

        // When no ad has a date, both bounds become today, so the date inputs still get a valid
        // one-day range.
        MinDate = availableDates.Any() ? availableDates.Min() : DateOnly.FromDateTime(DateTime.Today);
        MaxDate = availableDates.Any() ? availableDates.Max() : DateOnly.FromDateTime(DateTime.Today);

        // From is set before To; on the first call _dateTo is still year 1, so the DateFrom setter
        // first raises it to MinDate and then DateTo sets it to MaxDate.
        DateFrom = MinDate;
        DateTo = MaxDate;
    }




    /// <summary>
    /// Fetches the full record for one room and opens the details modal; it is called from each
    /// card's info button with that card's Roomid.
    /// </summary>
    public async Task PreviewDetails(int propertyId)
    {
        try
        {
            // If the response body is JSON null, RoomDetailsDto becomes null; the modal still
            // opens, but BuildRenderTree then skips it because of its null check.
            RoomDetailsDto = await Http.GetFromJsonAsync<RoomDetailsDto>($"/api/RoomDetailsDto/{propertyId}");
            IsDetailsModalOpen = true;
            StateHasChanged();
        }
        catch (Exception)
        {
            // On any failure the modal stays closed, and RoomDetailsDto keeps the value it had
            // before the call.
            IsDetailsModalOpen = false;

            StateHasChanged();
        }
    }


    /// <summary>
    /// Resets the DTO as well as the flag, so stale details are never shown when the next fetch
    /// fails.
    /// </summary>
    private void ClosesDetailsModal()
    {
        IsDetailsModalOpen = false;
        RoomDetailsDto = new RoomDetailsDto();
    }


    /// <summary>
    /// Only opens the modal; the current selections are kept, so reopening shows what the user last
    /// set.
    /// </summary>
    private void showFiltering()
    {
        IsFilterModalOpen = true;
        StateHasChanged();
    }



    /// <summary>
    /// Called from each checkbox's change event; ticking adds the area and unticking removes it.
    /// </summary>
    private void ToggleArea(string area, bool isChecked)
    {
        if (isChecked)
        {
            // Guard against adding the same area twice if the event fires again for an area that
            // is already in the list.
            if (!selectedAreas.Contains(area))
            {
                selectedAreas.Add(area);
            }
        }
        else
        {
            selectedAreas.Remove(area);
        }
    }

    /// <summary>
    /// Rebuilds the dropdown list on every keystroke; it filters only what is shown and does not
    /// change selectedAreas.
    /// </summary>
    private void OnCitySearchChanged(ChangeEventArgs e)
    {
        var val = e.Value?.ToString() ?? string.Empty;
        citySearch = val;
        var source = lstCityArea ?? new List<string>();
        // Fewer than 3 characters shows the whole list. At 3 or more, areas containing the text,
        // ignoring case, remain; for example, "ABC" keeps "xabcx".
        filteredCityAreas = val.Length < 3
            ? new List<string>(source)
            : source.Where(a => a.Contains(val, StringComparison.OrdinalIgnoreCase)).ToList();
    }
    /// <summary>
    /// Raising the minimum above the current maximum drags the maximum up to it, so the pair never
    /// inverts.
    /// </summary>
    private decimal MinRent
    {
        get => _minRent;
        set
        {
            _minRent = value;
            if (_minRent > _maxRent)
                _maxRent = _minRent;
        }
    }

    /// <summary>
    /// Lowering the maximum below the current minimum drags the minimum down to it.
    /// </summary>
    private decimal MaxRent
    {
        get => _maxRent;
        set
        {
            _maxRent = value;
            if (_maxRent < _minRent)
                _minRent = _maxRent;
        }
    }

    /// <summary>
    /// Writes the backing fields directly, so the setters' clamping does not run here.
    /// </summary>
    private void InitRentRange()
    {

        _minRent = RentMin;
        _maxRent = RentMax;
    }



    /// <summary>
    /// Closes without applying; the selections stay as they were and the shown list is unchanged.
    /// </summary>
    private void ClosesFilterModal()
    {
        IsFilterModalOpen = false;
    }

    /// <summary>
    /// Puts every selection back to the full data range and shows all ads again, but leaves the
    /// filter modal open.
    /// </summary>
    private void ClearFilters()
    {
        // Same order as in setFiltering, so the setter clamps end at exactly [RentMin, RentMax]
        // whatever range was set before.
        MinRent = RentMin;
        MaxRent = RentMax;
        filteredCityAreas = new List<string>(this.lstCityArea ?? new List<string>());
        selectedAreas = new List<string>();
        citySearch = string.Empty;
        DateFrom = MinDate;
        DateTo = MaxDate;

        // Shows the unfiltered list by pointing at RoomAdv itself rather than a copy.
        filterRoomsAdv = RoomAdv;

        StateHasChanged();
    }

    private void ApplyFilters()
    {
        // The query stays lazy until ToList. Its first step keeps only ads whose rent has a value
        // within [MinRent, MaxRent], so ads with no rent are always dropped, and a zero rent
        // passes only when MinRent is 0.
        var query = RoomAdv ?? Enumerable.Empty<RoomAdv>();

        // Rent filter
        query = query.Where(h => h.Rentprice.HasValue && h.Rentprice.Value >= MinRent && h.Rentprice.Value <= MaxRent);

        // Selected areas filter
        if (selectedAreas?.Count > 0)
        {
            // Matches trimmed Cityarea values against the ticked areas while ignoring case, the
            // same way lstCityArea was built, so each listed area matches its ads.
            var areaSet = new HashSet<string>(selectedAreas, StringComparer.OrdinalIgnoreCase);
            query = query.Where(h => !string.IsNullOrWhiteSpace(h.Cityarea) && areaSet.Contains(h.Cityarea.Trim()));
        }

        // Search term filter
        if (!(selectedAreas?.Count > 0) && citySearch.Trim().Length >= 3)
        {
            // The search term applies only when no area is ticked; ticked areas take precedence.
            // For example, with nothing ticked and "  abc " typed, ads whose Cityarea contains
            // "abc" remain.
            var term = citySearch.Trim();
            query = query.Where(h => h.Cityarea?.Contains(term, StringComparison.OrdinalIgnoreCase) ?? false);
        }

        // Same year-1 fallback as the setters, as a guard in case a default date reached the
        // fields.
        var from = DateFrom.Year == 1 ? MinDate : DateFrom;
        var to = DateTo.Year == 1 ? MaxDate : DateTo;

        // Ads without an availability date are always excluded by this step, even when the range
        // spans all the data.
        query = query.Where(h =>
            h.Availabilitydate.HasValue &&
            h.Availabilitydate.Value >= from &&
            h.Availabilitydate.Value <= to);

        // Materializes the result into a new list, so later changes to the selections have no
        // effect until Apply is pressed again.
        filterRoomsAdv = query.ToList();
        IsFilterModalOpen = false;
        StateHasChanged();
    }



    /// <summary>
    /// Runs once when the page starts: it loads the ads, derives the filter bounds, and only then
    /// marks the page as loaded.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        try
        {
            RoomAdv = await Http.GetFromJsonAsync<List<RoomAdv>>("/api/rooms-with-posters/"+advType);

            // The shown list starts as the same reference as the full list; setFiltering then sets
            // the bounds and resets the selections from it.
            filterRoomsAdv = RoomAdv;
            setFiltering();

            _isLoaded = true;
            StateHasChanged();

        }
        catch (Exception ex)
        {
            // On failure the error is written to the console, _isLoaded stays false and
            // _loadFailed is set, so the page shows the failure markup instead of the spinner.
            Console.WriteLine("Error fetching images: " + ex.Message);
            RoomAdv = new List<RoomAdv>();
            _loadFailed = true;
        }

       
    }
    /// <summary>
    /// Calls the JavaScript function loadCss with this page's stylesheet path once, after the first
    /// render.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await JS.InvokeVoidAsync("loadCss", "css/Rooms.css");
        }
    }

    /// <summary>
    /// Builds the page by hand with fixed sequence numbers. Each number must stay unique and stable
    /// so the renderer's diff can match frames between renders, and changing the numbers makes the
    /// diff treat elements as new ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The layout component is rendered on every render and its instance captured into
        // _sharedGallery, which the card preview buttons later use.
        builder.OpenComponent<WelsaNor.Components.Layout.MainLayout>(0);
        builder.AddComponentReferenceCapture(1, value => _sharedGallery = (WelsaNor.Components.Layout.MainLayout)value);
        builder.CloseComponent();

        // Until loading succeeds, only the layout and either the spinner or the failure markup are
        // output, and the method returns early.
        if (!_isLoaded)
        {
            builder.AddMarkupContent(2, _loadFailed ? WelsaNor.Models.ConstantVars.LoadFailedMarkup : "<div class=\"text-center\" style=\"margin-top: 30%; color: orange; font-size: large;\"><i class=\"fas fa-spinner fa-spin fa-2x\"></i>\r\n        <p class=\"mt-4\" style=\"color:black\"><strong>Please wait ...</strong></p></div>");
            return;
        }

        // Filter button
        builder.OpenElement(3, "button");
        // Floating button that only opens the filter modal.
        builder.AddAttribute(4, "type", "button");
        builder.AddAttribute(5, "class", "btn sticky-filter-btn");
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, showFiltering));
        builder.AddAttribute(7, "title", "Filter");
        builder.AddMarkupContent(8, "<i class=\"fa-solid fa-filter\"></i>");
        builder.CloseElement();

        // Room cards
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "container-fluid px-2 py-3");
        // Virtualize renders only the cards near the viewport; ItemSize 320 is its estimated item
        // height in pixels, used to size the space for cards it does not render.
        builder.OpenComponent<Virtualize<RoomAdv>>(11);
        builder.AddAttribute(12, "Items", filterRoomsAdv);
        builder.AddAttribute(13, "ItemSize", 320f);
        // Template run for each visible ad; card is the builder for that item, with its own
        // sequence numbers.
        builder.AddAttribute(14, "ChildContent", (RenderFragment<RoomAdv>)(adv => card =>
        {
            card.OpenElement(15, "div");
            card.AddAttribute(16, "class", "card realty-card mb-3");

            card.OpenElement(17, "div");
            card.AddAttribute(18, "class", "card-header realty-header d-flex");
            card.OpenElement(19, "div");
            card.AddAttribute(20, "class", "d-flex align-items-start");
            card.OpenElement(21, "span");
            card.AddAttribute(22, "class", "realty-id text-nowrap");
            card.AddContent(23, "#");
            card.AddContent(24, adv.Roomid);
            card.CloseElement();
            card.CloseElement();
            card.AddMarkupContent(25, "\r\n                    ");
            card.OpenElement(26, "div");
            card.AddAttribute(27, "class", "ms-auto d-flex gap-2");
            card.OpenElement(28, "button");
            card.AddAttribute(29, "type", "button");
            card.AddAttribute(30, "class", "info-icon");
            card.AddAttribute(31, "title", "Details");
            // The lambda captures this card's adv, so each info button fetches the details for its
            // own room.
            card.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => PreviewDetails(adv.Roomid)));
            card.AddMarkupContent(33, "<i class=\"fa-solid fa-info\"></i>");
            card.CloseElement();
            card.AddMarkupContent(34, "\r\n                        ");
            card.OpenElement(35, "button");
            card.AddAttribute(36, "type", "button");
            card.AddAttribute(37, "class", "preview-icon");
            card.AddAttribute(38, "title", "Preview");
            // Hands the room id and advType to the layout's image preview; the reference is set
            // because the layout is always rendered before any card.
            card.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _sharedGallery!.PreviewImage(adv.Roomid, advType)));
            card.AddMarkupContent(40, "<i class=\"fa-solid fa-magnifying-glass\"></i>");
            card.CloseElement();
            card.CloseElement();
            card.CloseElement();
            card.AddMarkupContent(41, "\r\n\r\n                ");

            card.OpenElement(42, "div");
            card.AddAttribute(43, "class", "card-body p-0 position-relative");
            card.OpenElement(44, "div");
            card.AddAttribute(45, "class", "ratio ratio-4x3");
            card.OpenElement(46, "img");
            card.AddAttribute(47, "src", adv.ImageUrl);
            card.AddAttribute(48, "class", "w-100 h-100 object-fit-cover");
            card.AddAttribute(49, "alt", "Property");
            // Lazy loading means images of cards the browser has not scrolled near are not fetched
            // yet.
            card.AddAttribute(50, "loading", "lazy");
            card.CloseElement();
            card.CloseElement();
            card.CloseElement();
            card.AddMarkupContent(51, "\r\n\r\n                ");

            card.OpenElement(52, "div");
            card.AddAttribute(53, "class", "card-footer realty-footer");
            card.OpenElement(54, "div");
            card.AddAttribute(55, "class", "row g-2 align-items-center");
            card.OpenElement(56, "div");
            card.AddAttribute(57, "class", "col-6");
            card.AddMarkupContent(58, "<div class=\"text-muted small\">City - Area</div>\r\n                            ");
            card.OpenElement(59, "div");
            card.AddAttribute(60, "class", "realty-location text-truncate");
            card.AddContent(61, adv.Cityarea);
            card.CloseElement();
            card.CloseElement();
            card.AddMarkupContent(62, "\r\n                        ");
            card.OpenElement(63, "div");
            card.AddAttribute(64, "class", "col-6 text-end");
            card.AddMarkupContent(65, "<div class=\"text-muted small\">Available From</div>\r\n                            ");
            card.OpenElement(66, "div");
            card.AddAttribute(67, "class", "realty-date fw-semibold");
            // An ad with no date renders nothing here, since the null-conditional yields null
            // content.
            card.AddContent(68, adv.Availabilitydate?.ToString("dd/MM/yyyy"));
            card.CloseElement();
            card.CloseElement();
            card.AddMarkupContent(69, "\r\n                        ");
            card.OpenElement(70, "div");
            card.AddAttribute(71, "class", "col-6 text-start");
            card.AddMarkupContent(72, "<div class=\"text-muted small\">Rent</div>\r\n                            ");
            card.OpenElement(73, "div");
            card.AddAttribute(74, "class", "realty-price fw-bold");
            card.AddMarkupContent(75, "€");
            // Rent is shown as stored, with no number formatting, unlike the details modal which
            // uses N0.
            card.AddContent(76, adv.Rentprice);
            card.CloseElement();
            card.CloseElement();
            card.CloseElement();
            card.CloseElement();

            card.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // Details modal
        if (IsDetailsModalOpen && RoomDetailsDto != null)
        {
            // Shown only when the flag is set and the DTO is not null; the classes keep it visible
            // at all times instead of relying on Bootstrap's animation script.
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "modal fade show d-block");
            builder.AddAttribute(79, "tabindex", "-1");
            builder.AddAttribute(80, "aria-modal", "true");
            builder.AddAttribute(81, "role", "dialog");
            builder.OpenElement(82, "div");
            builder.AddAttribute(83, "class", "modal-dialog modal-dialog-centered modal-dialog-scrollable modal-lg");
            // Stops clicks inside the dialog from bubbling to the outer backdrop element.
            builder.AddEventStopPropagationAttribute(84, "onclick", true);
            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "modal-content");

            builder.OpenElement(87, "div");
            builder.AddAttribute(88, "class", "modal-header w-100");
            builder.AddAttribute(89, "style", "display:block");
            builder.OpenElement(90, "div");
            builder.AddAttribute(91, "class", "row w-100 align-items-center mb-3");
            builder.AddMarkupContent(92, "<div class=\"col-4\"><span class=\"badge badge-type\">Individual</span></div>\r\n\r\n                                ");
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "col-4 text-center");
            builder.OpenElement(95, "button");
            builder.AddAttribute(96, "type", "button");
            builder.AddAttribute(97, "class", "btn-modal-close");
            builder.AddAttribute(98, "title", "Close");
            builder.AddAttribute(99, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClosesDetailsModal));
            builder.AddMarkupContent(100, "<i class=\"fa-solid fa-xmark\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(101, "\r\n                                ");
            builder.OpenElement(102, "div");
            builder.AddAttribute(103, "class", "col-4 text-end");
            builder.OpenElement(104, "span");
            builder.AddAttribute(105, "class", "badge badge-id");
            builder.AddContent(106, RoomDetailsDto.Personid);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(107, "\r\n\r\n                            ");
            builder.OpenElement(108, "div");
            builder.AddAttribute(109, "class", "row w-100 mt-3");
            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "col-12 col-md-6");
            builder.AddMarkupContent(112, "<div class=\"fd-label\">Name</div>\r\n                                    ");
            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "fd-value");
            // A missing or blank name shows "-".
            builder.AddContent(115, string.IsNullOrWhiteSpace(RoomDetailsDto.Person?.Name) ? "-" : RoomDetailsDto.Person.Name);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(116, "\r\n                                ");
            builder.OpenElement(117, "div");
            builder.AddAttribute(118, "class", "col-12 col-md-6");
            builder.AddMarkupContent(119, "<div class=\"fd-label\">Contact Details</div>\r\n                                    ");
            builder.OpenElement(120, "div");
            builder.AddAttribute(121, "class", "fd-value");
            // Joins the phone and the mobile with " / " while leaving out missing ones: phone
            // "123" with no mobile gives "123", both present gives "123 / 456", and neither gives
            // "-".
            var contactDetails = string.Join(" / ", new[]
            {
                string.IsNullOrWhiteSpace(RoomDetailsDto.Person?.Phone) ? "-" : RoomDetailsDto.Person.Phone,
                string.IsNullOrWhiteSpace(RoomDetailsDto.Person?.Mobile) ? "-" : RoomDetailsDto.Person.Mobile
            }.Where(v => v != "-"));
            builder.AddContent(122, string.IsNullOrEmpty(contactDetails) ? "-" : contactDetails);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(123, "\r\n                        ");

            builder.OpenElement(124, "div");
            builder.AddAttribute(125, "class", "modal-body");

            // Main info
            builder.OpenElement(126, "div");
            builder.AddAttribute(127, "class", "row g-3 row-cols-2");
            // Each AddDetailField call gets a base sequence number with a gap after it, because
            // the helper opens a region whose inner numbers start again at 0.
            AddDetailField(builder, 128, "col", "City - Area", RoomDetailsDto.Propertyaddress);
            // Availablefrom and Suggestedrent are formatted without null checks; the "N0" format
            // adds group separators and no decimals, so 1250.6 shows as "1,251" in an English
            // culture.
            AddDetailField(builder, 135, "col", "Availability date", RoomDetailsDto.Availablefrom.ToString("dd MMM yyyy"));
            AddDetailField(builder, 142, "col", "Rent price", "€ " + RoomDetailsDto.Suggestedrent.ToString("N0"));
            AddDetailField(builder, 150, "col", "Status", RoomDetailsDto.Status);
            builder.CloseElement();

            // Building
            builder.OpenElement(157, "div");
            builder.AddAttribute(158, "class", "row g-3 row-cols-2 mt-2");
            AddDetailField(builder, 159, "col", "Floor", RoomDetailsDto.Propertyfloor);
            // Optional fields are output only when they have a value, so empty rows take no space;
            // the fixed sequence numbers keep the diff stable whether or not a field is present.
            if (RoomDetailsDto.Bedroomscount.HasValue)
                AddDetailField(builder, 165, "col", "Bedrooms", RoomDetailsDto.Bedroomscount.ToString());
            if (RoomDetailsDto.Haselevator.HasValue)
                AddDetailField(builder, 171, "col", "Has Elevator?", YesNo(RoomDetailsDto.Haselevator));
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Parkingoption))
                AddDetailField(builder, 177, "col", "Parking option", RoomDetailsDto.Parkingoption);
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Nearinstitution))
                AddDetailField(builder, 183, "col", "Near institution", RoomDetailsDto.Nearinstitution);
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Landlinephone))
                AddDetailField(builder, 189, "col", "Landline phone", RoomDetailsDto.Landlinephone);
            builder.CloseElement();

            // Areas
            builder.OpenElement(196, "div");
            builder.AddAttribute(197, "class", "row g-3 row-cols-2 mt-2");
            if (RoomDetailsDto.Totalaream2.HasValue)
                AddDetailField(builder, 198, "col", "Total area", RoomDetailsDto.Totalaream2.Value.ToString("N0") + " m²");
            if (RoomDetailsDto.Roomaream2.HasValue)
                AddDetailField(builder, 205, "col", "Room area", RoomDetailsDto.Roomaream2.Value.ToString("N0") + " m²");
            builder.CloseElement();

            // Climate
            builder.OpenElement(213, "div");
            builder.AddAttribute(214, "class", "row g-3 row-cols-2 mt-2");
            if (RoomDetailsDto.Hasinternet.HasValue)
                AddDetailField(builder, 215, "col", "Has internet", YesNo(RoomDetailsDto.Hasinternet));
            if (RoomDetailsDto.Climatecentralheating.HasValue)
                AddDetailField(builder, 221, "col", "Central heating", YesNo(RoomDetailsDto.Climatecentralheating));
            if (RoomDetailsDto.Climateunderfloor.HasValue)
                AddDetailField(builder, 227, "col", "Underfloor heating", YesNo(RoomDetailsDto.Climateunderfloor));
            if (RoomDetailsDto.Climateaircondition.HasValue)
                AddDetailField(builder, 233, "col", "Air condition", YesNo(RoomDetailsDto.Climateaircondition));
            if (RoomDetailsDto.Climatesplitunit.HasValue)
                AddDetailField(builder, 239, "col", "Split unit", YesNo(RoomDetailsDto.Climatesplitunit));
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Climateother))
                AddDetailField(builder, 245, "col-12", "Other climate details", RoomDetailsDto.Climateother);
            builder.CloseElement();

            // Room
            builder.OpenElement(252, "div");
            builder.AddAttribute(253, "class", "row g-3 row-cols-2 mt-2");
            if (RoomDetailsDto.Privatebathroom.HasValue)
                AddDetailField(builder, 254, "col", "Private bathroom", YesNo(RoomDetailsDto.Privatebathroom));
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Tvoption))
                AddDetailField(builder, 260, "col", "TV option", RoomDetailsDto.Tvoption);
            builder.CloseElement();

            // Policies
            builder.OpenElement(267, "div");
            builder.AddAttribute(268, "class", "row g-3 row-cols-2 mt-2");
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Visitorspolicy))
                AddDetailField(builder, 269, "col", "Visitors policy", RoomDetailsDto.Visitorspolicy);
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Musicpolicy))
                AddDetailField(builder, 275, "col", "Music policy", RoomDetailsDto.Musicpolicy);
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Smoking))
                AddDetailField(builder, 281, "col", "Smoking", RoomDetailsDto.Smoking);
            builder.CloseElement();

            // Rules
            builder.OpenElement(288, "div");
            builder.AddAttribute(289, "class", "row g-3 row-cols-2 mt-2");
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Houserules))
                AddDetailField(builder, 290, "col-12", "House rules", RoomDetailsDto.Houserules);
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.Nottolerated))
                AddDetailField(builder, 296, "col-12", "Not tolerated", RoomDetailsDto.Nottolerated);
            builder.CloseElement();

            // Expenses
            builder.OpenElement(303, "div");
            builder.AddAttribute(304, "class", "row g-3 row-cols-2 mt-2");
            if (RoomDetailsDto.Electricity.HasValue)
                AddDetailField(builder, 305, "col", "Electricity included", YesNo(RoomDetailsDto.Electricity));
            if (RoomDetailsDto.Water.HasValue)
                AddDetailField(builder, 311, "col", "Water included", YesNo(RoomDetailsDto.Water));
            if (RoomDetailsDto.Internet.HasValue)
                AddDetailField(builder, 317, "col", "Internet included", YesNo(RoomDetailsDto.Internet));
            if (RoomDetailsDto.Sharedexpenses.HasValue)
                AddDetailField(builder, 323, "col", "Shared expenses", YesNo(RoomDetailsDto.Sharedexpenses));
            builder.CloseElement();

            // Meta
            builder.OpenElement(330, "div");
            builder.AddAttribute(331, "class", "row g-3 row-cols-2 mt-2");
            if (RoomDetailsDto.Createdat.HasValue)
                AddDetailField(builder, 332, "col", "Created at", RoomDetailsDto.Createdat.Value.ToString("dd MMM yyyy"));
            if (!string.IsNullOrWhiteSpace(RoomDetailsDto.AdminNotes))
                AddDetailField(builder, 338, "col-12", "Admin notes", RoomDetailsDto.AdminNotes);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // Filter modal
        if (IsFilterModalOpen)
        {
            // Filter form; every input shows the current field values and writes back through the
            // clamping properties.
            builder.OpenElement(344, "div");
            builder.AddAttribute(345, "class", "modal show d-block filter-modal");
            builder.AddAttribute(346, "tabindex", "-1");
            builder.AddAttribute(347, "role", "dialog");
            builder.AddAttribute(348, "aria-modal", "true");
            builder.OpenElement(349, "div");
            builder.AddAttribute(350, "class", "modal-dialog modal-dialog-centered");
            builder.OpenElement(351, "div");
            builder.AddAttribute(352, "class", "modal-content");

            builder.OpenElement(353, "div");
            builder.AddAttribute(354, "class", "modal-header");
            builder.AddMarkupContent(355, "<h5 class=\"modal-title\">Filter Advertistments</h5>\r\n                        ");
            builder.OpenElement(356, "button");
            builder.AddAttribute(357, "type", "button");
            builder.AddAttribute(358, "class", "btn-close");
            builder.AddAttribute(359, "title", "Close");
            builder.AddAttribute(360, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClosesFilterModal));
            builder.AddMarkupContent(361, "<i class=\"fa-solid fa-xmark\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(362, "\r\n\r\n                    ");

            builder.OpenElement(363, "div");
            builder.AddAttribute(364, "class", "modal-body");

            // City / Area
            builder.OpenElement(365, "div");
            builder.AddAttribute(366, "class", "mb-3");
            builder.OpenElement(367, "div");
            builder.AddAttribute(368, "class", "mb-3 dropdown");
            builder.AddMarkupContent(369, "<label class=\"form-label\">City / Area</label>\r\n\r\n                                ");
            // Static trigger button; Bootstrap's data-bs-toggle attribute opens and closes the
            // dropdown, with no C# state involved.
            builder.AddMarkupContent(370, "<button class=\"form-select text-start customdd\" type=\"button\" id=\"ddCityArea\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\"><span data-i18n=\"select_option\">Select</span></button>\r\n\r\n                                ");
            builder.OpenElement(371, "ul");
            builder.AddAttribute(372, "class", "dropdown-menu w-100");
            builder.AddAttribute(373, "aria-labelledby", "ddCityArea");
            builder.AddAttribute(374, "style", "max-height: 260px; overflow-y: auto;");
            builder.OpenElement(375, "li");
            builder.AddAttribute(376, "class", "px-2 pt-2");
            builder.OpenElement(377, "div");
            builder.AddAttribute(378, "class", "custom-dd-search-wrapper");
            builder.AddMarkupContent(379, "<i class=\"fa fa-search search-icon\"></i>\r\n                                            ");
            builder.OpenElement(380, "input");
            builder.AddAttribute(381, "class", "form-control mb-2");
            builder.AddAttribute(382, "placeholder", "Search...");
            builder.AddAttribute(383, "style", "text-indent: 20px;");
            // Filters the list on each keystroke through OnCitySearchChanged.
            builder.AddAttribute(384, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnCitySearchChanged));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Index is the position in the filtered list and is used only to pair each label with
            // its checkbox id within one render.
            foreach (var (area, index) in filteredCityAreas.Select((a, idx) => (a, idx)))
            {
                builder.OpenElement(385, "li");
                // Keying by area keeps each checkbox element tied to its area when the search
                // changes which areas are listed.
                builder.SetKey(area);
                builder.OpenElement(386, "label");
                builder.AddAttribute(387, "class", "dropdown-item d-flex align-items-center gap-2");
                builder.AddAttribute(388, "for", $"area_{index}");
                builder.OpenElement(389, "input");
                builder.AddAttribute(390, "type", "checkbox");
                builder.AddAttribute(391, "class", "form-check-input m-0");
                builder.AddAttribute(392, "id", $"area_{index}");
                builder.AddAttribute(393, "name", "CityArea");
                builder.AddAttribute(394, "value", area);
                // Checked state comes from selectedAreas, so ticked areas stay ticked when they
                // reappear after a search.
                builder.AddAttribute(395, "checked", selectedAreas.Contains(area));
                // A checkbox change event carries a bool value, which is passed on as the new
                // ticked state.
                builder.AddAttribute(396, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => ToggleArea(area, (bool)e.Value!)));
                builder.CloseElement();
                builder.AddMarkupContent(397, "\r\n                                                ");
                builder.OpenElement(398, "span");
                builder.AddContent(399, area);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(400, "\r\n\r\n                       ");

            // Rent
            builder.OpenElement(401, "div");
            builder.AddAttribute(402, "class", "mb-3");
            builder.AddMarkupContent(403, "<label class=\"form-label\">Rent (€)</label>\r\n                            ");
            builder.OpenElement(404, "div");
            builder.AddAttribute(405, "class", "row");
            builder.OpenElement(406, "div");
            builder.AddAttribute(407, "class", "col-6");
            builder.OpenElement(408, "input");
            builder.AddAttribute(409, "type", "range");
            builder.AddAttribute(410, "class", "form-range");
            // The minimum slider spans the whole data range in steps of 5; dragging it past the
            // maximum moves the maximum through the MinRent setter.
            builder.AddAttribute(411, "min", RentMin);
            builder.AddAttribute(412, "max", RentMax);
            builder.AddAttribute(413, "step", "5");
            builder.AddAttribute(414, "value", BindConverter.FormatValue(MinRent, culture: null));
            // Binds on input rather than on change, so the label and the other slider update while
            // dragging.
            builder.AddAttribute(415, "oninput", EventCallback.Factory.CreateBinder(this, (decimal value) => MinRent = value, MinRent, culture: null));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(416, "\r\n                                    ");
            builder.OpenElement(417, "div");
            builder.AddAttribute(418, "class", "small");
            builder.AddMarkupContent(419, "Min: €");
            builder.AddContent(420, MinRent);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(421, "\r\n                                ");
            builder.OpenElement(422, "div");
            builder.AddAttribute(423, "class", "col-6");
            builder.OpenElement(424, "input");
            builder.AddAttribute(425, "type", "range");
            builder.AddAttribute(426, "class", "form-range");
            // The maximum slider's lower end is the chosen minimum, so it cannot be dragged below
            // it.
            builder.AddAttribute(427, "min", MinRent);
            builder.AddAttribute(428, "max", RentMax);
            builder.AddAttribute(429, "step", "5");
            builder.AddAttribute(430, "value", BindConverter.FormatValue(MaxRent, culture: null));
            builder.AddAttribute(431, "oninput", EventCallback.Factory.CreateBinder(this, (decimal value) => MaxRent = value, MaxRent, culture: null));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(432, "\r\n                                    ");
            builder.OpenElement(433, "div");
            builder.AddAttribute(434, "class", "small");
            builder.AddMarkupContent(435, "Max: €");
            builder.AddContent(436, MaxRent);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(437, "\r\n\r\n                        \r\n                        ");

            // Availability date
            builder.OpenElement(438, "div");
            builder.AddAttribute(439, "class", "mb-3");
            builder.AddMarkupContent(440, "<label class=\"form-label\">Availability Date</label>\r\n                            ");
            builder.OpenElement(441, "div");
            builder.AddAttribute(442, "class", "row g-2");
            builder.OpenElement(443, "div");
            builder.AddAttribute(444, "class", "col");
            builder.OpenElement(445, "input");
            builder.AddAttribute(446, "type", "date");
            builder.AddAttribute(447, "class", "form-control");
            builder.AddAttribute(448, "min", MinDateString);
            builder.AddAttribute(449, "max", MaxDateString);
            // Both the value and the parsing use yyyy-MM-dd with the invariant culture, the format
            // the date input sends and expects.
            builder.AddAttribute(450, "value", BindConverter.FormatValue(DateFrom, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.AddAttribute(451, "oninput", EventCallback.Factory.CreateBinder(this, (DateOnly value) => DateFrom = value, DateFrom, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(452, "\r\n                                ");
            builder.OpenElement(453, "div");
            builder.AddAttribute(454, "class", "col");
            builder.OpenElement(455, "input");
            builder.AddAttribute(456, "type", "date");
            builder.AddAttribute(457, "class", "form-control");
            // The to input's earliest allowed date follows the chosen from date.
            builder.AddAttribute(458, "min", DateFromString);
            builder.AddAttribute(459, "max", MaxDateString);
            builder.AddAttribute(460, "value", BindConverter.FormatValue(DateTo, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.AddAttribute(461, "oninput", EventCallback.Factory.CreateBinder(this, (DateOnly value) => DateTo = value, DateTo, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.AddMarkupContent(462, "\r\n\r\n                    ");

            builder.OpenElement(463, "div");
            builder.AddAttribute(464, "class", "modal-footer");
            builder.OpenElement(465, "button");
            builder.AddAttribute(466, "type", "button");
            builder.AddAttribute(467, "class", "btn btn-outline-danger");
            // Clear resets every selection and the shown list, but the modal stays open.
            builder.AddAttribute(468, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearFilters));
            builder.AddMarkupContent(469, "<i class=\"fa-solid fa-filter me-1\"></i> Clear\r\n                        ");
            builder.CloseElement();
            builder.AddMarkupContent(470, "\r\n                        ");
            builder.OpenElement(471, "button");
            builder.AddAttribute(472, "type", "button");
            builder.AddAttribute(473, "class", "btn btn-outline-warning");
            // Apply builds the filtered list and closes the modal.
            builder.AddAttribute(474, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ApplyFilters));
            builder.AddMarkupContent(475, "<i class=\"fa-solid fa-filter me-1\"></i> Apply Filters\r\n                        ");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Outputs one label/value pair inside its own region, so the inner sequence numbers 0 to 5 do
    /// not clash with the caller's numbers.
    /// </summary>
    private static void AddDetailField(RenderTreeBuilder builder, int sequence, string columnClass, string label, string? value)
    {
        // The region makes the caller's sequence number the identity of this whole block for
        // diffing.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", columnClass);
        // The label is inserted as raw markup and is not encoded, so it must be plain text without
        // HTML; all callers pass constant labels.
        builder.AddMarkupContent(2, $"<div class=\"mb-label\">{label}</div>\r\n                                    ");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "mb-value");
        // A null value renders an empty value box.
        builder.AddContent(5, value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Null counts as "No", but callers only pass values that have already been checked with
    /// HasValue.
    /// </summary>
    private static string YesNo(bool? value) => value.GetValueOrDefault() ? "Yes" : "No";

   
}
