using Microsoft.JSInterop;

namespace com.evrivo.lib.BlazorComponents.JsInterop;

/// <summary>Imports wwwroot/interop.js, the JS module that ContextMenuService and DomHelper call.</summary>
internal static class InteropModule
{
    /// <summary>
    /// Follows the Razor class library static asset path: _content/, the package id, then the file.
    /// </summary>
    public static ValueTask<IJSObjectReference> Import(IJSRuntime jsRuntime) =>
        jsRuntime.InvokeAsync<IJSObjectReference>("import", "./_content/com.evrivo.lib.BlazorComponents/interop.js");
}
