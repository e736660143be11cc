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
        List<Components.ContextMenu.ContextMenu> ContextMenus { get; set; } = new List<Components.ContextMenu.ContextMenu>();

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (ContextMenus.Any(c => c.CloseTrigger.Contains(ECloseTrigger.ClickOut)))
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "background-menu");
                __builder.AddAttribute(2, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnClickOutSide));
                __builder.AddAttribute(3, "onwheel", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.WheelEventArgs>(this, OnWheel));
                __builder.AddAttribute(4, "oncontextmenu", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnClickOutSide));
                Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventPreventDefaultAttribute(__builder, 5, "oncontextmenu", true);
                __builder.AddAttribute(6, "b-vvtkiad4ss");
                __builder.CloseElement();
            }
            for (var i =0; i < ContextMenus.Count; i++)
            {
                var c = ContextMenus[i];
                __builder.OpenElement(7, "div");
                __builder.AddAttribute(8, "style", "position: fixed; z-index: " + (10000 + i) + "; " + c.MenuStyle);
                __builder.AddAttribute(9, "onmouseleave", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, c.OnMouseOut));
                __builder.AddAttribute(10, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, c.OnClickIn));
                __builder.AddAttribute(11, "b-vvtkiad4ss");
                __builder.AddContent(12, c.Menu);
                __builder.CloseElement();
            }
        }

        protected override void OnInitialized()
        {
            ContextMenuService.Container = this;
            base.OnInitialized();
        }

        public bool Exists(Components.ContextMenu.ContextMenu contextMenu)
        {
            return ContextMenus.Exists(c => c.ContextId == contextMenu.ContextId);
        }

        public void AddMenu(Components.ContextMenu.ContextMenu contextMenu)
        {
            ContextMenus.Add(contextMenu);
            StateHasChanged();
        }

        public void RemoveMenu(Components.ContextMenu.ContextMenu contextMenu)
        {
            ContextMenus.Remove(contextMenu);
            StateHasChanged();
        }

        private async Task OnClickOutSide(MouseEventArgs args)
        {
            var contextMenus = new Stack<Components.ContextMenu.ContextMenu>(ContextMenus);
            while (contextMenus.Any())
                await contextMenus.Pop().OnClickOut(args);
        }

        private async Task OnWheel(EventArgs arg)
        {
            var contextMenus = new Stack<Components.ContextMenu.ContextMenu>(ContextMenus);
            while (contextMenus.Any())
                await contextMenus.Pop().OnWheel(arg);
        }
    }
}
