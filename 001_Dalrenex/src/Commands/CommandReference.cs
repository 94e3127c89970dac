/*
 * Wraps another ICommand in a Freezable, so a command can be set through a dependency property and
 * then bound from resources. CanExecute and Execute are passed on to the wrapped command. When
 * Command is replaced, the CanExecuteChanged subscription moves from the old command to the new
 * one, and events from the current command are raised again from this object.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Dalrenex.Commands
{
    public class CommandReference : Freezable, ICommand
    {
        // Held here, since commands may keep their handlers only as weak references.
        private readonly EventHandler _commandCanExecuteChanged;

        public CommandReference()
        {
            _commandCanExecuteChanged = OnCommandCanExecuteChanged;
        }

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command",
                                        typeof(ICommand),
                                        typeof(CommandReference),
                                        new PropertyMetadata(new PropertyChangedCallback(OnCommandChanged)));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public bool CanExecute(object parameter)
        {
            // Returns false while no command is set.
            if (Command != null)
                return Command.CanExecute(parameter);

            return false;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // Command must be set before this is called, since the call is made without a null
            // check.
            Command.Execute(parameter);
        }

        /// <summary>
        /// Forwards the current command's CanExecuteChanged to the handlers registered here, so
        /// controls bound before or after the command was set follow it.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var commandReference = d as CommandReference;
            var oldCommand = e.OldValue as ICommand;
            var newCommand = e.NewValue as ICommand;

            // Unsubscribing from the old command first stops a replaced command from still raising
            // events through this object.
            if (oldCommand != null)
                oldCommand.CanExecuteChanged -= commandReference._commandCanExecuteChanged;

            if (newCommand != null)
                newCommand.CanExecuteChanged += commandReference._commandCanExecuteChanged;
        }

        private void OnCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // Raises the event with this object as sender, so listeners see the reference rather
            // than the wrapped command; with no listeners, it does nothing.
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, e);
        }
        /// <summary>
        /// Freezable calls this when it needs a new instance, for example when copying, and the new
        /// object gets its own handler from the constructor.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new CommandReference();
        }
    }
}
