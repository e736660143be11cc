/*
 * Renders one row of a nested icon menu from a RowsIconMenuContent and recurses for its children.
 * A row without SubContent is a plain clickable item. A row with SubContent becomes a ContextMenu
 * that opens on hover: the row plus a chevron is its trigger, and its body holds one child
 * RowsIconMenuRow per sub-item. Child rows are collected in _rows as their references are
 * captured, which lets a row close sibling submenus when one opens and close its whole subtree in
 * Hide.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using com.evrivo.lib.BlazorComponents.Components.ContextMenu.Enums;

namespace com.evrivo.lib.BlazorComponents.Components.ContextMenu
{
    public class RowsIconMenuRow : ComponentBase
    {
        private ContextMenu? _contextMenu;

        private List<RowsIconMenuRow> _rows = new();

        /// <summary>
        /// Write-only: each assignment from a reference capture appends to _rows rather than
        /// replacing a single value.
        /// </summary>
        private RowsIconMenuRow? _row { set => _rows.Add(value); }

        [Parameter]
        public string StyleMenu { get; set; } = null!;

        [Parameter]
        public RowsIconMenuContent Content { get; set; } = new RowsIconMenuContent();

        [Parameter]
        public EventCallback OnShow { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Content.SubContent.Any())
            {
                builder.OpenComponent<ContextMenu>(0);
                builder.AddComponentParameter(1, "VerticalReferentiel", VReferentiel.Top);
                builder.AddComponentParameter(2, "HorizontalReferentiel", HReferentiel.Right);
                builder.AddComponentParameter(3, "VertialOrientation", VOrientation.South);
                builder.AddComponentParameter(4, "HorizontalOrientation", HOrientation.East);
                builder.AddComponentParameter(5, "Trigger", ETrigger.Over);
                // The placement values are the same at every nesting level, and the submenu closes
                // only on a click outside.
                builder.AddComponentParameter(6, "CloseTrigger", new List<ECloseTrigger> { ECloseTrigger.ClickOut });
                builder.AddComponentParameter(7, "OnShow", EventCallback.Factory.Create(this, OnShow));
                builder.AddComponentParameter(8, "Style", "width: 100%");
                builder.AddAttribute(9, "Context", (RenderFragment)(item =>
                {
                    item.OpenElement(10, "span");
                    // Content.OnClick is read at click time, so a later change to it is picked up,
                    // and a null OnClick does nothing.
                    item.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { Content.OnClick?.Invoke(); }));
                    item.AddAttribute(12, "class", "context-menu-item " + Content.Class);
                    item.AddAttribute(13, "style", Content.Style);
                    item.AddAttribute(14, "title", Content.Label);
                    // BlankSpace draws an empty icon-sized placeholder, an empty Icon draws
                    // nothing, and any other value is used as the image source.
                    if (Content.Icon == RowsIconMenuContent.BlankSpace)
                        item.AddMarkupContent(16, "<div class=\"context-menu-icon\"></div>");
                    else if (Content.Icon != "")
                    {
                        item.OpenElement(17, "img");
                        item.AddAttribute(18, "class", "context-menu-icon");
                        item.AddAttribute(19, "src", Content.Icon);
                        item.AddAttribute(20, "alt");
                        item.CloseElement();
                    }
                    item.OpenElement(22, "span");
                    item.AddAttribute(23, "class", "context-menu-label");
                    item.AddContent(25, Content.Label);
                    item.CloseElement();
                    item.AddMarkupContent(26, "\n                <i class=\"fa fa-chevron-right\"></i>");
                    item.CloseElement();
                }));
                builder.AddAttribute(27, "Menu", (RenderFragment)(menu =>
                {
                    menu.OpenElement(28, "div");
                    menu.AddAttribute(29, "style", StyleMenu);
                    foreach (var subContent in Content.SubContent)
                    {
                        menu.OpenComponent<RowsIconMenuRow>(31);
                        menu.AddComponentParameter(32, "Content", subContent);
                        menu.AddComponentParameter(33, "StyleMenu", StyleMenu);
                        // When a child opens, this row hides every other captured child, so only
                        // one sibling submenu stays open. Opening row B calls HideAll with B's Id,
                        // which runs Hide on rows A and C.
                        menu.AddComponentParameter(34, "OnShow", EventCallback.Factory.Create(this, () => HideAll(subContent.Id)));
                        menu.AddComponentReferenceCapture(35, value => _row = (RowsIconMenuRow)value);
                        menu.CloseComponent();
                    }
                    menu.CloseElement();
                }));
                builder.AddComponentReferenceCapture(36, value => _contextMenu = (ContextMenu)value);
                builder.CloseComponent();
                return;
            }

            // Leaf rows repeat the trigger markup without the chevron and without a ContextMenu,
            // so _contextMenu stays null for them.
            builder.OpenElement(37, "span");
            builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { Content.OnClick?.Invoke(); }));
            builder.AddAttribute(39, "class", "context-menu-item " + Content.Class);
            builder.AddAttribute(40, "style", Content.Style);
            builder.AddAttribute(41, "title", Content.Label);
            if (Content.Icon == RowsIconMenuContent.BlankSpace)
                builder.AddMarkupContent(43, "<div class=\"context-menu-icon\"></div>");
            else if (Content.Icon != "")
            {
                builder.OpenElement(44, "img");
                builder.AddAttribute(45, "class", "context-menu-icon");
                builder.AddAttribute(46, "src", Content.Icon);
                builder.AddAttribute(47, "alt");
                builder.CloseElement();
            }
            builder.OpenElement(49, "span");
            builder.AddAttribute(50, "class", "context-menu-label");
            builder.AddContent(52, Content.Label);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Hides, concurrently through Task.WhenAll, every captured child whose Content.Id differs
        /// from the given one.
        /// </summary>
        private async Task HideAll(string Id = "")
        {
            await Task.WhenAll(_rows.Where(r => r.Content.Id != Id ).Select(r => r.Hide()));
        }

        /// <summary>
        /// Leaf rows return at once. A parent first collapses its descendants depth-first through
        /// HideAll and only then hides its own menu.
        /// </summary>
        public async Task Hide()
        {
            if (_contextMenu == null) return;

            await HideAll();
            await _contextMenu.Hide();
        }
    }
}
