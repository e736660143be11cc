/*
 * Lists the display states an icon button can take.
 */
namespace com.evrivo.lib.BlazorComponents.Models.Enums;

public enum EIconButtonState
{
    Enabled,
    Hidden,
    Grayed,
    ReadOnly,
    None,
}
