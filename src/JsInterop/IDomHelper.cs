using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace com.evrivo.lib.BlazorComponents.JsInterop;

/// <summary>
/// used to create and access JSObject in code behind
/// </summary>
public interface IDomHelper
{
    /// <summary>
    /// Callers must call DisposeAsync themselves when they are done.
    /// </summary>
    ValueTask DisposeAsync();

    ValueTask<string> GetContentElementReference(IJSObjectReference target);

    /// <summary>
    /// Turns an ElementReference into the JS object reference that the content methods take.
    /// </summary>
    ValueTask<IJSObjectReference> GetIJSObjectReference(ElementReference target);

    ValueTask SetContentElementReference(IJSObjectReference target, string content);

}
