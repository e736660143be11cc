/*
 * Carries the shared Container that menus add themselves to and remove themselves from. It also
 * fetches an element's bounding rect by id through the JS interop module, which it imports on the
 * first call and then reuses.
 */
using com.evrivo.lib.BlazorComponents.JsInterop;
using Microsoft.JSInterop;

namespace com.evrivo.lib.BlazorComponents.Components.ContextMenu;

public class ContextMenuService : IContextMenuService
{
    private readonly IJSRuntime _jsRuntime;
    private IJSObjectReference? _module;

    public ContextMenuService(IJSRuntime jsRuntime)
    {
        _jsRuntime = jsRuntime;
    }

    /// <summary>
    /// Starts as null, so it must be assigned before any menu shows or hides.
    /// </summary>
    public ContextMenuContainer Container { get; set; } = null!;

    public async Task<ContextMenu.BoundingClientRect> GetBoundingClientRect(string elementId)
    {
        _module ??= await InteropModule.Import(_jsRuntime);
        return await _module.InvokeAsync<ContextMenu.BoundingClientRect>("getBoundingClientRect", elementId);
    }
}
