/*
 * Describes one row of an icon menu: its label, icon, CSS class and style, a click action, and
 * nested rows that form a submenu. Each row gets its own GUID id when it is created.
 */
namespace com.evrivo.lib.BlazorComponents.Components.ContextMenu
{
    public class RowsIconMenuContent
    {
        /// <summary>Icon value that keeps the icon's place empty.</summary>
        public const string BlankSpace = " ";

        public string Id { get; } = Guid.NewGuid().ToString();

        public string Label { get; set; } = "";

        public string Icon { get; set; } = "";

        public string Class { get; set; } = "";

        public string Style { get; set; } = "";

        public Action? OnClick { get; set; }

        /// <summary>
        /// Starts empty rather than null, so a row without a submenu simply has no child rows.
        /// </summary>
        public List<RowsIconMenuContent> SubContent { get; set; } = new();
    }
}
