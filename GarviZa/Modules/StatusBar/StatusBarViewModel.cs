/*
 * Holds the status bar's text, visibility and activity flag for binding. Text and flag are updated
 * from IHaveStatusBarData messages received through the event aggregator. Each setter raises a
 * change notification only when the value differs, with text compared ordinally.
 */
using Caliburn.Micro;
using Gemini.Modules.StatusBar;
using NullGuard;
using GarviZa.Properties;
using System.Threading;
using System.Threading.Tasks;

namespace GarviZa.Modules.StatusBar;

[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.Properties)]
public class StatusBarViewModel : PropertyChangedBase, IStatusBar, IHandle<IHaveStatusBarData>
{
    private bool _isVisible;
    private string _text;
    private bool _somethingActive;

    /// <summary>
    /// The OnPropertyChanged form the setters call, raising PropertyChanged as NotifyOfPropertyChange does.
    /// </summary>
    private void OnPropertyChanged(string propertyName) => NotifyOfPropertyChange(propertyName);

    public StatusBarViewModel(IEventAggregator eventAggregator)
    {
        // Messages are dispatched through Execute.OnUIThreadAsync, so HandleAsync and the
        // notifications it raises run on the UI thread.
        eventAggregator.Subscribe(this, Execute.OnUIThreadAsync);
    }

    public bool IsVisible
    {
        get => _isVisible;
        set
        {
            if(_isVisible == value) return;
            _isVisible = value;
            OnPropertyChanged(nameof(IsVisible));
        }
    }

    public string Text
    {
        get => _text;
        set
        {
            if (string.Equals(_text, value, System.StringComparison.Ordinal))
            {
                return;
            }

            _text = value;
            OnPropertyChanged(nameof(Text));
        }
    }

    public bool SomethingActive
    {
        get => _somethingActive;
        set
        {
            if (_somethingActive == value)
            {
                return;
            }

            _somethingActive = value;
            OnPropertyChanged(nameof(SomethingActive));
        }
    }

    public Task HandleAsync(IHaveStatusBarData message, CancellationToken cancellationToken)
    {
        // A message whose text is null sets the Ready string rather than clearing the bar.
        Text = message.Text ?? Resources.StatusReady;
        SomethingActive = message.SomethingActive;
        return Task.CompletedTask;
    }
}
