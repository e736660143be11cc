/*
 * Checks whether the browser session is connected. It first loads Url in a hidden zero-size iframe
 * and, when the iframe fires its load event, sends a CORS request with credentials to the same Url
 * and reads the reply as a Connector. Loading is shown while this runs, then Connect when
 * IsConnected is true or Error otherwise, and the iframe is removed once the outcome is final. Url
 * is copied into _url only after the first render, so the iframe gets its source on the second
 * render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Hydra.Http;
using Hydra.Http.Extents;
using Microsoft.AspNetCore.Components.WebAssembly.Http;

namespace com.evrivo.lib.BlazorComponents.Components.Container
{
    public class EnsureConnexion : ComponentBase
    {
        [Parameter]
        public string Url { get; set; } = null!;

        [Parameter]
        public RenderFragment Loading { get; set; } = null!;

        [Parameter]
        public RenderFragment Connect { get; set; } = null!;

        [Parameter]
        public RenderFragment Error { get; set; } = null!;

        /// <summary>
        /// Milliseconds waited after an iframe load event before the check request, and again
        /// before every retry.
        /// </summary>
        [Parameter]
        public int OnLoadDelay { get; set; } = 0;
        /// <summary>
        /// Number of extra attempts after a failed check; with the default of 1, at most two
        /// requests are sent before Error is kept.
        /// </summary>
        [Parameter]
        public int MaxRetry { get; set; } = 1;

        private string _url;
        private bool _useIframe = true;
        public enum EEnsureConnexionEtat
        {
            Default, Loading, Connect, Error
        }

        private EEnsureConnexionEtat Etat { get; set; }

        private ElementReference iframe;

        private IJSObjectReference jsiframe = null;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            switch (Etat)
            {
                case EEnsureConnexionEtat.Loading:
                    builder.AddContent(0, Loading);
                    break;
                case EEnsureConnexionEtat.Connect:
                    builder.AddContent(1, Connect);
                    break;
                case EEnsureConnexionEtat.Error:
                    builder.AddContent(2, Error);
                    break;
            }

            // The iframe stays in the tree until OnLoadIframe reaches a final result and clears
            // _useIframe.
            if (_useIframe)
            {
                builder.OpenElement(3, "iframe");
                builder.AddAttribute(4, "src", _url);
                builder.AddAttribute(5, "style", "display:none;");
                builder.AddAttribute(6, "height", "0");
                builder.AddAttribute(7, "width", "0");
                builder.AddAttribute(8, "onload", EventCallback.Factory.Create<ProgressEventArgs>(this, () => OnLoadIframe()));
                builder.AddElementReferenceCapture(9, element => iframe = element);
                builder.CloseElement();
            }
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            Etat = EEnsureConnexionEtat.Loading;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            if (firstRender)
            {
                _url = Url;
                StateHasChanged();
            }
        }

        private async void OnLoadIframe(int nbRetry = 0)
        {
            // Ignores load events that fire before _url has been assigned after the first render.
            if (_url == null) return;
            await Task.Delay(OnLoadDelay);
            // Starts from a Connector whose IsConnected is false, so a failed status code and an
            // HttpRequestException both lead to the Error branch.
            var connector = new Connector();
            var msg = await RequestBuilder.Create()
                .SetUrl(Url)
                .Build();
            msg.SetBrowserRequestMode(BrowserRequestMode.Cors);
            msg.SetBrowserRequestCredentials(BrowserRequestCredentials.Include);
            try
            {
                var response = await new HttpClient().SendAsync(msg);
                if (!response.IsSuccessStatusCode)
                    Console.WriteLine(await response.ReadContentAsString());
                else
                    connector = await response.ReadJsonContent<Connector>();
            }
            catch (HttpRequestException e)
            {
                Console.WriteLine(e.Message);
            }


            if (connector?.IsConnected == true)
                Etat = EEnsureConnexionEtat.Connect;
            else
            {
                Etat = EEnsureConnexionEtat.Error;
                // A retry runs the whole check again, delay included, and returns without
                // requesting a render, so the iframe stays in place until the last attempt ends.
                // For example, with MaxRetry 2 the calls run with nbRetry 0, 1 and 2.
                if (nbRetry < MaxRetry)
                {
                    OnLoadIframe(nbRetry + 1);
                    return;
                }
            }
            _useIframe = false;
            StateHasChanged();
        }

        public class Connector
        {
            public bool IsConnected { get; set; }
        }
    }
}
