/*
 * Loaded is always true here, so no spinner ever appears and visibility rests on
 * ShowDataCondition, which hides the content until a condition is supplied.
 */
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.BlazorComponents.Components.Container
{
    public class ConditionalDisplayBlock : AbstractConditionalDisplayBlock
    {
        public delegate bool ShowDataConditionDelegate();

        [Parameter]
        public ShowDataConditionDelegate ShowDataCondition { get; set; } = () => false;

        protected override bool Loaded => true;

        public override bool ShowData() => ShowDataCondition();
    }
}
