/*
 * Holds the parameters that context menus share: which mouse event opens the menu, which events
 * close it, the anchor point on each axis, the direction the menu extends from that point, and
 * callbacks for show and hide.
 */
using com.evrivo.lib.BlazorComponents.Components.ContextMenu.Enums;
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.BlazorComponents.Components.ContextMenu
{
    public abstract class AContextMenu : ComponentBase
    {
        [Parameter]
        public ETrigger Trigger { get; set; } = ETrigger.Click;

        [Parameter]
        public List<ECloseTrigger> CloseTrigger { get; set; } = new() { ECloseTrigger.ClickOut };

        [Parameter]
        public HReferentiel HorizontalReferentiel { get; set; } = HReferentiel.Left;

        [Parameter]
        public VReferentiel VerticalReferentiel { get; set; } = VReferentiel.Bottom;

        [Parameter]
        public VOrientation VertialOrientation { get; set; } = VOrientation.South;

        [Parameter]
        public HOrientation HorizontalOrientation { get; set; } = HOrientation.East;

        [Parameter]
        public EventCallback OnShow { get; set; }

        [Parameter]
        public EventCallback OnHide { get; set; }

        protected ContextMenu _contextMenu = null!;
    }
}
