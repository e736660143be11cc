/*
 * Hosts every open context menu in one place. On initialization it registers itself with the
 * injected IContextMenuService, and menus are then added and removed through AddMenu and
 * RemoveMenu, each of which re-renders. Each menu is drawn in its own fixed-position wrapper whose
 * click and mouse-leave events go to that menu. A backdrop catches clicks, wheel events and
 * right-clicks outside the menus and passes them on to every open menu.
 */
using com.evrivo.lib.BlazorComponents.Components.ContextMenu.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace com.evrivo.lib.BlazorComponents.Components.ContextMenu
{
    public class ContextMenuContainer : ComponentBase
    {
        [Inject]
        IContextMenuService ContextMenuService { get; set; }
        List<ContextMenu> ContextMenus { get; set; } = new List<ContextMenu>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The backdrop is rendered only while at least one open menu lists ClickOut among its
            // close triggers. Its right-click default is suppressed, so the browser's own menu
            // does not appear.
            if (ContextMenus.Any(c => c.CloseTrigger.Contains(ECloseTrigger.ClickOut)))
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "background-menu");
                builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClickOutSide));
                builder.AddAttribute(3, "onwheel", EventCallback.Factory.Create<WheelEventArgs>(this, OnWheel));
                builder.AddAttribute(4, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, OnClickOutSide));
                builder.AddEventPreventDefaultAttribute(5, "oncontextmenu", true);
                builder.CloseElement();
            }
            for (var i =0; i < ContextMenus.Count; i++)
            {
                var c = ContextMenus[i];
                builder.OpenElement(7, "div");
                // The z-index grows with list position, so later menus sit above earlier ones: the
                // third menu gets 10002.
                builder.AddAttribute(8, "style", "position: fixed; z-index: " + (10000 + i) + "; " + c.MenuStyle);
                builder.AddAttribute(9, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, c.OnMouseOut));
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, c.OnClickIn));
                builder.AddContent(12, c.Menu);
                builder.CloseElement();
            }
        }

        protected override void OnInitialized()
        {
            ContextMenuService.Container = this;
            base.OnInitialized();
        }

        public bool Exists(ContextMenu contextMenu)
        {
            // Matches on ContextId, while RemoveMenu removes by the list's default equality check
            // on the instance.
            return ContextMenus.Exists(c => c.ContextId == contextMenu.ContextId);
        }

        public void AddMenu(ContextMenu contextMenu)
        {
            ContextMenus.Add(contextMenu);
            StateHasChanged();
        }

        public void RemoveMenu(ContextMenu contextMenu)
        {
            ContextMenus.Remove(contextMenu);
            StateHasChanged();
        }

        private async Task OnClickOutSide(MouseEventArgs args)
        {
            // Copies the list into a stack so menus are notified newest first, and handlers that
            // remove their own menu do not disturb the loop.
            var contextMenus = new Stack<ContextMenu>(ContextMenus);
            while (contextMenus.Any())
                await contextMenus.Pop().OnClickOut(args);
        }

        private async Task OnWheel(EventArgs arg)
        {
            var contextMenus = new Stack<ContextMenu>(ContextMenus);
            while (contextMenus.Any())
                await contextMenus.Pop().OnWheel(arg);
        }
    }
}
