using System;
using System.Collections.Generic;
using System.Windows.Input;

/// Purpose
/// - A command that can be attached to any UI element using the standard Command API.
/// Features
/// - Allows you to specify a separate CanExecute condition.
/// - Uses weak references to prevent memory leaks.
/// Working principle
/// - Acts as a middle-layer between invokers and receivers:
///     - Implements the standard ICommand interface to allow UI elements to bind to it.
///     - Can be parameterized with delegates to forward the CanExecute and Execute calls to other methods (e.g to methods on a presenter or view model class).
/// Background
/// - One of the issues with the WPF command model is that it is a UI layer concern. 
///   While this works well for ‘pure’ UI-level commands, 
///   it presents problems for more complex commands such as 
///   commands that are able to run in multiple contexts, 
///   including those in different layers (the Cut command, for example). 
///   In addition, it is generally recommended that user interface 
///   components should not have hard dependencies on other components, 
///   either directly or indirectly. This allows us to have a more clear 
///   separation of concern, as well as increasing the level of code reuse 
///   and minimizing the overall cost of maintenance.
/// - If you use a presentation model as part of your WPF architecture, 
///   you can use the DelegateCommand to bind the command source to an 
///   event handler method on your presenter and have only an in-memory link 
///   to call the handler.
/// - The command manager controls how commands are issued, 
///   so if the command manager is not aware that the command has changed 
///   (via the RequerySuggested notification) then command sources need 
///   to actively listen for change notifications.

namespace Dalrenex.Commands
{
    /// <summary>
    /// Parameterless command: the ICommand parameter is ignored, and with no CanExecute delegate
    /// the command is always executable.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _executeMethod;
        private readonly Func<bool> _canExecuteMethod;
        private bool _isAutomaticRequeryDisabled = false;
        private List<WeakReference> _canExecuteChangedHandlers;

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // RequerySuggested fires on WPF's own requery, such as after focus or input
                // changes. With automatic requery disabled, the command is refreshed only through
                // RaiseCanExecuteChanged.
                if (!_isAutomaticRequeryDisabled)
                {
                    CommandManager.RequerySuggested += value;
                }

                // Handlers are recorded here even when automatic requery is disabled.
                // RaiseCanExecuteChanged still reaches them, and re-enabling requery can attach
                // them to RequerySuggested later.
                CommandManagerHelper.AddWeakReferenceHandler(ref _canExecuteChangedHandlers, value, 2);
            }
            remove
            {
                if (!_isAutomaticRequeryDisabled)
                {
                    CommandManager.RequerySuggested -= value;
                }

                // Removal mirrors the add path, and both depend on the current flag. That is why
                // changing the flag goes through IsAutomaticRequeryDisabled, which moves the
                // stored handlers.
                CommandManagerHelper.RemoveWeakReferenceHandler(_canExecuteChangedHandlers, value);
            }
        }

        public DelegateCommand(Action executeMethod)
            : this(executeMethod, null, false)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : this(executeMethod, canExecuteMethod, false)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod, bool isAutomaticRequeryDisabled)
        {
            // Only the execute delegate is required; a null canExecuteMethod means CanExecute
            // always returns true.
            if (executeMethod == null)
            {
                throw new ArgumentNullException("executeMethod");
            }

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
            _isAutomaticRequeryDisabled = isAutomaticRequeryDisabled;
        }

        /// <summary>
        /// Determines if a command can execute.
        /// </summary>
        /// <returns>True if the command can execute, otherwise False.</returns>
        public bool CanExecute()
        {
            if (_canExecuteMethod != null)
                return _canExecuteMethod();
            return true;
        }

        /// <summary>
        /// Executes the specified command.
        /// </summary>
        public void Execute()
        {
            if (_executeMethod != null)
            {
                _executeMethod();
            }
        }

        #region ICommand Member

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute();
        }

        void ICommand.Execute(object parameter)
        {
            Execute();
        }

        #endregion ICommand Member

        #region CanExecuteChanged

        protected virtual void OnCanExecuteChanged()
        {
            CommandManagerHelper.CallWeakReferenceHandlers(_canExecuteChangedHandlers);
        }

        #endregion CanExecuteChanged

        public bool IsAutomaticRequeryDisabled
        {
            get
            {
                return _isAutomaticRequeryDisabled;
            }
            set
            {
                // Act only on an actual change, so stored handlers are never attached to
                // RequerySuggested twice, or detached when they were not attached.
                if (_isAutomaticRequeryDisabled != value)
                {
                    if (value)
                    {
                        CommandManagerHelper.RemoveHandlersFromRequerySuggested(_canExecuteChangedHandlers);
                    }
                    else
                    {
                        CommandManagerHelper.AddHandlersToRequerySuggested(_canExecuteChangedHandlers);
                    }
                    _isAutomaticRequeryDisabled = value;
                }
            }
        }

        /// <summary>
        /// Tells bound controls to call CanExecute again. When automatic requery is disabled, this
        /// is the only way they learn that the condition changed.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }
    }
}
