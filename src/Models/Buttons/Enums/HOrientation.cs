/*
 * Horizontal orientation options for menu placement, including Center and None.
 */
namespace com.evrivo.lib.BlazorComponents.Components.ContextMenu.Enums;

public enum HOrientation
{
    West,
    East,
    Center,
    None,
}
