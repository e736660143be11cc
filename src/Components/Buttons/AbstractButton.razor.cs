/*
 * Base class for button components. Derived classes route their click events to _onClick, which
 * invokes OnClick. Unless AllowSpam is true, an _isRunning flag is read and set between semaphore
 * waits and releases. While it is set, further clicks return without invoking OnClick.
 */
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.BlazorComponents.Components.Buttons;

public class AbstractButton : ComponentBase
{

    [Parameter]
    public EventCallback OnClick { get; set; }
    

    protected async Task _onClick()
    {
        if (AllowSpam) 
        {
            await OnClick.InvokeAsync();
            return;
            
        }
        
        await _isRunningSemaphore.WaitAsync(1);
        if (_isRunning)
        {
            _isRunningSemaphore.Release();
            return;
        }
        _isRunning = true;
        _isRunningSemaphore.Release();

        try
        {
            var onClickTask = OnClick.InvokeAsync();
            
            // The flag clears only after both tasks end. So a 100 ms callback still blocks repeat
            // clicks for the default 250 ms.
            var anti_multiclic = Task.Delay(ReactivationDelay);

            await Task.WhenAll(onClickTask, anti_multiclic);
        }
        finally 
        {
            await _isRunningSemaphore.WaitAsync(1);
            _isRunning = false;
            _isRunningSemaphore.Release();
        }
    }


    [Parameter]
    public int ReactivationDelay { get; set; } = 250;

    [Parameter]
    public bool AllowSpam { get; set; } = false;

    private bool _isRunning = false;

    private SemaphoreSlim _isRunningSemaphore = new SemaphoreSlim(1);
}
