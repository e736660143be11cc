/*
 * Shows a spinning Font Awesome icon while IsLoading is true and ChildContent otherwise. The early
 * return means the two branches never render together.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Container;

public class LoadingContainer : ComponentBase
{
    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string FaIcon { get; set; } = "fa-circle-o-notch ";

    [Parameter]
    public EventCallback<bool> IsLoadingChanged { get; set; }

    [Parameter]
    public bool IsLoading { get; set; } = true;

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // IsLoading defaults to true, so the spinner shows until the parent passes false.
        if (IsLoading)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", Style);
            builder.AddAttribute(2, "class", "loading-container " + Class);

            builder.OpenElement(3, "i");
            // The default FaIcon ends in a space, which gives "fa fa-circle-o-notch
            // rotate-animation". A custom value needs no trailing space, because one is added
            // here.
            builder.AddAttribute(4, "class", "fa " + FaIcon + " rotate-animation");
            builder.AddAttribute(5, "aria-hidden", "true");
            builder.CloseElement();

            builder.CloseElement();
            return;
        }

        builder.AddContent(6, ChildContent);
    }
}
