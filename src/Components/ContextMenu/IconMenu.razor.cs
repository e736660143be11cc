/*
 * Wraps a ContextMenu behind an icon element built with the fa class and turns ChildContent into
 * the menu body. The trigger, close-trigger, referential and orientation values from the
 * AContextMenu base are forwarded unchanged. The rendered ContextMenu is captured into
 * _contextMenu.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.ContextMenu
{
    public class IconMenu : AContextMenu
    {
        [Parameter]
        public string Style { get; set; } = null!;

        [Parameter]
        public string Class { get; set; } = null!;

        [Parameter]
        public string IconStyle { get; set; } = null!;

        [Parameter]
        public string IconClass { get; set; } = null!;

        [Parameter]
        public RenderFragment ChildContent { get; set; } = null!;

        [Parameter]
        public string FaIcon { get; set; } = null!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "icon-menu-icon-container");
            builder.OpenComponent<ContextMenu>(3);
            // Class and Style go to the ContextMenu itself, while IconClass and IconStyle style
            // only the icon element drawn in the Context fragment.
            builder.AddComponentParameter(4, "Class", Class);
            builder.AddComponentParameter(5, "Style", Style);
            builder.AddComponentParameter(6, "Trigger", Trigger);
            builder.AddComponentParameter(7, "CloseTrigger", CloseTrigger);
            builder.AddComponentParameter(8, "HorizontalReferentiel", HorizontalReferentiel);
            builder.AddComponentParameter(9, "VerticalReferentiel", VerticalReferentiel);
            builder.AddComponentParameter(10, "VertialOrientation", VertialOrientation);
            builder.AddComponentParameter(11, "HorizontalOrientation", HorizontalOrientation);
            // OnShow and OnHide are wrapped as callbacks bound to this component, so the
            // ContextMenu's show and hide notifications run here.
            builder.AddComponentParameter(12, "OnShow", EventCallback.Factory.Create(this, OnShow));
            builder.AddComponentParameter(13, "OnHide", EventCallback.Factory.Create(this, OnHide));
            builder.AddAttribute(14, "Context", (RenderFragment)(icon =>
            {
                icon.OpenElement(15, "i");
                // With FaIcon set to fa-bars and no IconClass, the class becomes "fa fa-bars
                // navbar-icon " with a trailing space.
                icon.AddAttribute(16, "class", "fa " + FaIcon + " navbar-icon " + IconClass);
                icon.AddAttribute(17, "style", IconStyle);
                icon.CloseElement();
            }));
            builder.AddAttribute(19, "Menu", (RenderFragment)(menu => menu.AddContent(20, ChildContent)));
            builder.AddComponentReferenceCapture(21, value => _contextMenu = (ContextMenu)value);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
