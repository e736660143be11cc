/*
 * Renders one <i> icon whose CSS class, title and clickability depend on State. Five
 * ConditionalDisplayBlock components are emitted, and each is passed a ShowDataCondition delegate
 * that compares State to one EIconButtonState value. Only the enabled variant wires onclick to the
 * inherited _onClick, so the AbstractButton repeat guard applies only to that variant.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using com.evrivo.lib.BlazorComponents.Components.Container;
using com.evrivo.lib.BlazorComponents.Models.Enums;

namespace com.evrivo.lib.BlazorComponents.Components.Buttons;

/// <summary>
/// Each state-specific class parameter is appended after Class. A caller can restyle one state
/// without changing the Class shared by all five variants.
/// </summary>
public class CustomIcon : AbstractButton
{
    [Parameter]
    public string Title { get; set; } = "";

    [Parameter]
    public string Class { get; set; } = "";

    [Parameter]
    public string Style  { get; set; } = "";

    [Parameter]
    public string EnabledClass { get; set; } = "custom-icon-enabled-icon";

    [Parameter]
    public string GrayedClass  { get; set; } = "custom-icon-disabled-icon";

    [Parameter]
    public string HiddenClass  { get; set; } = "custom-icon-hidden-icon";
    
    [Parameter]
    public string ReadOnlyClass { get; set; } = "custom-icon-readonly-icon";

    [Parameter]
    public string NoneClass { get; set; } = "custom-icon-none-icon";

    [Parameter]
    public EIconButtonState State { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0 to 43 are literals and unique across the method. Blazor diffing
        // relies on them staying stable, so a new attribute needs a fresh number instead of
        // renumbering the others.
        builder.OpenComponent<ConditionalDisplayBlock>(0);
        // The lambda captures this, so it reads State when the delegate is called, not when the
        // render tree is built.
        builder.AddComponentParameter(1, "ShowDataCondition",
            new ConditionalDisplayBlock.ShowDataConditionDelegate(() => State == EIconButtonState.Enabled));
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(3, "i");
            content.AddAttribute(4, "style", Style);
            // With Class left at its empty default, the result is " custom-icon-enabled-icon", and
            // browsers ignore the leading space.
            content.AddAttribute(5, "class", Class + " " + EnabledClass);
            content.AddAttribute(6, "title", Title);
            // This is the only variant with an onclick, so Hidden, Grayed, ReadOnly and None icons
            // never invoke OnClick.
            content.AddAttribute(7, "onclick", (Func<Task>)_onClick);
            content.AddAttribute(8, "aria-hidden", "true");
            content.CloseElement();
        }));
        builder.CloseComponent();

        // Whitespace text between the blocks gets its own sequence number, like any other frame.
        builder.AddMarkupContent(9, "\n");

        builder.OpenComponent<ConditionalDisplayBlock>(10);
        builder.AddComponentParameter(11, "ShowDataCondition",
            new ConditionalDisplayBlock.ShowDataConditionDelegate(() => State == EIconButtonState.Hidden));
        builder.AddAttribute(12, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(13, "i");
            content.AddAttribute(14, "style", Style);
            // The hidden variant gets no title attribute, so it shows no tooltip, unlike the other
            // four.
            content.AddAttribute(15, "class", Class + " " + HiddenClass);
            content.AddAttribute(16, "aria-hidden", "true");
            content.CloseElement();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(17, "\n");

        builder.OpenComponent<ConditionalDisplayBlock>(18);
        builder.AddComponentParameter(19, "ShowDataCondition",
            new ConditionalDisplayBlock.ShowDataConditionDelegate(() => State == EIconButtonState.Grayed));
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(21, "i");
            content.AddAttribute(22, "style", Style);
            content.AddAttribute(23, "class", Class + " " + GrayedClass);
            content.AddAttribute(24, "title", Title);
            content.AddAttribute(25, "aria-hidden", "true");
            content.CloseElement();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(26, "\n");

        builder.OpenComponent<ConditionalDisplayBlock>(27);
        builder.AddComponentParameter(28, "ShowDataCondition",
            new ConditionalDisplayBlock.ShowDataConditionDelegate(() => State == EIconButtonState.ReadOnly));
        builder.AddAttribute(29, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(30, "i");
            content.AddAttribute(31, "style", Style);
            content.AddAttribute(32, "class", Class + " " + ReadOnlyClass);
            content.AddAttribute(33, "title", Title);
            content.AddAttribute(34, "aria-hidden", "true");
            content.CloseElement();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(35, "\n");

        builder.OpenComponent<ConditionalDisplayBlock>(36);
        builder.AddComponentParameter(37, "ShowDataCondition",
            new ConditionalDisplayBlock.ShowDataConditionDelegate(() => State == EIconButtonState.None));
        builder.AddAttribute(38, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(39, "i");
            content.AddAttribute(40, "style", Style);
            content.AddAttribute(41, "class", Class + " " + NoneClass);
            content.AddAttribute(42, "title", Title);
            content.AddAttribute(43, "aria-hidden", "true");
            content.CloseElement();
        }));
        builder.CloseComponent();
    }
}
