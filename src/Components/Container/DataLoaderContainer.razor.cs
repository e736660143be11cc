/*
 * Shows a spinning icon placeholder until the Loader delegate's task completes, then renders
 * ChildContent with the loaded value. The first load starts only after the first render, so the
 * placeholder is painted before loading begins. ReloadData puts the placeholder back and runs the
 * same load path again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Container
{
    public class DataLoaderContainer<T>
        : ComponentBase
    {

        public delegate Task<T> LoaderMethod();

        [Parameter]
        public string LoadingStyle { get; set; } = "min-height:3rem;background:white;";
        [Parameter]
        public string LoadingClass { get; set; } = "";
        [Parameter]
        public string FaIcon { get; set; } = "fa-circle-o-notch ";

        [Parameter]
        public LoaderMethod Loader { get; set; }

        [Parameter]
        public RenderFragment<T> ChildContent { get; set; } = null!;

        private bool _isLoading { get; set; } = true;
        public T _data { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (_isLoading)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "style", LoadingStyle);
                builder.AddAttribute(2, "class", "loading-container " + LoadingClass);
                builder.OpenElement(4, "i");
                builder.AddAttribute(5, "class", "fa " + FaIcon + " rotate-animation");
                builder.AddAttribute(6, "aria-hidden", "true");
                builder.CloseElement();
                builder.CloseElement();
                return;
            }

            // Reached only once loading has finished, and ChildContent is invoked with the current
            // _data on every such render.
            builder.AddContent(8, ChildContent(_data));
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (firstRender)
            {
                await LoadData();
            }
        }

        public async Task ReloadData()
        {
            // Setting the flag and requesting a render before awaiting the loader puts the
            // placeholder back on screen while new data is fetched.
            _isLoading = true;
            StateHasChanged();
            await LoadData();
        }

        private async Task LoadData()
        {
            // The value is stored before the flag is cleared, so the render requested below passes
            // the fresh value to ChildContent.
            _data = await Loader();
            _isLoading = false;
            StateHasChanged();
            // pour l'affichage du loader
            await Task.Delay(1);
        }
    }
}
