/*
 * A labeled wrapper for a form input. An outer div holds a label showing Name and a content div
 * holding ChildContent, and each of the three elements has its own class and style pair.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Container;

public class InputContainer : ComponentBase
{
    [Parameter]
    public string? Name { get; set; }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    /// <summary>
    /// When true, _name appends " *" to the label. For example, Name "Email" is shown as "Email *".
    /// </summary>
    [Parameter]
    public bool Obligatoire { get; set; }

    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public string Class { get; set; } = "input-container";
    
    [Parameter]
    public string? StyleName { get; set; }
    
    [Parameter]
    public string ClassName { get; set; } = "input-container-name";
    
    [Parameter]
    public string? StyleContent { get; set; }
    
    [Parameter]
    public string ClassContent { get; set; } = "input-container-content";

    /// <summary>
    /// With Name null and Obligatoire true, the interpolation yields " *", so only the marker
    /// shows.
    /// </summary>
    private string? _name => Obligatoire ? $"{Name} *" : Name;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Class);
        builder.AddAttribute(2, "style", Style);

        builder.OpenElement(3, "label");
        builder.AddAttribute(4, "class", ClassName);
        builder.AddAttribute(5, "style", StyleName);
        builder.AddContent(6, _name);
        builder.CloseElement();

        // Whitespace text between the label and the content div keeps its own sequence number.
        builder.AddMarkupContent(7, "\n\t");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", ClassContent);
        builder.AddAttribute(10, "style", StyleContent);
        builder.AddContent(11, ChildContent);
        builder.CloseElement();

        builder.CloseElement();
    }
}
