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

    public ContextMenuContainer Container { get; set; } = null!;

    public async Task<ContextMenu.BoundingClientRect> GetBoundingClientRect(string elementId)
    {
        _module ??= await _jsRuntime.InvokeAsync<IJSObjectReference>("import", "./_content/com.evrivo.lib.BlazorComponents/interop.js");
        return await _module.InvokeAsync<ContextMenu.BoundingClientRect>("getBoundingClientRect", elementId);
    }
}
