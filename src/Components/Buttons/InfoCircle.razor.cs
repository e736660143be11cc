/*
 * Renders a Font Awesome info icon inside a ConditionalDisplayBlock whose condition delegate
 * returns IsShown. Size and extra styling come from FontSize, Style and Class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using com.evrivo.lib.BlazorComponents.Components.Container;

namespace com.evrivo.lib.BlazorComponents.Components.Buttons;
[Obsolete]
public class InfoCircle : ComponentBase
{

    [Parameter]
    public EventCallback<bool> IsShownChanged { get; set; }


    [Parameter]
    public string? Title { get; set; }

    [Parameter]
    public bool IsShown { get; set; } = true;

    [Parameter]
    public string FontSize { get; set; } = "1.5rem";

    [Parameter]
    public string Style { get; set; } = "1.5rem";

    [Parameter]
    public string Class { get; set; } = "info-circle-default-color";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ConditionalDisplayBlock>(0);
        builder.AddComponentParameter(1, "ShowDataCondition",
            new ConditionalDisplayBlock.ShowDataConditionDelegate(() => IsShown));
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(3, "i");
            // Class follows the fixed icon classes, so overriding it replaces only the default
            // color class and keeps the icon itself.
            content.AddAttribute(4, "class", "fa fa-info-circle " + Class);
            // FontSize is written first. A font-size declaration inside Style therefore comes
            // later and wins under CSS ordering.
            content.AddAttribute(5, "style", "font-size:" + FontSize + "; " + Style);
            content.AddAttribute(6, "aria-hidden", "true");
            content.AddAttribute(7, "title", Title);
            content.CloseElement();
        }));
        builder.CloseComponent();
    }
}
