/*
 * Wraps the interop module's DOM calls. It turns an ElementReference into a JS object reference,
 * then reads or writes that element's content through it. The module is imported on first use and
 * cached. DisposeAsync releases it only if it was ever imported.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace com.evrivo.lib.BlazorComponents.JsInterop;

public class DomHelper : IDomHelper
{
    private readonly IJSRuntime _jsRuntime;
    private IJSObjectReference? _module;

    public DomHelper(IJSRuntime jsRuntime)
    {
        _jsRuntime = jsRuntime;
    }

    private async ValueTask<IJSObjectReference> Module() =>
        _module ??= await InteropModule.Import(_jsRuntime);

    /// <summary>
    /// The returned reference is what the content get and set methods below take as their target.
    /// </summary>
    public async ValueTask<IJSObjectReference> GetIJSObjectReference(ElementReference target) =>
        await (await Module()).InvokeAsync<IJSObjectReference>("getElement", target);

    public async ValueTask<string> GetContentElementReference(IJSObjectReference target) =>
        await (await Module()).InvokeAsync<string>("getContent", target);

    public async ValueTask SetContentElementReference(IJSObjectReference target, string content) =>
        await (await Module()).InvokeVoidAsync("setContent", target, content);

    public async ValueTask DisposeAsync()
    {
        if (_module != null)
            await _module.DisposeAsync();
    }
}
