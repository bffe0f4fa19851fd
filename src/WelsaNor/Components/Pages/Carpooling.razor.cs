/*
 * Shows carpooling entries fetched as JSON from /api/CarpoolingDto, each as a card with a short
 * summary and a details footer that can be opened and closed. OnInitializedAsync fills
 * CarpoolingLst and sets either _isLoaded or _loadFailed. BuildRenderTree shows a spinner or
 * failure markup until _isLoaded is true, then passes the list to a Virtualize component through
 * TypeInference.CreateVirtualize_0 with an estimated item height of 320. The expanded set, changed
 * by each card's toggle button through ToggleExpand, decides which cards render their footer,
 * which icon they show and their aria-expanded value. The OrDash family of helpers turns missing
 * values into "-", and OnAfterRenderAsync asks the browser to load the page stylesheet once, after
 * the first render.
 */
#pragma warning disable 1591

namespace WelsaNor.Components.Pages
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Json;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Components;
    using global::Microsoft.JSInterop;
#nullable restore
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/Carpooling")]
    public class Carpooling : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the page tree on every render. The sequence numbers passed to the builder are
        /// fixed per source position, and Blazor's diffing relies on that to match elements between
        /// renders, so new elements need new constant numbers rather than computed ones.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Until the fetch succeeds only the placeholder is drawn. On failure _isLoaded stays
            // false for good, so the render that follows OnInitializedAsync shows the failure
            // markup in place of the spinner.
            if (!_isLoaded)
            {
#nullable restore
#line 6 "Carpooling.razor"
            // _loadFailed chooses between the shared failure markup and the spinner. Both flags
            // start false, so the first render always shows the spinner while the request is still
            // running.
            __builder.AddMarkupContent(0, _loadFailed ? global::WelsaNor.Models.ConstantVars.LoadFailedMarkup : "<div class=\"text-center\" style=\"margin-top: 30%; color: orange; font-size: large;\"><i class=\"fas fa-spinner fa-spin fa-2x\"></i>\r\n        <p class=\"mt-4\" style=\"color:black\"><strong>Please wait ...</strong></p></div>");

#line default
#line hidden
#nullable disable

                
#line 26 "Carpooling.razor"
                           // Stops the render here so no list or card markup is built while
                           // CarpoolingLst still holds its empty starting list.
                           return;

#line default
#line hidden
#nullable restore

            }

#line default
#line hidden
#nullable disable
            // Outer wrapper for the whole list; its class is the hook the stylesheet loaded in
            // OnAfterRenderAsync can target.
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "carpooling-scope px-2 py-3");
            // Hands the list to Virtualize<CarpoolingDto> through the helper so the item type
            // comes from CarpoolingLst. Virtualize creates cards only for items near the visible
            // area and uses the 320 estimate to size the space for the rest. The lambda is the
            // card template, with adv as the current entry.
            __Blazor.WelsaNor.Components.Pages.Carpooling.TypeInference.CreateVirtualize_0<global::ModelsShare.CarpoolingDto>(__builder, 3, 4, 
#nullable restore
#line 99 "Carpooling.razor"
               CarpoolingLst

#line default
#line hidden
#nullable disable
            , 5, 
#nullable restore
#line 99 "Carpooling.razor"
                              320f

#line default
#line hidden
#nullable disable
            , 6, (adv) => (__builder2) => {
                // One card per entry: a header with id, status and toggle, a body with route, car
                // and times, and an optional footer.
                __builder2.OpenElement(7, "section");
                __builder2.AddAttribute(8, "class", "cp-item mb-3");
                __builder2.OpenElement(9, "header");
                __builder2.AddAttribute(10, "class", "cp-header");
                __builder2.OpenElement(11, "div");
                __builder2.AddAttribute(12, "class", "cp-left");
                __builder2.OpenElement(13, "span");
                __builder2.AddAttribute(14, "class", "cp-badge");
                __builder2.AddContent(15, "#");
#nullable restore
#line 110 "Carpooling.razor"
// Written after the literal "#", so an entry with id 42 shows as "#42".
__builder2.AddContent(16, adv.Carpoolingid);

#line default
#line hidden
#nullable disable
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(17, "\r\n\r\n                    \r\n                    ");
                __builder2.OpenElement(18, "span");
                __builder2.AddAttribute(19, "class", "cp-status");
#nullable restore
#line 115 "Carpooling.razor"
// A blank or null status shows as "-" so the header never has an empty slot.
__builder2.AddContent(20, OrDash(adv.Status));

#line default
#line hidden
#nullable disable
                __builder2.CloseElement();
                __builder2.AddMarkupContent(21, "\r\n\r\n                    \r\n                    ");
                __builder2.OpenElement(22, "button");
                __builder2.AddAttribute(23, "type", "button");
                __builder2.AddAttribute(24, "class", "cp-toggle");
                // The lambda captures this card's Carpoolingid, so each button toggles only its
                // own card. The event callback targets this component, which makes Blazor
                // re-render it after ToggleExpand runs.
                __builder2.AddAttribute(25, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 120 "Carpooling.razor"
                                           () => ToggleExpand(adv.Carpoolingid)

#line default
#line hidden
#nullable disable
                ));
                // Uses the same set check as the icon and the footer, so the value exposed to
                // assistive technology always matches what is shown.
                __builder2.AddAttribute(26, "aria-expanded", 
#nullable restore
#line 121 "Carpooling.razor"
                                        expanded.Contains(adv.Carpoolingid)

#line default
#line hidden
#nullable disable
                );
                __builder2.AddAttribute(27, "aria-label", "Toggle details");
                __builder2.OpenElement(28, "i");
                // An open card shows the close icon; a closed card shows the down chevron.
                __builder2.AddAttribute(29, "class", "fa-solid " + (
#nullable restore
#line 123 "Carpooling.razor"
                                          expanded.Contains(adv.Carpoolingid) ? "fa-xmark" : "fa-chevron-down"

#line default
#line hidden
#nullable disable
                ));
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(30, "\r\n\r\n                ");
                // Card body: a route line and a row of car and time facts, always shown whatever
                // the expanded state.
                __builder2.OpenElement(31, "div");
                __builder2.AddAttribute(32, "class", "cp-body");
                __builder2.OpenElement(33, "div");
                __builder2.AddAttribute(34, "class", "row g-2 align-items-center");
                __builder2.OpenElement(35, "div");
                __builder2.AddAttribute(36, "class", "fw-semibold text-truncate");
#nullable restore
#line 130 "Carpooling.razor"
// Route line reads "region - area → region - area". Each part is dashed on its own, so an entry
// with only a residence region gives "X - - → - - -".
__builder2.AddContent(37, OrDash(adv.Residenceregion));

#line default
#line hidden
#nullable disable
                __builder2.AddContent(38, " - ");
#nullable restore
#line 130 "Carpooling.razor"
                                 __builder2.AddContent(39, OrDash(adv.Residencearea));

#line default
#line hidden
#nullable disable
                __builder2.AddMarkupContent(40, "\r\n                            ");
                // Arrow markup separating the residence pair from the destination pair.
                __builder2.AddMarkupContent(41, "<span class=\"mx-1\">→</span>\r\n                            ");
#nullable restore
#line 132 "Carpooling.razor"
// Destination pair uses the same dash rule as the residence pair above.
__builder2.AddContent(42, OrDash(adv.Destinationregion));

#line default
#line hidden
#nullable disable
                __builder2.AddContent(43, " - ");
#nullable restore
#line 132 "Carpooling.razor"
                                       __builder2.AddContent(44, OrDash(adv.Destinationarea));

#line default
#line hidden
#nullable disable
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(45, "\r\n                    ");
                __builder2.OpenElement(46, "div");
                __builder2.AddAttribute(47, "class", "row g-2 align-items-center");
                __builder2.OpenElement(48, "div");
                __builder2.AddAttribute(49, "class", "col-12 col-md-6");
                __builder2.AddMarkupContent(50, "<div class=\"small text-muted\">Has car / Capacity</div>\r\n                            ");
                __builder2.OpenElement(51, "div");
                __builder2.AddAttribute(52, "class", "fw-semibold");
#nullable restore
#line 137 "Carpooling.razor"
// Car flag and capacity share one cell, for example "Yes / 3"; a missing capacity prints "-"
// through NumberOrDash while the flag still shows.
__builder2.AddContent(53, OrDash(adv.Hascar));

#line default
#line hidden
#nullable disable
                __builder2.AddContent(54, " / ");
#nullable restore
#line 137 "Carpooling.razor"
                                    __builder2.AddContent(55, NumberOrDash(adv.Carcapacity));

#line default
#line hidden
#nullable disable
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(56, "\r\n                        ");
                __builder2.OpenElement(57, "div");
                __builder2.AddAttribute(58, "class", "col-6 col-md-3");
                __builder2.AddMarkupContent(59, "<div class=\"small text-muted\">Arrive</div>\r\n                            ");
                __builder2.OpenElement(60, "div");
                __builder2.AddAttribute(61, "class", "fw-semibold");
#nullable restore
#line 140 "Carpooling.razor"
// Arrival time formatted as 24-hour HH:mm, for example 07:30, or "-" when there is none.
__builder2.AddContent(62, TimeOrDash(adv.Arrivaltime));

#line default
#line hidden
#nullable disable
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(63, "\r\n                        ");
                __builder2.OpenElement(64, "div");
                __builder2.AddAttribute(65, "class", "col-6 col-md-3");
                __builder2.AddMarkupContent(66, "<div class=\"small text-muted\">Return</div>\r\n                            ");
                __builder2.OpenElement(67, "div");
                __builder2.AddAttribute(68, "class", "fw-semibold");
#nullable restore
#line 143 "Carpooling.razor"
// Return time follows the same format and dash rule as the arrival time.
__builder2.AddContent(69, TimeOrDash(adv.Returntime));

#line default
#line hidden
#nullable disable
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
#nullable restore
#line 147 "Carpooling.razor"
                // Footer rendered only for ids in the expanded set. Unlike the summary, each
                // footer field is skipped when it is empty instead of shown as "-", so an entry
                // with no details renders an empty footer grid.
                if (expanded.Contains(adv.Carpoolingid))
                {

#line default
#line hidden
#nullable disable
                    __builder2.OpenElement(70, "footer");
                    __builder2.AddAttribute(71, "class", "cp-footer");
                    __builder2.OpenElement(72, "div");
                    __builder2.AddAttribute(73, "class", "row g-3 row-cols-2");
#nullable restore
#line 149 "Carpooling.razor"
                         // Text fields count as empty when null, empty or whitespace only; such
                         // fields get no label either.
                         if (!string.IsNullOrWhiteSpace(adv.Identifier))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(74, "div");
                        __builder2.AddAttribute(75, "class", "col");
                        __builder2.AddMarkupContent(76, "<div class=\"mb-label\">Identifier</div>\r\n                                    ");
                        __builder2.OpenElement(77, "div");
                        __builder2.AddAttribute(78, "class", "mb-value");
#nullable restore
#line 151 "Carpooling.razor"
__builder2.AddContent(79, adv.Identifier);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 152 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 153 "Carpooling.razor"
                         // Nullable number: 0 still has a value and is shown, only null hides the
                         // row.
                         if (adv.DrivingexperienceYears.HasValue)
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(80, "div");
                        __builder2.AddAttribute(81, "class", "col");
                        __builder2.AddMarkupContent(82, "<div class=\"mb-label\">Driving experience (years)</div>\r\n                                    ");
                        __builder2.OpenElement(83, "div");
                        __builder2.AddAttribute(84, "class", "mb-value");
#nullable restore
#line 155 "Carpooling.razor"
// Printed as the plain number, since HasValue was checked just above.
__builder2.AddContent(85, adv.DrivingexperienceYears);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 156 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 157 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.Validlicense))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(86, "div");
                        __builder2.AddAttribute(87, "class", "col");
                        __builder2.AddMarkupContent(88, "<div class=\"mb-label\">Valid license</div>\r\n                                    ");
                        __builder2.OpenElement(89, "div");
                        __builder2.AddAttribute(90, "class", "mb-value");
#nullable restore
#line 159 "Carpooling.razor"
__builder2.AddContent(91, adv.Validlicense);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 160 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 161 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.Licensetype))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(92, "div");
                        __builder2.AddAttribute(93, "class", "col");
                        __builder2.AddMarkupContent(94, "<div class=\"mb-label\">License type</div>\r\n                                    ");
                        __builder2.OpenElement(95, "div");
                        __builder2.AddAttribute(96, "class", "mb-value");
#nullable restore
#line 163 "Carpooling.razor"
__builder2.AddContent(97, adv.Licensetype);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 164 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 165 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.Hasinsurance))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(98, "div");
                        __builder2.AddAttribute(99, "class", "col");
                        __builder2.AddMarkupContent(100, "<div class=\"mb-label\">Has insurance</div>\r\n                                    ");
                        __builder2.OpenElement(101, "div");
                        __builder2.AddAttribute(102, "class", "mb-value");
#nullable restore
#line 167 "Carpooling.razor"
__builder2.AddContent(103, adv.Hasinsurance);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 168 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 169 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.Isinsuredinkoinopraxia))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(104, "div");
                        __builder2.AddAttribute(105, "class", "col");
                        __builder2.AddMarkupContent(106, "<div class=\"mb-label\">Insured under joint ownership</div>\r\n                                    ");
                        __builder2.OpenElement(107, "div");
                        __builder2.AddAttribute(108, "class", "mb-value");
#nullable restore
#line 171 "Carpooling.razor"
__builder2.AddContent(109, adv.Isinsuredinkoinopraxia);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 172 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 173 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.DeclarationAgreement))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(110, "div");
                        __builder2.AddAttribute(111, "class", "col");
                        __builder2.AddMarkupContent(112, "<div class=\"mb-label\">Declaration agreement</div>\r\n                                    ");
                        __builder2.OpenElement(113, "div");
                        __builder2.AddAttribute(114, "class", "mb-value");
#nullable restore
#line 175 "Carpooling.razor"
__builder2.AddContent(115, adv.DeclarationAgreement);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 176 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 177 "Carpooling.razor"
                         // Guarded by HasValue, so DateOrDash never yields "-" here; it only
                         // formats the date.
                         if (adv.Availablefromdate.HasValue)
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(116, "div");
                        __builder2.AddAttribute(117, "class", "col");
                        __builder2.AddMarkupContent(118, "<div class=\"mb-label\">Available from</div>\r\n                                    ");
                        __builder2.OpenElement(119, "div");
                        __builder2.AddAttribute(120, "class", "mb-value");
#nullable restore
#line 179 "Carpooling.razor"
__builder2.AddContent(121, DateOrDash(adv.Availablefromdate));

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 180 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 181 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.Availableweekdays))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(122, "div");
                        // Full-width cell, unlike the half-width cells of the two-column grid
                        // around it.
                        __builder2.AddAttribute(123, "class", "col-12");
                        __builder2.AddMarkupContent(124, "<div class=\"mb-label\">Available weekdays</div>\r\n                                    ");
                        __builder2.OpenElement(125, "div");
                        __builder2.AddAttribute(126, "class", "mb-value");
#nullable restore
#line 183 "Carpooling.razor"
__builder2.AddContent(127, adv.Availableweekdays);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 184 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 185 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.WillingtopickupOthers))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(128, "div");
                        __builder2.AddAttribute(129, "class", "col");
                        __builder2.AddMarkupContent(130, "<div class=\"mb-label\">Willing to pick up others</div>\r\n                                    ");
                        __builder2.OpenElement(131, "div");
                        __builder2.AddAttribute(132, "class", "mb-value");
#nullable restore
#line 187 "Carpooling.razor"
__builder2.AddContent(133, adv.WillingtopickupOthers);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 188 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 189 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.Agreeonfixedprice))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(134, "div");
                        __builder2.AddAttribute(135, "class", "col");
                        __builder2.AddMarkupContent(136, "<div class=\"mb-label\">Agree on fixed price</div>\r\n                                    ");
                        __builder2.OpenElement(137, "div");
                        __builder2.AddAttribute(138, "class", "mb-value");
#nullable restore
#line 191 "Carpooling.razor"
__builder2.AddContent(139, adv.Agreeonfixedprice);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 192 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 193 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.Smokingpreference))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(140, "div");
                        __builder2.AddAttribute(141, "class", "col");
                        __builder2.AddMarkupContent(142, "<div class=\"mb-label\">Smoking preference</div>\r\n                                    ");
                        __builder2.OpenElement(143, "div");
                        __builder2.AddAttribute(144, "class", "mb-value");
#nullable restore
#line 195 "Carpooling.razor"
__builder2.AddContent(145, adv.Smokingpreference);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 196 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 197 "Carpooling.razor"
                         // Creation date shown with the same day, short month and year format as
                         // the availability date.
                         if (adv.CreatedAt.HasValue)
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(146, "div");
                        __builder2.AddAttribute(147, "class", "col");
                        __builder2.AddMarkupContent(148, "<div class=\"mb-label\">Created at</div>\r\n                                    ");
                        __builder2.OpenElement(149, "div");
                        __builder2.AddAttribute(150, "class", "mb-value");
#nullable restore
#line 199 "Carpooling.razor"
__builder2.AddContent(151, DateOrDash(adv.CreatedAt));

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 200 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 201 "Carpooling.razor"
                         // Longer free-text fields take full-width cells so they are not squeezed
                         // into a half column.
                         if (!string.IsNullOrWhiteSpace(adv.Residentdetails))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(152, "div");
                        __builder2.AddAttribute(153, "class", "col-12");
                        __builder2.AddMarkupContent(154, "<div class=\"mb-label\">Resident details</div>\r\n                                    ");
                        __builder2.OpenElement(155, "div");
                        __builder2.AddAttribute(156, "class", "mb-value");
#nullable restore
#line 203 "Carpooling.razor"
__builder2.AddContent(157, adv.Residentdetails);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 204 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 205 "Carpooling.razor"
                         if (!string.IsNullOrWhiteSpace(adv.Notes))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(158, "div");
                        __builder2.AddAttribute(159, "class", "col-12");
                        __builder2.AddMarkupContent(160, "<div class=\"mb-label\">Notes</div>\r\n                                    ");
                        __builder2.OpenElement(161, "div");
                        __builder2.AddAttribute(162, "class", "mb-value");
#nullable restore
#line 207 "Carpooling.razor"
__builder2.AddContent(163, adv.Notes);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 208 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 209 "Carpooling.razor"
                         // Admin notes are rendered like any other note to whoever views this
                         // page; only an empty value hides them.
                         if (!string.IsNullOrWhiteSpace(adv.AdminNotes))
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(164, "div");
                        __builder2.AddAttribute(165, "class", "col-12");
                        __builder2.AddMarkupContent(166, "<div class=\"mb-label\">Admin notes</div>\r\n                                    ");
                        __builder2.OpenElement(167, "div");
                        __builder2.AddAttribute(168, "class", "mb-value");
#nullable restore
#line 211 "Carpooling.razor"
__builder2.AddContent(169, adv.AdminNotes);

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 212 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 213 "Carpooling.razor"
                         // The null check on Person must come before reading Name, Phone or
                         // Mobile. Each contact line is then hidden on its own when blank, so a
                         // Person with all three blank still shows a "Contact" label with nothing
                         // under it.
                         if (adv.Person != null)
                        {

#line default
#line hidden
#nullable disable
                        __builder2.OpenElement(170, "div");
                        __builder2.AddAttribute(171, "class", "col-12");
                        __builder2.AddMarkupContent(172, "<div class=\"mb-label\">Contact</div>\r\n                                    ");
                        __builder2.OpenElement(173, "div");
                        __builder2.AddAttribute(174, "class", "mb-value d-flex flex-column gap-1");
#nullable restore
#line 216 "Carpooling.razor"
                             // Name, phone and mobile each get their own icon line inside the
                             // column stack.
                             if (!string.IsNullOrWhiteSpace(adv.Person.Name))
                            {

#line default
#line hidden
#nullable disable
                            __builder2.OpenElement(175, "div");
                            __builder2.AddMarkupContent(176, "<i class=\"fa-solid fa-user me-2 text-secondary\"></i>");
#nullable restore
#line 218 "Carpooling.razor"
                            __builder2.AddContent(177, adv.Person.Name);

#line default
#line hidden
#nullable disable
                            __builder2.CloseElement();
#nullable restore
#line 219 "Carpooling.razor"
                            }

#line default
#line hidden
#nullable disable
#nullable restore
#line 220 "Carpooling.razor"
                             if (!string.IsNullOrWhiteSpace(adv.Person.Phone))
                            {

#line default
#line hidden
#nullable disable
                            __builder2.OpenElement(178, "div");
                            __builder2.AddMarkupContent(179, "<i class=\"fa-solid fa-phone me-2 text-secondary\"></i>");
#nullable restore
#line 222 "Carpooling.razor"
                            __builder2.AddContent(180, adv.Person.Phone);

#line default
#line hidden
#nullable disable
                            __builder2.CloseElement();
#nullable restore
#line 223 "Carpooling.razor"
                            }

#line default
#line hidden
#nullable disable
#nullable restore
#line 224 "Carpooling.razor"
                             if (!string.IsNullOrWhiteSpace(adv.Person.Mobile))
                            {

#line default
#line hidden
#nullable disable
                            __builder2.OpenElement(181, "div");
                            __builder2.AddMarkupContent(182, "<i class=\"fa-solid fa-mobile-screen-button me-2 text-secondary\"></i>");
#nullable restore
#line 226 "Carpooling.razor"
                            __builder2.AddContent(183, adv.Person.Mobile);

#line default
#line hidden
#nullable disable
                            __builder2.CloseElement();
#nullable restore
#line 227 "Carpooling.razor"
                            }

#line default
#line hidden
#nullable disable
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 229 "Carpooling.razor"
                        }

#line default
#line hidden
#nullable disable
                        // Closes the grid and the footer opened under the expanded check.
                        __builder2.CloseElement();
                        __builder2.CloseElement();
#nullable restore
#line 231 "Carpooling.razor"
                }

#line default
#line hidden
#nullable disable
                // Closes the card section; every element opened in the template must be closed
                // here or the tree is malformed.
                __builder2.CloseElement();

            });
            // Closes the outer wrapper opened before the Virtualize component.
            __builder.CloseElement();

        }
        #pragma warning restore 1998
#nullable restore
#line 239 "Carpooling.razor"
 
    /// <summary>
    /// Set only after the fetch succeeds; it is the sole switch from the placeholder to the list.
    /// </summary>
    private bool _isLoaded;
    /// <summary>
    /// Set only in the catch; it only changes which placeholder markup is drawn.
    /// </summary>
    private bool _loadFailed;
    /// <summary>
    /// Starts as an empty list so the field is never null before the fetch, then replaced by the
    /// deserialized response.
    /// </summary>
    private List<ModelsShare.CarpoolingDto> CarpoolingLst = new List<ModelsShare.CarpoolingDto>();
    /// <summary>
    /// Holds the Carpoolingid values of open cards. Keying by id rather than position keeps the
    /// open state independent of which cards Virtualize currently renders.
    /// </summary>
    private HashSet<int> expanded = new HashSet<int>();

    /// <summary>
    /// Add returns false when the id is already present, and only then is it removed. For id 7:
    /// first click adds it and the card opens, second click finds it, removes it and the card
    /// closes.
    /// </summary>
    private void ToggleExpand(int id)
    {
        if (!expanded.Add(id))
        {
            expanded.Remove(id);
        }
    }

    /// <summary>
    /// Blank or whitespace-only text becomes "-": " " gives "-", "Nicosia" is returned unchanged.
    /// </summary>
    private static string OrDash(string? v) => string.IsNullOrWhiteSpace(v) ? "-" : v!;
    /// <summary>
    /// Null gives "-", 4 gives "4".
    /// </summary>
    private static string NumberOrDash(int? v) => v.HasValue ? v.Value.ToString() : "-";
    /// <summary>
    /// The escaped colon keeps ":" as the separator whatever the current culture's time separator
    /// is; HH is 24-hour, so 6:05 PM prints as "18:05".
    /// </summary>
    private static string TimeOrDash(TimeOnly? t) => t.HasValue ? t.Value.ToString(@"HH\:mm") : "-";
    /// <summary>
    /// Two-digit day, abbreviated month name from the current culture, four-digit year; null gives
    /// "-".
    /// </summary>
    private static string DateOrDash(DateTime? d) => d.HasValue ? d.Value.ToString("dd MMM yyyy") : "-";

    /// <summary>
    /// Runs once when the component starts. Success fills the list and flips _isLoaded; any
    /// exception, including a non-success HTTP status or bad JSON, lands in the catch and only sets
    /// _loadFailed, with no retry.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        try
        {
            CarpoolingLst = await Http.GetFromJsonAsync<List<ModelsShare.CarpoolingDto>>("/api/CarpoolingDto");
            _isLoaded = true;
            // Requests a render with the loaded list right away; Blazor also renders again once
            // this method returns.
            StateHasChanged();
        }
        catch (Exception ex)
        {
            // Writes only the exception message to the console before flagging the failure for the
            // next render.
            Console.WriteLine($"Error fetching images: {ex.Message}");
            _loadFailed = true;
        }
    }

    /// <summary>
    /// Runs after each render but acts only on the first. That first render is the spinner, so the
    /// stylesheet loads while the fetch may still be running.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {

            // Calls a browser-side function named loadCss with the stylesheet path; it must exist
            // on the page or this call throws.
            await JS.InvokeVoidAsync("loadCss", "css/Carpooling.css");
        }
    }

#line default
#line hidden
#nullable disable
        /// <summary>
        /// JS runtime used to call the stylesheet loader.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JS { get; set; } = default!;
        /// <summary>
        /// HttpClient whose base address resolves the relative API path used in OnInitializedAsync.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private HttpClient Http { get; set; } = default!;
    }
}
namespace __Blazor.WelsaNor.Components.Pages.Carpooling
{
    #line hidden
    /// <summary>
    /// Lets the generic Virtualize&lt;TItem&gt; take its TItem from the argument types, so the
    /// caller does not have to name it.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// seq numbers the component and __seq0 to __seq2 number its three parameters. ItemSize
        /// arrives as object, so the value passed must already be a float, which is why the caller
        /// passes 320f.
        /// </summary>
        public static void CreateVirtualize_0<TItem>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Collections.Generic.ICollection<TItem> __arg0, int __seq1, global::System.Object __arg1, int __seq2, global::Microsoft.AspNetCore.Components.RenderFragment<TItem> __arg2)
        {
        // Opens Virtualize, sets Items, ItemSize and the per-item ChildContent template, then
        // closes it; the parameters must sit between the open and close calls.
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Web.Virtualization.Virtualize<TItem>>(seq);
        __builder.AddAttribute(__seq0, "Items", __arg0);
        __builder.AddAttribute(__seq1, "ItemSize", __arg1);
        __builder.AddAttribute(__seq2, "ChildContent", __arg2);
        __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
