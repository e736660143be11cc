/*
 * Renders clickable text as a fit-content div. Clicks go through Click, which drops them while
 * Disabled and otherwise calls the inherited _onClick, so the AbstractButton repeat guard applies.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Buttons;

public class TextButton : AbstractButton
{

    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Text { get; set; }

    [Parameter]
    public string? DisabledClass { get; set; }

    [Parameter]
    public bool Disabled { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // Disabled swaps Class for DisabledClass rather than adding it. If the chosen value is
        // null, the class is just "text-button ".
        builder.AddAttribute(1, "class", "text-button " + (Disabled ? DisabledClass : Class));
        builder.AddAttribute(2, "style", "width: fit-content; " + Style);
        builder.AddAttribute(3, "onclick", (Func<Task>)Click);
        builder.AddContent(4, Text);
        builder.CloseElement();
    }

    private async Task Click()
    {
        if (Disabled)
        {
            return;
        }

        await _onClick();
    }
}
