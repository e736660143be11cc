/*
 * Shows a loading spinner until Loaded becomes true, then shows ChildContent only when the
 * subclass's ShowData returns true. Separately from both, a non-blank Error is added after them as
 * a red alert span. Subclasses supply Loaded and ShowData, and callers use Update to ask for a
 * re-render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.Container
{
    public abstract class AbstractConditionalDisplayBlock : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; } = null!;
        protected virtual bool Loaded { get; set; }

        protected string Error { get; set; } = null!;

        public abstract bool ShowData();

        /// <summary>
        /// Requests a re-render, then awaits a one-millisecond delay so the caller resumes only
        /// after yielding.
        /// </summary>
        public async Task Update()
        {
            StateHasChanged();
            await Task.Delay(1);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Loaded)
            {
                if (ShowData())
                    builder.AddContent(0, ChildContent);
            }
            else
                builder.AddMarkupContent(1, "<div class=\"spinner-border\" role=\"status\"><span class=\"sr-only\"></span></div>");

            if (!string.IsNullOrWhiteSpace(Error))
            {
                builder.OpenElement(2, "span");
                builder.AddAttribute(3, "class", "alert alert-danger");
                builder.AddContent(4, Error);
                builder.CloseElement();
            }
        }
    }
}
