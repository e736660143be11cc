/*
 * Renders a div around the Context fragment, giving it a unique id and a handler for the chosen
 * opening event. On that event it asks the service, through JS interop, for the div's bounding
 * rect. It then writes a CSS position string into MenuStyle and adds itself to the service's
 * shared Container. That Container must be set on the service before any menu opens or closes. The
 * mouseleave handler and the public On* handlers each map an event to a close trigger, and they
 * hide the menu only when that trigger is listed in CloseTrigger.
 */
using com.evrivo.lib.BlazorComponents.Components.ContextMenu.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace com.evrivo.lib.BlazorComponents.Components.ContextMenu
{
    /// <summary>
    /// Renders its Context; the Trigger on it shows its Menu in the ContextMenuContainer,
    /// placed from the Context's bounding rect (or the cursor) by the referentiels and orientations.
    /// </summary>
    public class ContextMenu : AContextMenu
    {
        [Inject]
        private IContextMenuService ContextMenuService { get; set; } = null!;

        [Parameter]
        public string? Class { get; set; }

        [Parameter]
        public string? Style { get; set; }

        [Parameter]
        public RenderFragment? Context { get; set; }

        [Parameter]
        public RenderFragment? Menu { get; set; }

        /// <summary>
        /// The GUID in N format is 32 hex digits with no hyphens. It makes each instance's id
        /// unique, so the interop lookup finds this div.
        /// </summary>
        public string ContextId { get; } = "context-menu-" + Guid.NewGuid().ToString("N");

        public string MenuStyle { get; private set; } = "";

        /// <summary>
        /// Click, and any value not listed here, falls through to onclick.
        /// </summary>
        private string TriggerEvent => Trigger switch
        {
            ETrigger.RightClick => "oncontextmenu",
            ETrigger.DbClick => "ondblclick",
            ETrigger.Over => "onmouseover",
            _ => "onclick",
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", ContextId);
            builder.AddAttribute(2, "class", Class);
            builder.AddAttribute(3, "style", Style);
            builder.AddAttribute(4, TriggerEvent, EventCallback.Factory.Create<MouseEventArgs>(this, Show));
            // Blocks the browser's own context menu only when a right-click opens this one.
            builder.AddEventPreventDefaultAttribute(5, "oncontextmenu", Trigger == ETrigger.RightClick);
            // Leaving the div hides the menu only if ContextMouseOut is among the close triggers.
            builder.AddAttribute(6, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, () => HideOn(ECloseTrigger.ContextMouseOut)));
            builder.AddContent(7, Context);
            builder.CloseElement();
        }

        private async Task Show(MouseEventArgs args)
        {
            var rect = await ContextMenuService.GetBoundingClientRect(ContextId);
            // A repeat trigger while this menu is already shown does nothing, so repeated hover
            // events neither re-add the menu nor fire OnShow again.
            if (ContextMenuService.Container.Exists(this)) return;

            MenuStyle = Position(rect, args);
            ContextMenuService.Container.AddMenu(this);
            await OnShow.InvokeAsync();
        }

        private string Position(BoundingClientRect rect, MouseEventArgs args)
        {
            // Example: with Left 100 and Right 300, Center gives x = 200 and Right gives x = 300.
            // Cursor ignores the rect and uses the event's client coordinates.
            var x = HorizontalReferentiel switch
            {
                HReferentiel.Center => (rect.Left + rect.Right) / 2,
                HReferentiel.Right => rect.Right,
                HReferentiel.Cursor => args.ClientX,
                _ => rect.Left,
            };
            var y = VerticalReferentiel switch
            {
                VReferentiel.Middle => (rect.Top + rect.Bottom) / 2,
                VReferentiel.Bottom => rect.Bottom,
                VReferentiel.Cursor => args.ClientY,
                _ => rect.Top,
            };
            // Percentages in translate refer to the menu's own size. So West (-100%) puts the
            // menu's right edge on x, and Center (-50%) centres the menu on x. East and None add
            // no shift.
            var shiftX = HorizontalOrientation switch { HOrientation.West => -100, HOrientation.Center => -50, _ => 0 };
            var shiftY = VertialOrientation switch { VOrientation.North => -100, VOrientation.Center => -50, _ => 0 };

            // None leaves out left or top entirely, which leaves that axis to the stylesheet.
            // Invariant keeps a value such as 12.5 from being written with a comma. Example: Right
            // with Right = 300, West, and VOrientation.None gives "left: 300px; transform:
            // translate(-100%, 0%);".
            var style = HorizontalOrientation == HOrientation.None ? "" : FormattableString.Invariant($"left: {x}px; ");
            if (VertialOrientation != VOrientation.None)
                style += FormattableString.Invariant($"top: {y}px; ");
            return style + $"transform: translate({shiftX}%, {shiftY}%);";
        }

        public async Task Hide()
        {
            // Does nothing if the menu is not shown, so OnHide fires once for each showing.
            if (!ContextMenuService.Container.Exists(this)) return;

            ContextMenuService.Container.RemoveMenu(this);
            await OnHide.InvokeAsync();
        }

        public Task OnClickOut(MouseEventArgs args) => HideOn(ECloseTrigger.ClickOut);

        /// <summary>
        /// A wheel event uses the ClickOut trigger, so scrolling closes any menu that is set to
        /// close on a click outside.
        /// </summary>
        public Task OnWheel(EventArgs arg) => HideOn(ECloseTrigger.ClickOut);

        public Task OnMouseOut(MouseEventArgs args) => HideOn(ECloseTrigger.MouseOut);

        public Task OnClickIn(MouseEventArgs args) => HideOn(ECloseTrigger.ClickIn);

        private Task HideOn(ECloseTrigger trigger) => CloseTrigger.Contains(trigger) ? Hide() : Task.CompletedTask;

        /// <summary>
        /// Receives the result of the getBoundingClientRect interop call. Only these four edges, in
        /// pixels, are read by Position.
        /// </summary>
        public class BoundingClientRect
        {
            public double Left { get; set; }
            public double Top { get; set; }
            public double Right { get; set; }
            public double Bottom { get; set; }
        }
    }
}
