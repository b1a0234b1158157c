// Stand-in for Prism.Forms (not served here): written from this project's callers.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// Common part of the delegate commands: CanExecuteChanged raised on the thread that created
    /// the command, and re-evaluation when an observed property changes.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly SynchronizationContext _synchronizationContext;

        /// <summary>
        /// Captures the creating thread's synchronization context.
        /// </summary>
        protected DelegateCommandBase()
        {
            _synchronizationContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Raised when the result of CanExecute may have changed.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Tells the bound controls to query CanExecute again.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler == null)
            {
                return;
            }

            if (_synchronizationContext != null && _synchronizationContext != SynchronizationContext.Current)
            {
                _synchronizationContext.Post(_ => handler(this, EventArgs.Empty), null);
            }
            else
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises CanExecuteChanged whenever the property named by the expression changes on its
        /// owner (the owner must raise PropertyChanged).
        /// </summary>
        protected void ObserveProperty<T>(Expression<Func<T>> propertyExpression)
        {
            if (!(propertyExpression.Body is MemberExpression member))
            {
                throw new ArgumentException("The expression must name a property.", nameof(propertyExpression));
            }

            object owner = Expression.Lambda<Func<object>>(Expression.Convert(member.Expression, typeof(object))).Compile()();
            if (owner is INotifyPropertyChanged notifier)
            {
                string propertyName = member.Member.Name;
                notifier.PropertyChanged += (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propertyName)
                    {
                        RaiseCanExecuteChanged();
                    }
                };
            }
        }

        bool ICommand.CanExecute(object parameter) => CanExecuteCommand(parameter);

        void ICommand.Execute(object parameter) => ExecuteCommand(parameter);

        /// <summary>
        /// Runs the command with the parameter a control passed.
        /// </summary>
        protected abstract void ExecuteCommand(object parameter);

        /// <summary>
        /// Whether the command can run with the parameter a control passed.
        /// </summary>
        protected abstract bool CanExecuteCommand(object parameter);
    }

    /// <summary>
    /// A command without parameter that runs an action, optionally guarded by a condition.
    /// </summary>
    public class DelegateCommand : DelegateCommandBase
    {
        private readonly Action _executeMethod;
        private Func<bool> _canExecuteMethod;

        /// <summary>
        /// A command that can always run.
        /// </summary>
        public DelegateCommand(Action executeMethod)
            : this(executeMethod, () => true)
        {
        }

        /// <summary>
        /// A command that can run while canExecuteMethod returns true.
        /// </summary>
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        /// <summary>
        /// Runs the action.
        /// </summary>
        public void Execute()
        {
            _executeMethod();
        }

        /// <summary>
        /// Whether the command can run now.
        /// </summary>
        public bool CanExecute()
        {
            return _canExecuteMethod();
        }

        /// <summary>
        /// Uses the boolean property named by the expression as the condition and re-evaluates it
        /// whenever that property changes.
        /// </summary>
        public DelegateCommand ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
        {
            _canExecuteMethod = canExecuteExpression.Compile();
            ObserveProperty(canExecuteExpression);
            return this;
        }

        /// <inheritdoc/>
        protected override void ExecuteCommand(object parameter) => Execute();

        /// <inheritdoc/>
        protected override bool CanExecuteCommand(object parameter) => CanExecute();
    }

    /// <summary>
    /// A command whose action and condition take the parameter the control passes.
    /// </summary>
    public class DelegateCommand<T> : DelegateCommandBase
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        /// <summary>
        /// A command that can always run.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, _ => true)
        {
        }

        /// <summary>
        /// A command that can run while canExecuteMethod returns true for the parameter.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        /// <summary>
        /// Runs the action with the parameter.
        /// </summary>
        public void Execute(T parameter)
        {
            _executeMethod(parameter);
        }

        /// <summary>
        /// Whether the command can run with the parameter.
        /// </summary>
        public bool CanExecute(T parameter)
        {
            return _canExecuteMethod(parameter);
        }

        /// <inheritdoc/>
        protected override void ExecuteCommand(object parameter) => Execute(parameter == null ? default : (T)parameter);

        /// <inheritdoc/>
        protected override bool CanExecuteCommand(object parameter) => CanExecute(parameter == null ? default : (T)parameter);
    }
}
