using System.ComponentModel;

namespace PELNEREN.MVVM;

/// <summary>
/// <see cref="System.ComponentModel.INotifyPropertyChanged"/> is the main interface used in the MVVM design pattern.
///
/// We will use this interface to notify the View when a property of a ViewModel has changed, so the View can update itself accordingly.
/// </summary>
public abstract class NotifyPropertyChanged : INotifyPropertyChanged
{
    /// <summary>
    /// <see cref="PropertyChanged"/> is an event that is dispatched whenever a property is changed.
    /// This <see cref="PropertyChanged"/> event should be dispatched inmmediatly after the backing field of the property has been modified.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    
    /// <summary>
    /// <see cref="OnPropertyChanged"/> raises the PropertyChanged event.
    /// Calls an implementation of <see cref="System.ComponentModel.PropertyChangedEventHandler"/>.
    /// Name is specified in the event arguments derived from <see cref="System.ComponentModel.PropertyChangedEventArgs"/>.
    /// </summary>
    /// <param name="propertyName"></param>
    protected virtual void OnPropertyChanged(string propertyName)
    {
        // Copying the delegate to a local keeps a handler removed on another thread after the null
        // check from leaving it null at the call.
        var handler = this.PropertyChanged;

        if (handler is not null)
        {
            // Arguments are only built when someone is listening.
            var args = new PropertyChangedEventArgs(propertyName);
            handler(this, args);
        }
    }
}
