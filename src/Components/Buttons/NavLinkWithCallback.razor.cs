using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using System.Text.RegularExpressions;
using System.Text.Encodings.Web;
namespace com.evrivo.lib.BlazorComponents.Components.Buttons;

/// <summary>
/// <para>This component is the base of a redirection to another page while still be abble to add a callback to receive on the next page.</para>
/// <para>This component allow you to manage it a it is a NavLink, 
/// with parameters Href to specify the destination, CallBackUri to manage a different callback and Title to a tooltip indication to be display
/// </para>
/// <para>Please note that we use the callBackURI to exploit the CallBack, if not changed, it will take the URI of the current page </para>
/// </summary>
public class NavLinkWithCallback : ComponentBase
{
    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public string? Href { get; set; }

    [Parameter]
    public string? CallBackUri { get; set; }

    [Parameter]
    public string? Title { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<NavLink>(0);
        builder.AddComponentParameter(1, "Href", UpdatedHref());
        builder.AddComponentParameter(2, "title", Title);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content => content.AddContent(4, ChildContent)));
        builder.CloseComponent();
    }

    private string? UpdatedHref()
    {
        // A blank Href gives the NavLink a null href instead of a callback-only query.
        if (string.IsNullOrWhiteSpace(Href))
        {
            return null;
        }

        string href = Href;


        // Removes any existing callbackUri pair, ignoring case, and keeps the separator before it.
        // "/p?callbackUri=x&a=1" becomes "/p?a=1", and "/p?a=1&callbackUri=x" becomes "/p?a=1&".
        href = Regex.Replace(href, @"([?&]+)[cC][Aa][Ll][Ll][Bb][Aa][Cc][Kk][Uu][Rr][Ii]=[^&]*&?", "$1");

        // A separator is added only when Href does not already end with one, so "/p?a=1&" gets no
        // second "&".
        if (!href.EndsWith("?") && !href.EndsWith("&"))
        {
            if (href.Contains("?"))
            {
                href += "&";
            }
            else
            {
                href += "?";
            }
        }
        
        // The value is URL-encoded so its own "?" and "&" don't split the outer query. Without
        // CallBackUri, the current page URI is used.
        href += $"callbackUri={UrlEncoder.Default.Encode(CallBackUri ?? NavigationManager!.Uri)}";
        return href;
    }

    [Inject]
    private NavigationManager? NavigationManager { get; set; }

}
