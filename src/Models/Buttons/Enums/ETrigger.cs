/*
 * User actions that can open a context menu: clicks, double clicks and hover.
 */
namespace com.evrivo.lib.BlazorComponents.Components.ContextMenu.Enums;

public enum ETrigger
{
    Click,
    RightClick,
    DbClick,
    Over,
}
