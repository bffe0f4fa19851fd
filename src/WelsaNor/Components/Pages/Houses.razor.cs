/*
 * Builds the houses page on a RenderTreeBuilder: it fetches the house ads once, shows them as
 * virtualized cards, and can lay a details modal and a filter modal over them. OnInitializedAsync
 * loads HousesAdv, copies it into filterHousesAdv and calls setFiltering to derive the rent,
 * city-area and date bounds from the loaded ads; only then is _isLoaded set, so cards and filter
 * inputs are never drawn before those bounds exist. The filter modal edits local state, and the
 * card list changes only when ApplyFilters rebuilds filterHousesAdv from HousesAdv or ClearFilters
 * resets it. Details are fetched per property on demand, and image previews go through the
 * captured MainLayout instance.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using ModelsShare;
using WelsaNor.Components.Layout;
using System.Globalization;
using System.Net.Http.Json;

namespace WelsaNor.Components.Pages
{
    [Route("/Houses")]
    public class Houses : ComponentBase
    {
        /// <summary>
        /// Used only once, in OnAfterRenderAsync, to run the page's JavaScript stylesheet loader.
        /// </summary>
        [Inject]
        private IJSRuntime JS { get; set; }

        /// <summary>
        /// Injected client used for both API calls: the full ad list on init and one property's
        /// details when its info button is clicked.
        /// </summary>
        [Inject]
        private HttpClient Http { get; set; }

        /// <summary>
        /// Stays false until the ad list has loaded and setFiltering has run; while false,
        /// BuildRenderTree draws only the layout and a spinner or error block.
        /// </summary>
        private bool _isLoaded = false;
        /// <summary>
        /// Set only by a failed fetch in OnInitializedAsync; it switches the placeholder from the
        /// spinner to the shared load-failed markup, and _isLoaded stays false, so the page stays
        /// on that message.
        /// </summary>
        private bool _loadFailed;

        /// <summary>
        /// Full unfiltered list from the API; every filter run starts again from this list, so
        /// filters never narrow an already filtered result.
        /// </summary>
        private List<HousesAdv>? HousesAdv;        
        /// <summary>
        /// Filled by the component reference capture in BuildRenderTree, so it is set only after
        /// the layout has rendered once; card preview buttons call into it.
        /// </summary>
        private MainLayout _sharedGallery;

        // Details Modal
        private string advType = "Houses";
        private bool IsDetailsModalOpen = false;
        /// <summary>
        /// Starts as an empty instance and is reset to one on close; PreviewDetails may set it to
        /// null when the API returns no body, which is why BuildRenderTree also checks it for null.
        /// </summary>
        private HouseDetailsDto HouseDetailsDto = new HouseDetailsDto();

        // Filter Modal
        private bool IsFilterModalOpen = false;

        /// <summary>
        /// The list the Virtualize component actually shows; it points at the same list as
        /// HousesAdv until ApplyFilters replaces it with a new filtered list.
        /// </summary>
        private List<HousesAdv>? filterHousesAdv;
        /// <summary>
        /// RentMin and RentMax are the fixed slider bounds worked out from the data, while _minRent
        /// and _maxRent back the user's current MinRent and MaxRent choice within them.
        /// </summary>
        private decimal RentMin = 0m;
        private decimal RentMax = 0m;
        /// <summary>
        /// Written through the MinRent and MaxRent properties further down, which keep the minimum
        /// no higher than the maximum.
        /// </summary>
        private decimal _minRent = 0m;
        private decimal _maxRent = 0m;

        // Dates (min / max from HousesAdv.Availabilitydate)
        private DateOnly MinDate;
        /// <summary>
        /// MinDate and MaxDate are the earliest and latest availability dates in the loaded ads, or
        /// today when no ad has a date; they bound the date inputs and serve as the fallbacks for
        /// empty input.
        /// </summary>
        private DateOnly MaxDate;

        // City / Area multi-select
        private List<string> filteredCityAreas = new();
        /// <summary>
        /// Areas ticked in the city dropdown, stored with the trimmed spelling shown in the list;
        /// ApplyFilters compares them case-insensitively.
        /// </summary>
        private List<string> selectedAreas = new();
        /// <summary>
        /// Last text typed in the city search box; ApplyFilters uses it only when no area is ticked
        /// and it has at least three characters after trimming.
        /// </summary>
        private string citySearch = string.Empty;

        // City / Area Filter        
        private List<string>? lstCityArea;

        // Furnished Status 
        private List<string> furnishingOptions = new List<string>
        {
            "Furnished",
            "Unfurnished",
            "Partially Furnished"
        };

        private bool _areAllSelected = false;
        /// <summary>
        /// The getter is computed from the selection, so the Select All box reads as checked
        /// whenever all three options are selected, even if they were ticked one by one; the setter
        /// either copies all options or empties the selection.
        /// </summary>
        private bool AreAllSelected
        {
            get => selectedFurnishings.Count == furnishingOptions.Count;
            set
            {
                _areAllSelected = value;
                if (value)
                {
                    selectedFurnishings = furnishingOptions.ToList();
                }
                else
                {
                    selectedFurnishings.Clear();
                }
            }
        }

        /// <summary>
        /// Selected furnishing labels; an empty list means no furnishing filter, not "match
        /// nothing".
        /// </summary>
        private List<string> selectedFurnishings = new List<string>();

        /// <summary>
        /// Both start as default(DateOnly), year 1, until setFiltering assigns MinDate and MaxDate
        /// through the properties below.
        /// </summary>
        private DateOnly _dateFrom;
        private DateOnly _dateTo;

        // DateFrom:
        //   - an empty value falls back to MinDate
        //   - going past the current To will push To as well, same way MinRent behaves
        private DateOnly DateFrom
        {
            get => _dateFrom;
            set
            {
                // Year 1 is the default DateOnly value, so it is treated as no date. Example: with
                // _dateTo still at its default, setting From to a real date is always later, so To
                // is pushed to the same day first; setFiltering relies on this and then sets To.
                _dateFrom = value.Year == 1 ? MinDate : value;
                if (_dateFrom > _dateTo)
                {
                    _dateTo = _dateFrom;
                }
            }
        }

        // DateTo:
        //   - an empty value falls back to MaxDate
        //   - going before the current From will pull From down as well
        private DateOnly DateTo
        {
            get => _dateTo;
            set
            {
                // Same year 1 check, falling back to MaxDate; a To earlier than From pulls From
                // down, so From never ends up after To.
                _dateTo = value.Year == 1 ? MaxDate : value;
                if (_dateTo < _dateFrom)
                {
                    _dateFrom = _dateTo;
                }
            }
        }

        // --- string versions bound to the native <input type="date"> ---
        private string MinDateString => MinDate.ToString("yyyy-MM-dd");
        private string MaxDateString => MaxDate.ToString("yyyy-MM-dd");
        /// <summary>
        /// Used as the min attribute of the To date input, so the browser's picker does not offer
        /// days before the current From.
        /// </summary>
        private string DateFromString => DateFrom.ToString("yyyy-MM-dd");

        /// <summary>
        /// Always renders MainLayout first, and with the same sequence numbers, so the layout and
        /// its captured reference persist while the rest of the page switches between placeholder
        /// and content.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MainLayout>(0);
            builder.AddComponentReferenceCapture(1, value => _sharedGallery = (MainLayout)value);
            builder.CloseComponent();

            // Returning early keeps the filter button and the card list out of the tree until the
            // data and bounds are ready.
            if (!_isLoaded)
            {
                builder.AddMarkupContent(2, _loadFailed ? WelsaNor.Models.ConstantVars.LoadFailedMarkup :
                    "<div class=\"text-center\" style=\"margin-top: 30%; color: orange; font-size: large;\">" +
                    "<i class=\"fas fa-spinner fa-spin fa-2x\"></i>" +
                    "<p class=\"mt-4\" style=\"color:black\"><strong>Please wait ...</strong></p></div>");
                return;
            }

            // Sticky filter button
            builder.OpenElement(3, "button");
            builder.AddAttribute(4, "type", "button");
            builder.AddAttribute(5, "class", "btn sticky-filter-btn");
            // Opens the filter modal without resetting anything, so the last chosen filter values
            // are shown again.
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, showFiltering));
            builder.AddAttribute(7, "title", "Filter");
            builder.AddMarkupContent(8, "<i class=\"fa-solid fa-filter\"></i>");
            builder.CloseElement();

            // Advertisement cards
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "container-fluid px-2 py-3");
            // Virtualize renders only the cards near the viewport; ItemSize 320 is its estimated
            // card height in pixels, used to size the scroll space for items not yet rendered.
            builder.OpenComponent<Virtualize<HousesAdv>>(11);
            builder.AddAttribute(12, "Items", filterHousesAdv);
            builder.AddAttribute(13, "ItemSize", 320f);
            // Each item becomes a fragment that calls RenderHouseCard with that fragment's own
            // builder, so the card's sequence numbers start again at 0 without clashing with this
            // method's.
            builder.AddAttribute(14, "ChildContent", (RenderFragment<HousesAdv>)(adv => card => RenderHouseCard(card, adv)));
            builder.CloseComponent();
            builder.CloseElement();

            // Both checks matter: PreviewDetails sets the open flag even when the API returns
            // null, and the null check then keeps the modal from being drawn.
            if (IsDetailsModalOpen && HouseDetailsDto != null)
            {
                RenderDetailsModal(builder);
            }

            // Drawn after the cards and the details modal, so it comes last in the markup when
            // both modals are open.
            if (IsFilterModalOpen)
            {
                RenderFilterModal(builder);
            }
        }

        /// <summary>
        /// Builds one card: a header with the id and two action buttons, a lazy-loaded 4:3 image,
        /// and a footer with location, availability date, furnishing and rent.
        /// </summary>
        private void RenderHouseCard(RenderTreeBuilder builder, HousesAdv adv)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card realty-card mb-3");

            // Header: id + action buttons
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header realty-header d-flex");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "d-flex align-items-start");
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "realty-id text-nowrap");
            builder.AddContent(8, "#");
            builder.AddContent(9, adv.Propertyid);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "ms-auto d-flex gap-2");
            builder.OpenElement(12, "button");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "class", "info-icon");
            builder.AddAttribute(15, "title", "Details");
            // The lambda captures this card's adv, so each info button fetches the details of its
            // own property id.
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => PreviewDetails(adv.Propertyid)));
            builder.AddMarkupContent(17, "<i class=\"fa-solid fa-info\"></i>");
            builder.CloseElement();
            builder.OpenElement(18, "button");
            builder.AddAttribute(19, "type", "button");
            builder.AddAttribute(20, "class", "preview-icon");
            builder.AddAttribute(21, "title", "Preview");
            // Passes the property id with advType, which is "Houses" on this page, to the gallery
            // on the shared layout.
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _sharedGallery.PreviewImage(adv.Propertyid, advType)));
            builder.AddMarkupContent(23, "<i class=\"fa-solid fa-magnifying-glass\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Body: image
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "card-body p-0 position-relative");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "ratio ratio-4x3");
            builder.OpenElement(28, "img");
            builder.AddAttribute(29, "src", adv.ImageUrl);
            builder.AddAttribute(30, "class", "w-100 h-100 object-fit-cover");
            builder.AddAttribute(31, "alt", "Property");
            builder.AddAttribute(32, "loading", "lazy");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Footer: summary
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "card-footer realty-footer");
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "row g-2 align-items-center");

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "col-6");
            builder.AddMarkupContent(39, "<div class=\"text-muted small\">City - Area</div>");
            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "realty-location text-truncate");
            builder.AddContent(42, adv.Cityarea);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "col-6 text-end");
            builder.AddMarkupContent(45, "<div class=\"text-muted small\">Available From</div>");
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "realty-date fw-semibold");
            // A null date gives null content, so the cell stays empty instead of failing; the date
            // appears day first, for example 05/03/2025.
            builder.AddContent(48, adv.Availabilitydate?.ToString("dd/MM/yyyy"));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "col-6");
            builder.AddMarkupContent(51, "<div class=\"text-muted small\">Furnishing</div>");
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "realty-type text-truncate");
            builder.AddContent(54, adv.Furnishedstatus);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "col-6 text-end");
            builder.AddMarkupContent(57, "<div class=\"text-muted small\">Rent</div>");
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "realty-price fw-bold");
            builder.AddMarkupContent(60, "€");
            // Added as raw content next to the euro sign, so the rent appears unformatted, for
            // example €1200.50, unlike the "N0" format in the details modal.
            builder.AddContent(61, adv.Rentprice);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Builds an always-visible Bootstrap-style modal (show and d-block, with no JavaScript
        /// modal plugin) from HouseDetailsDto; most body fields are added only when their value is
        /// present, so empty groups leave just an empty row.
        /// </summary>
        private void RenderDetailsModal(RenderTreeBuilder builder)
        {
            var details = HouseDetailsDto;

            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "modal fade show d-block");
            builder.AddAttribute(102, "tabindex", "-1");
            builder.AddAttribute(103, "aria-modal", "true");
            builder.AddAttribute(104, "role", "dialog");
            builder.OpenElement(105, "div");
            builder.AddAttribute(106, "class", "modal-dialog modal-dialog-centered modal-dialog-scrollable modal-lg");
            // Stops clicks inside the dialog from bubbling to the surrounding modal element.
            builder.AddEventStopPropagationAttribute(107, "onclick", true);
            builder.OpenElement(108, "div");
            builder.AddAttribute(109, "class", "modal-content");

            // Header
            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "modal-header w-100");
            builder.AddAttribute(112, "style", "display:block");

            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "row w-100 align-items-center mb-3");
            builder.OpenElement(115, "div");
            builder.AddAttribute(116, "class", "col-4");
            builder.OpenElement(117, "span");
            builder.AddAttribute(118, "class", "badge badge-type");
            builder.AddContent(119, details.Type);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(120, "div");
            builder.AddAttribute(121, "class", "col-4 text-center");
            builder.OpenElement(122, "button");
            builder.AddAttribute(123, "type", "button");
            builder.AddAttribute(124, "class", "btn-modal-close");
            builder.AddAttribute(125, "title", "Close");
            builder.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClosesDetailsModal));
            builder.AddMarkupContent(127, "<i class=\"fa-solid fa-xmark\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(128, "div");
            builder.AddAttribute(129, "class", "col-4 text-end");
            builder.OpenElement(130, "span");
            builder.AddAttribute(131, "class", "badge badge-id");
            builder.AddContent(132, details.Memberid);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(133, "div");
            builder.AddAttribute(134, "class", "row w-100 mt-3");
            // Contact fields depend on Type matching "Company" or "Individual" exactly and on the
            // matching object being present; any other combination leaves this row empty apart
            // from the badges above.
            if (details.Type == "Company" && details.Company != null)
            {
                AddField(builder, 135, "col-12 col-md-6", "fd", "Title", OrDash(details.Company.Title));
                AddField(builder, 136, "col-12 col-md-6", "fd", "Contact Person", OrDash(details.Company.Contactperson));
                AddField(builder, 137, "col-12 col-md-6", "fd", "Contact Details", JoinContacts(details.Company.Phone, details.Company.Mobile));
            }
            else if (details.Type == "Individual" && details.Person != null)
            {
                AddField(builder, 138, "col-12 col-md-6", "fd", "Name", OrDash(details.Person.Name));
                AddField(builder, 139, "col-12 col-md-6", "fd", "Contact Details", JoinContacts(details.Person.Phone, details.Person.Mobile));
            }
            builder.CloseElement();
            builder.CloseElement();

            // Body
            builder.OpenElement(140, "div");
            builder.AddAttribute(141, "class", "modal-body");

            builder.OpenElement(142, "div");
            builder.AddAttribute(143, "class", "row g-3 row-cols-2");
            AddField(builder, 144, "col", "mb", "City - Area", details.Cityarea);
            // Unlike most fields, the date, rent, city area and status are always shown; the date
            // renders as, for example, 05 Mar 2025.
            AddField(builder, 145, "col", "mb", "Availability date", details.Availabilitydate.ToString("dd MMM yyyy"));
            // "N0" adds group separators and drops decimals by rounding under the current culture,
            // so 1250.5 shows as "€ 1,251" in an English culture.
            AddField(builder, 146, "col", "mb", "Rent price", "€ " + details.Rentprice.ToString("N0"));
            AddField(builder, 147, "col", "mb", "Status", details.Status);
            if (details.Availableimmediately.HasValue)
            {
                // YesNo is reached only with a value present, so "No" here means a stored false,
                // not a missing answer.
                AddField(builder, 148, "col", "mb", "Available immediately", YesNo(details.Availableimmediately));
            }
            builder.CloseElement();

            builder.OpenElement(149, "div");
            builder.AddAttribute(150, "class", "row g-3 row-cols-2 mt-2");
            if (!string.IsNullOrWhiteSpace(details.Housetype))
            {
                AddField(builder, 151, "col", "mb", "House type", details.Housetype);
            }
            if (details.BuildYear.HasValue)
            {
                AddField(builder, 152, "col", "mb", "Build Year", details.BuildYear);
            }
            if (details.Haselevator.HasValue)
            {
                AddField(builder, 153, "col", "mb", "Has Elevator?", YesNo(details.Haselevator));
            }
            builder.CloseElement();

            builder.OpenElement(154, "div");
            builder.AddAttribute(155, "class", "row g-3 row-cols-2 mt-2");
            if (!string.IsNullOrWhiteSpace(details.Furnishedstatus))
            {
                AddField(builder, 156, "col", "mb", "Furnished status", details.Furnishedstatus);
            }
            if (!string.IsNullOrWhiteSpace(details.Furnishingdetails))
            {
                AddField(builder, 157, "col-12", "mb", "Furnishing details", details.Furnishingdetails);
            }
            builder.CloseElement();

            builder.OpenElement(158, "div");
            builder.AddAttribute(159, "class", "row g-3 row-cols-2 mt-2");
            if (!string.IsNullOrWhiteSpace(details.Heatingtype))
            {
                AddField(builder, 160, "col", "mb", "Heating type", details.Heatingtype);
            }
            if (!string.IsNullOrWhiteSpace(details.Otherheatingdetails))
            {
                AddField(builder, 161, "col-12", "mb", "Other heating details", details.Otherheatingdetails);
            }
            builder.CloseElement();

            builder.OpenElement(162, "div");
            builder.AddAttribute(163, "class", "row g-3 row-cols-2 mt-2");
            if (details.Totalareasqm.HasValue)
            {
                AddField(builder, 164, "col", "mb", "Total area sqm", details.Totalareasqm);
            }
            if (details.Bedroomcount.HasValue)
            {
                AddField(builder, 165, "col", "mb", "Bed rooms", details.Bedroomcount);
            }
            if (details.Bedroom1sqm.HasValue)
            {
                AddField(builder, 166, "col", "mb", "Bedroom1 sqm", details.Bedroom1sqm);
            }
            if (details.Bedroom2sqm.HasValue)
            {
                AddField(builder, 167, "col", "mb", "Bedroom2 sqm", details.Bedroom2sqm);
            }
            if (details.Bedroom3sqm.HasValue)
            {
                AddField(builder, 168, "col", "mb", "Bedroom3 sqm", details.Bedroom3sqm);
            }
            if (details.Bedroom4sqm.HasValue)
            {
                AddField(builder, 169, "col", "mb", "Bedroom4 sqm", details.Bedroom4sqm);
            }
            builder.CloseElement();

            builder.OpenElement(170, "div");
            builder.AddAttribute(171, "class", "row g-3 row-cols-2 mt-2");
            if (details.Numberofshowers.HasValue)
            {
                AddField(builder, 172, "col", "mb", "Showers", details.Numberofshowers);
            }
            if (details.Numberoftoilets.HasValue)
            {
                AddField(builder, 173, "col", "mb", "Toilets", details.Numberoftoilets);
            }
            if (details.Hasprivatebathroom.HasValue)
            {
                AddField(builder, 174, "col", "mb", "Private bathroom?", YesNo(details.Hasprivatebathroom));
            }
            if (details.Hasprivatebathroomwithwardrobe.HasValue)
            {
                AddField(builder, 175, "col", "mb", "Private bathroom with wardrobe", YesNo(details.Hasprivatebathroomwithwardrobe));
            }
            builder.CloseElement();

            builder.OpenElement(176, "div");
            builder.AddAttribute(177, "class", "row g-3 row-cols-2 mt-2");
            if (details.Hasparking.HasValue)
            {
                AddField(builder, 178, "col", "mb", "Parking?", YesNo(details.Hasparking));
            }
            if (details.Coveredparkingcount.HasValue)
            {
                AddField(builder, 179, "col", "mb", "Covered parkings", details.Coveredparkingcount);
            }
            if (details.Uncoveredparkingcount.HasValue)
            {
                AddField(builder, 180, "col", "mb", "Uncovered parkings", details.Uncoveredparkingcount);
            }
            builder.CloseElement();

            builder.OpenElement(181, "div");
            builder.AddAttribute(182, "class", "row g-3 row-cols-2 mt-2");
            if (details.Nearuniversity.HasValue)
            {
                AddField(builder, 183, "col", "mb", "Near university?", YesNo(details.Nearuniversity));
            }
            if (!string.IsNullOrWhiteSpace(details.Universityname))
            {
                AddField(builder, 184, "col", "mb", "University name", details.Universityname);
            }
            builder.CloseElement();

            builder.OpenElement(185, "div");
            builder.AddAttribute(186, "class", "row g-3 row-cols-2 mt-2");
            if (details.PetsAllowed.HasValue)
            {
                AddField(builder, 187, "col", "mb", "Pets allowed", YesNo(details.PetsAllowed));
            }
            if (!string.IsNullOrWhiteSpace(details.Importantnotes))
            {
                AddField(builder, 188, "col-12", "mb", "Important notes", details.Importantnotes);
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Builds the filter dialog: a searchable city-area checklist, two rent sliders, two date
        /// inputs, a furnishing checklist with Select All, and Clear / Apply buttons. The inputs
        /// change only the page's filter state; the cards change when Apply or Clear is clicked.
        /// </summary>
        private void RenderFilterModal(RenderTreeBuilder builder)
        {
            builder.OpenElement(300, "div");
            builder.AddAttribute(301, "class", "modal show d-block filter-modal");
            builder.AddAttribute(302, "tabindex", "-1");
            builder.AddAttribute(303, "role", "dialog");
            builder.AddAttribute(304, "aria-modal", "true");
            builder.OpenElement(305, "div");
            builder.AddAttribute(306, "class", "modal-dialog modal-dialog-centered");
            builder.OpenElement(307, "div");
            builder.AddAttribute(308, "class", "modal-content");

            // Header
            builder.OpenElement(309, "div");
            builder.AddAttribute(310, "class", "modal-header");
            builder.AddMarkupContent(311, "<h5 class=\"modal-title\">Filter Advertistments</h5>");
            builder.OpenElement(312, "button");
            builder.AddAttribute(313, "type", "button");
            builder.AddAttribute(314, "class", "btn-close");
            builder.AddAttribute(315, "title", "Close");
            builder.AddAttribute(316, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClosesFilterModal));
            builder.AddMarkupContent(317, "<i class=\"fa-solid fa-xmark\"></i>");
            builder.CloseElement();
            builder.CloseElement();

            // Body
            builder.OpenElement(318, "div");
            builder.AddAttribute(319, "class", "modal-body");

            // City / Area dropdown
            builder.OpenElement(320, "div");
            builder.AddAttribute(321, "class", "mb-3");
            builder.OpenElement(322, "div");
            builder.AddAttribute(323, "class", "mb-3 dropdown");
            builder.AddMarkupContent(324, "<label class=\"form-label\">City / Area</label>");
            builder.AddMarkupContent(325,
                "<button class=\"form-select text-start customdd\" type=\"button\" id=\"ddCityArea\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\">" +
                "<span data-i18n=\"select_option\">Select</span></button>");
            builder.OpenElement(326, "ul");
            builder.AddAttribute(327, "class", "dropdown-menu w-100");
            builder.AddAttribute(328, "aria-labelledby", "ddCityArea");
            builder.AddAttribute(329, "style", "max-height: 260px; overflow-y: auto;");
            builder.OpenElement(330, "li");
            builder.AddAttribute(331, "class", "px-2 pt-2");
            builder.OpenElement(332, "div");
            builder.AddAttribute(333, "class", "custom-dd-search-wrapper");
            builder.AddMarkupContent(334, "<i class=\"fa fa-search search-icon\"></i>");
            builder.OpenElement(335, "input");
            builder.AddAttribute(336, "class", "form-control mb-2");
            builder.AddAttribute(337, "placeholder", "Search...");
            builder.AddAttribute(338, "style", "text-indent: 20px;");
            builder.AddAttribute(339, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnCitySearchChanged));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Iterates filteredCityAreas, the search result, not the full list; ticked areas stay
            // in selectedAreas even while a search hides them.
            foreach (var (area, index) in filteredCityAreas.Select((a, i) => (a, i)))
            {
                var checkboxId = $"area_{index}";
                builder.OpenElement(340, "li");
                // Keying each row by its area text lets the diff keep checkbox elements matched to
                // the right area when the search narrows or widens the list.
                builder.SetKey(area);
                builder.OpenElement(341, "label");
                builder.AddAttribute(342, "class", "dropdown-item d-flex align-items-center gap-2");
                builder.AddAttribute(343, "for", checkboxId);
                builder.OpenElement(344, "input");
                builder.AddAttribute(345, "type", "checkbox");
                builder.AddAttribute(346, "class", "form-check-input m-0");
                builder.AddAttribute(347, "id", checkboxId);
                builder.AddAttribute(348, "name", "CityArea");
                builder.AddAttribute(349, "value", area);
                builder.AddAttribute(350, "checked", selectedAreas.Contains(area));
                // The checkbox change event carries a bool, which is passed on as the new state of
                // this area.
                builder.AddAttribute(351, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => ToggleArea(area, (bool)e.Value!)));
                builder.CloseElement();
                builder.OpenElement(352, "span");
                builder.AddContent(353, area);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Rent range
            builder.OpenElement(354, "div");
            builder.AddAttribute(355, "class", "mb-3");
            builder.AddMarkupContent(356, "<label class=\"form-label\">Rent (€)</label>");
            builder.OpenElement(357, "div");
            builder.AddAttribute(358, "class", "row");

            builder.OpenElement(359, "div");
            builder.AddAttribute(360, "class", "col-6");
            builder.OpenElement(361, "input");
            builder.AddAttribute(362, "type", "range");
            builder.AddAttribute(363, "class", "form-range");
            // The lower slider spans the full data range, while the upper slider's min is the
            // current MinRent, so it cannot be dragged below the chosen minimum.
            builder.AddAttribute(364, "min", RentMin);
            builder.AddAttribute(365, "max", RentMax);
            builder.AddAttribute(366, "step", "5");
            // Binding on oninput updates MinRent while the thumb moves; the MinRent setter may
            // push MaxRent up, which the next render shows on the other slider.
            builder.AddAttribute(367, "value", BindConverter.FormatValue(MinRent, culture: null));
            builder.AddAttribute(368, "oninput", EventCallback.Factory.CreateBinder(this, value => MinRent = value, MinRent, culture: null));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenElement(369, "div");
            builder.AddAttribute(370, "class", "small");
            builder.AddMarkupContent(371, "Min: €");
            builder.AddContent(372, MinRent);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(373, "div");
            builder.AddAttribute(374, "class", "col-6");
            builder.OpenElement(375, "input");
            builder.AddAttribute(376, "type", "range");
            builder.AddAttribute(377, "class", "form-range");
            // Because this min follows MinRent, moving the lower slider up also narrows the range
            // this slider offers.
            builder.AddAttribute(378, "min", MinRent);
            builder.AddAttribute(379, "max", RentMax);
            builder.AddAttribute(380, "step", "5");
            builder.AddAttribute(381, "value", BindConverter.FormatValue(MaxRent, culture: null));
            builder.AddAttribute(382, "oninput", EventCallback.Factory.CreateBinder(this, value => MaxRent = value, MaxRent, culture: null));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenElement(383, "div");
            builder.AddAttribute(384, "class", "small");
            builder.AddMarkupContent(385, "Max: €");
            builder.AddContent(386, MaxRent);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // Availability date range
            builder.OpenElement(387, "div");
            builder.AddAttribute(388, "class", "mb-3");
            builder.AddMarkupContent(389, "<label class=\"form-label\">Availability Date</label>");
            builder.OpenElement(390, "div");
            builder.AddAttribute(391, "class", "row g-2");

            builder.OpenElement(392, "div");
            builder.AddAttribute(393, "class", "col");
            builder.OpenElement(394, "input");
            builder.AddAttribute(395, "type", "date");
            builder.AddAttribute(396, "class", "form-control");
            builder.AddAttribute(397, "min", MinDateString);
            builder.AddAttribute(398, "max", MaxDateString);
            // Native date inputs exchange values as yyyy-MM-dd, so the invariant culture with that
            // format keeps parsing independent of the user's locale.
            builder.AddAttribute(399, "value", BindConverter.FormatValue(DateFrom, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.AddAttribute(400, "oninput", EventCallback.Factory.CreateBinder(this, value => DateFrom = value, DateFrom, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(401, "div");
            builder.AddAttribute(402, "class", "col");
            builder.OpenElement(403, "input");
            builder.AddAttribute(404, "type", "date");
            builder.AddAttribute(405, "class", "form-control");
            // Tied to the current From value, so the browser offers only To dates on or after
            // From; the DateTo setter enforces the same order.
            builder.AddAttribute(406, "min", DateFromString);
            builder.AddAttribute(407, "max", MaxDateString);
            builder.AddAttribute(408, "value", BindConverter.FormatValue(DateTo, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.AddAttribute(409, "oninput", EventCallback.Factory.CreateBinder(this, value => DateTo = value, DateTo, "yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // Furnishing dropdown
            builder.OpenElement(410, "div");
            builder.AddAttribute(411, "class", "mb-3 dropdown");
            builder.AddMarkupContent(412, "<label class=\"form-label\" data-i18n=\"hobbies_label\">Furnishing</label>");
            builder.AddMarkupContent(413,
                "<button class=\"form-select text-start customdd\" type=\"button\" id=\"ddFurnishing\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\">" +
                "<span data-i18n=\"select_option\">Select</span></button>");
            builder.OpenElement(414, "ul");
            builder.AddAttribute(415, "class", "dropdown-menu w-100 px-2");
            builder.AddAttribute(416, "aria-labelledby", "ddFurnishing");
            builder.AddAttribute(417, "style", "max-height: 200px; overflow-y: auto;");

            builder.OpenElement(418, "li");
            builder.OpenElement(419, "label");
            builder.AddAttribute(420, "class", "form-check");
            builder.OpenElement(421, "input");
            builder.AddAttribute(422, "type", "checkbox");
            builder.AddAttribute(423, "class", "form-check-input");
            // Reads the computed getter, so this box is checked exactly when the selection count
            // equals the option count.
            builder.AddAttribute(424, "checked", AreAllSelected);
            builder.AddAttribute(425, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ToggleAllFurnishings));
            builder.CloseElement();
            builder.AddMarkupContent(426, "<span>Select All</span>");
            builder.CloseElement();
            builder.CloseElement();

            foreach (var option in furnishingOptions)
            {
                builder.OpenElement(427, "li");
                builder.OpenElement(428, "label");
                builder.AddAttribute(429, "class", "form-check");
                builder.OpenElement(430, "input");
                builder.AddAttribute(431, "type", "checkbox");
                builder.AddAttribute(432, "class", "form-check-input");
                builder.AddAttribute(433, "value", option);
                builder.AddAttribute(434, "checked", selectedFurnishings.Contains(option));
                // e.Value is passed through as an object; ToggleSingleFurnishing treats anything
                // other than true as unticking.
                builder.AddAttribute(435, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => ToggleSingleFurnishing(option, e.Value)));
                builder.CloseElement();
                builder.OpenElement(436, "span");
                builder.AddContent(437, option);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // Footer
            builder.OpenElement(438, "div");
            builder.AddAttribute(439, "class", "modal-footer");
            builder.OpenElement(440, "button");
            builder.AddAttribute(441, "type", "button");
            builder.AddAttribute(442, "class", "btn btn-outline-danger");
            // Clear resets the criteria and shows the full list again, but leaves the modal open;
            // Apply closes it.
            builder.AddAttribute(443, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearFilters));
            builder.AddMarkupContent(444, "<i class=\"fa-solid fa-filter me-1\"></i> Clear");
            builder.CloseElement();
            builder.OpenElement(445, "button");
            builder.AddAttribute(446, "type", "button");
            builder.AddAttribute(447, "class", "btn btn-outline-warning");
            builder.AddAttribute(448, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ApplyFilters));
            builder.AddMarkupContent(449, "<i class=\"fa-solid fa-filter me-1\"></i> Apply Filters");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a labelled value column; classPrefix selects the "mb" or "fd" label/value styles.
        /// </summary>
        private static void AddField(RenderTreeBuilder builder, int sequence, string columnClass, string classPrefix, string label, object? value)
        {
            // The region gives the inner elements their own sequence numbers 0 to 7, so AddField
            // can be called at many places with one outer number each without their sequences
            // colliding.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", columnClass);
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", classPrefix + "-label");
            builder.AddContent(4, label);
            builder.CloseElement();
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", classPrefix + "-value");
            builder.AddContent(7, value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Blank or whitespace-only text becomes "-", so empty contact fields still show a
        /// placeholder.
        /// </summary>
        private static string OrDash(string? value) => string.IsNullOrWhiteSpace(value) ? "-" : value;

        /// <summary>
        /// A null value counts as false and gives "No".
        /// </summary>
        private static string YesNo(bool? value) => value.GetValueOrDefault() ? "Yes" : "No";

        /// <summary>
        /// Joins whichever contact numbers are present with " / ". Example: phone "123", mobile
        /// null gives "123"; both present gives "123 / 456"; both missing gives "-".
        /// </summary>
        private static string JoinContacts(string? phone, string? mobile)
        {
            // Missing values first become "-" through OrDash and are then dropped by the filter,
            // so no stray separator is left.
            var joined = string.Join(" / ", new[] { OrDash(phone), OrDash(mobile) }.Where(v => v != "-"));
            return joined.Length == 0 ? "-" : joined;
        }

        /// <summary>
        /// Works out every filter bound from the loaded HousesAdv and resets the user's choices to
        /// those bounds; called once after loading, before _isLoaded is set.
        /// </summary>
        private void setFiltering()
        {
            // Only positive rents count towards the slider range; null and zero prices are left
            // out of the bounds.
            var rents = HousesAdv?.Select(x => x?.Rentprice)
                    .Where(v => v.HasValue && v.Value > 0)
                    .Select(v => v!.Value)
                    .ToList() ?? new List<decimal>();

            // Bounds are rounded outwards to whole numbers. Example: rents 850.40 and 1200.60 give
            // a slider range of 850 to 1201; with no usable rent both are 0.
            RentMin = rents.Any() ? Math.Floor(rents.Min()) : 0m;
            RentMax = rents.Any() ? Math.Ceiling(rents.Max()) : 0m;
            // Order matters: setting MinRent first pushes _maxRent up from its initial 0 to
            // RentMin, then MaxRent sets the real upper bound, leaving both at the full range.
            MinRent = RentMin;
            MaxRent = RentMax;
            
            // NULL-safe
            var cityAreas = HousesAdv?.Select(x => x?.Cityarea?.ToString())                   
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Select(x => x!)
                    .Select(x => x.Trim())
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .OrderBy(x => x, StringComparer.OrdinalIgnoreCase)
            ?? Enumerable.Empty<string>();

            // Entries are trimmed, deduplicated ignoring case and sorted, so "  Centre" and
            // "centre" become one entry with the first spelling met; the search list starts as the
            // full list.
            lstCityArea = cityAreas.ToList();
            filteredCityAreas = lstCityArea ?? new List<string>();

            // Availability date range
            var dates = HousesAdv?.Select(x => x?.Availabilitydate)                   
                    .Where(d => d.HasValue)
                    .Select(d => d!.Value)
                    .ToList() ?? new List<DateOnly>();

            // With no dated ads both bounds fall back to today, so the date inputs still receive a
            // valid range.
            MinDate = dates.Any() ? dates.Min() : DateOnly.FromDateTime(DateTime.Today);
            MaxDate = dates.Any() ? dates.Max() : DateOnly.FromDateTime(DateTime.Today);

            // Default To / From range
            DateFrom = MinDate;
            // From is set before To so the setters' ordering rules leave From at MinDate and To at
            // MaxDate.
            DateTo = MaxDate;
        }

        /// <summary>
        /// Fetches one property's details by id and opens the details modal; any failed request
        /// only keeps the modal closed, and the page stays as it was.
        /// </summary>
        public async Task PreviewDetails(int propertyId)
        {
            try
            {
                // GetFromJsonAsync throws on a non-success status, which leads to the catch; a
                // successful null body assigns null here.
                HouseDetailsDto = await Http.GetFromJsonAsync<HouseDetailsDto>($"/api/HouseDetailsDto/{propertyId}");
                // Set after the await, and StateHasChanged requests the re-render that shows the
                // modal.
                IsDetailsModalOpen = true;
                StateHasChanged(); // force UI update
            }
            catch
            {
                // Any exception from the request or JSON parsing is swallowed, so no error message
                // reaches the user.
                IsDetailsModalOpen = false;
                StateHasChanged(); // force UI update
            }
        }

        /// <summary>
        /// Replacing the details with a new empty object means a later open never shows the
        /// previous property's data, even for a moment.
        /// </summary>
        private void ClosesDetailsModal()
        {
            IsDetailsModalOpen = false;
            this.HouseDetailsDto = new HouseDetailsDto();
        }

        /// <summary>
        /// Only flips the flag; the modal itself reads the current filter fields when it renders.
        /// </summary>
        private void showFiltering()
        {
            IsFilterModalOpen = true;
            StateHasChanged();
        }
      
        /// <summary>
        /// Ticking adds the area once, since duplicates are skipped; unticking removes it, and
        /// removing an area not in the list does nothing.
        /// </summary>
        private void ToggleArea(string area, bool isChecked)
        {
            if (isChecked)
            {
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
        /// Search Cities / Areas w/ 3 or more characters or ALL
        /// </summary>
        /// <param name="e"></param>
        private void OnCitySearchChanged(ChangeEventArgs e)
        {
            // A null event value is treated as an empty search, which shows every area.
            var val = e.Value?.ToString() ?? string.Empty;
            citySearch = val;

            // NULL-SAFE
            var cityAreas = lstCityArea ?? new List<string>();

            // Searches shorter than three characters show the whole list. Example: "ab" shows all
            // areas, while "abc" keeps only areas containing "abc" in any case, anywhere in the
            // name.
            filteredCityAreas = val.Length < 3
                ? new List<string>(cityAreas) // show all 
                : cityAreas.Where(a =>
                    a.Contains(val, StringComparison.OrdinalIgnoreCase)
                  ).ToList();
        }

        /// <summary>
        /// Keeps min no greater than max by moving the other end: setting MinRent to 1500 while
        /// MaxRent is 1200 also makes MaxRent 1500.
        /// </summary>
        private decimal MinRent
        {
            get => _minRent;
            set
            {
                _minRent = value;
                if (_minRent > _maxRent)
                {                    
                    _maxRent = _minRent;
                }
            }
        }

        /// <summary>
        /// The mirror rule: setting MaxRent to 900 while MinRent is 1000 pulls MinRent down to 900.
        /// </summary>
        private decimal MaxRent
        {
            get => _maxRent;
            set
            {
                _maxRent = value;
                if (_maxRent < _minRent)
                {
                    _minRent = _maxRent;
                }
            }
        }

        /// <summary>
        /// Writes the backing fields directly, skipping the setters' ordering rule, so the pair
        /// takes RentMin and RentMax as they are.
        /// </summary>
        private void InitRentRange()
        {
            _minRent = RentMin;
            _maxRent = RentMax;
        }

        /// <summary>
        /// Closing the filter modal keeps all chosen values and the current card list; only Apply
        /// or Clear change the list.
        /// </summary>
        private void ClosesFilterModal()
        {
            IsFilterModalOpen = false;
        }

        /// <summary>
        /// The Select All checkbox event carries a bool; true copies every option into a new list,
        /// false empties the current one.
        /// </summary>
        private void ToggleAllFurnishings(ChangeEventArgs e)
        {
            // e.Value = true/false from the checkbox
            if ((bool)e.Value)
            {
                selectedFurnishings = furnishingOptions.ToList();
            }
            else
            {
                selectedFurnishings.Clear();
            }
        }

        /// <summary>
        /// Only a boxed true adds the option, once; false, null or any non-bool value removes it.
        /// </summary>
        private void ToggleSingleFurnishing(string option, object isChecked)
        {
            if (isChecked is bool isCheckedBool && isCheckedBool)
            {
                if (!selectedFurnishings.Contains(option))
                {
                    selectedFurnishings.Add(option);
                }
            }
            else
            {
                selectedFurnishings.Remove(option);
            }
        }

        // --- Buttons -- Filtering

        private void ClearFilters()
        {
            // Resets every criterion to the bounds found by setFiltering and shows the full list
            // again without running any filter.
            MinRent = RentMin;
            MaxRent = RentMax;

            // A new list copied from lstCityArea, so later searches never change the master area
            // list.
            filteredCityAreas = new List<string>(lstCityArea ?? new List<string>());
            selectedAreas = new List<string>();
            citySearch = string.Empty;

            // Going through the property empties the current list; the next line then swaps in a
            // new empty list.
            AreAllSelected = false;
            selectedFurnishings = new List<string>();

            DateFrom = MinDate;
            DateTo = MaxDate;

            // Points the cards back at the full list itself, including ads with no rent or no date
            // that an applied filter would hide.
            filterHousesAdv = this.HousesAdv;
            
            StateHasChanged();
        }

        private void ApplyFilters()
        {
            // Each filter wraps the query lazily, and nothing is evaluated until ToList at the
            // end, so the order of the steps does not change the result.
            IEnumerable<HousesAdv> query = HousesAdv ?? Enumerable.Empty<HousesAdv>();

            // 1) Rent range
            query = query
                .Where(h => h.Rentprice.HasValue &&
                            h.Rentprice.Value >= MinRent &&
                            h.Rentprice.Value <= MaxRent);

            // 2) City / Area multi-select
            if (selectedAreas is { Count: > 0 })
            {
                // Stored area names are trimmed, matching how lstCityArea was built, and compared
                // ignoring case.
                var areaSet = new HashSet<string>(selectedAreas, StringComparer.OrdinalIgnoreCase);
                query = query.Where(h =>
                    !string.IsNullOrWhiteSpace(h.Cityarea) &&
                    areaSet.Contains(h.Cityarea!.Trim()));
            }

            // 3) Search by city (same filter as checkboxes search, but applied to list)
            if (selectedAreas is not { Count: > 0 } && citySearch.Trim().Length >= 3)
            {
                // The search text filters the cards only when no area checkbox is ticked; ticked
                // areas take precedence over typed text.
                var term = citySearch.Trim();
                query = query.Where(h =>
                    h.Cityarea?.Contains(term, StringComparison.OrdinalIgnoreCase) == true);
            }

            // 4) Furnished status
            if (selectedFurnishings is { Count: > 0 })
            {
                // Ads with a blank furnishing status are excluded whenever any furnishing is
                // selected; matching is on the trimmed value, ignoring case.
                var furnSet = new HashSet<string>(selectedFurnishings, StringComparer.OrdinalIgnoreCase);
                query = query.Where(h =>
                    !string.IsNullOrWhiteSpace(h.Furnishedstatus) &&
                    furnSet.Contains(h.Furnishedstatus!.Trim()));
            }

            // 5) Availability Date range
            var from = DateFrom.Year == 1 ? MinDate : DateFrom;
            // The year 1 check repeats the fallback in the DateFrom and DateTo setters, so an
            // unset value still means the full data range; ads without a date are always excluded.
            var to = DateTo.Year == 1 ? MaxDate : DateTo;
            query = query.Where(h =>
                h.Availabilitydate.HasValue &&
                h.Availabilitydate.Value >= from &&
                h.Availabilitydate.Value <= to);

            // Apply result
            filterHousesAdv = query.ToList();
            // The result is a new list, leaving HousesAdv untouched for the next filter run; the
            // modal closes as part of applying.
            IsFilterModalOpen = false;
            StateHasChanged();
        }

        /// <summary>
        /// Loads all house ads for advType, then prepares the filter bounds; _isLoaded is set only
        /// after both steps succeed.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // The ad type is part of the request path, so this page asks only for ads of type
                // "Houses".
                HousesAdv = await Http.GetFromJsonAsync<List<HousesAdv>>($"/api/houses-with-posters/{advType}");

                // 1) set both lists
                filterHousesAdv = this.HousesAdv;

                // 2) Refresh the filter ranges
                // .a. Rent range (MinRent / MaxRent)
                // .b. City / Area multi-select
                //          ([] check boxes with filter object via cityname: advHouse = cityname)
                // .d. Date filtering ( From min availability date of all ads to max availability date of all ads )

                setFiltering();               
                // Set last so the first full render already has filterHousesAdv and all filter
                // bounds.
                _isLoaded = true;
                StateHasChanged();

            }
            catch (Exception ex)
            {
                // A failure is only logged to the console; HousesAdv becomes empty,
                // filterHousesAdv is left unset, and _loadFailed switches the placeholder to the
                // error markup.
                Console.WriteLine($"Error fetching images: {ex.Message}");
                this.HousesAdv = new List<HousesAdv>();
                _loadFailed = true;
            }
        }

        /// <summary>
        /// Runs once, after the first render, because JavaScript interop is not available before
        /// the component has rendered.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Adjust the path based on where the file is stored
                await JS.InvokeVoidAsync("loadCss", "css/Houses.css");
            }
        }
    }   
}
