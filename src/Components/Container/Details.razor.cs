/*
 * A collapsible section: clicking the title row, which holds a caret and the Summary label,
 * toggles IsOpen, and ChildContent renders only while IsOpen is true. The component flips its own
 * IsOpen and reports the new value through IsOpenChanged. Together these support two-way binding
 * with @bind-IsOpen.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace com.evrivo.lib.BlazorComponents.Components.Container;

public class Details : ComponentBase
{
    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Summary { get; set; }

    [Parameter]
    public bool IsOpen { get; set; }

    [Parameter]
    public EventCallback<bool> IsOpenChanged { get; set; }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", Style);
        builder.AddAttribute(2, "class", Class);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "details-title-container");
        // IsOpen is flipped locally first. The caret and content then update on the re-render that
        // follows the event, even when no parent binds IsOpen.
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
        {
            IsOpen = !IsOpen;
            IsOpenChanged.InvokeAsync(IsOpen);
        }));

        builder.OpenElement(6, "i");
        builder.AddAttribute(7, "class", "fa fa-caret-right details-icon");
        // Rotating the right-pointing caret by 90 degrees makes it point down while the section is
        // open.
        builder.AddAttribute(8, "style", "transform: " + (IsOpen ? "rotate(90deg);" : "rotate(0)"));
        builder.AddAttribute(9, "aria-hidden", "true");
        builder.CloseElement();

        builder.AddMarkupContent(10, "\n        ");

        builder.OpenElement(11, "label");
        builder.AddAttribute(12, "class", "details-title");
        builder.AddAttribute(13, "title", Summary);
        builder.AddContent(14, Summary);
        builder.CloseElement();

        builder.CloseElement();

        // Closed content is left out of the render tree entirely rather than hidden with CSS.
        // Child components are therefore disposed on close and built again on open.
        if (IsOpen)
        {
            builder.AddContent(15, ChildContent);
        }

        builder.CloseElement();
    }
}
