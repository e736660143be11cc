/*
 * Starts the example WebAssembly app. It mounts App on the #app element and registers the context
 * menu service and the DOM helper as scoped services.
 */
using com.evrivo.lib.BlazorComponents.Components.ContextMenu;
using com.evrivo.lib.BlazorComponents.JsInterop;
using Example;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.Services.AddScoped<IContextMenuService, ContextMenuService>();
builder.Services.AddScoped<IDomHelper, DomHelper>();
await builder.Build().RunAsync();
