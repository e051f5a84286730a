using System;
using System.ComponentModel.Design;
using System.Windows.Input;

namespace PELNEREN.MVVM;

public class DelegateCommand : ICommand
{
    private Func<object?, bool> canExecute;
    private Action<object?> executeAction;
    private bool canExecuteCache;
    private bool isRaisingCanExecuteChanged;

    public DelegateCommand(Action<object?> executeAction, Func<object?, bool> canExecute)
    {
        this.executeAction = executeAction;
        this.canExecute = canExecute;
    }

    
    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object? parameter)
    {
        // The event fires only when this result differs from the last one seen here and the event
        // is not already being raised; the cache
        // starts false, so the first true result also raises it.
        bool tmpCanExecute = this.canExecute(parameter);
        
        if (this.canExecuteCache != tmpCanExecute)
        {
            this.canExecuteCache = tmpCanExecute;
            if (this.CanExecuteChanged != null && !this.isRaisingCanExecuteChanged)
            {
                this.isRaisingCanExecuteChanged = true;
                try
                {
                    this.CanExecuteChanged(this, new());
                }
                finally
                {
                    this.isRaisingCanExecuteChanged = false;
                }
            }
        }

        return this.canExecuteCache;
    }

    public void Execute(object? parameter)
    {
        this.executeAction(parameter);
    }
}
