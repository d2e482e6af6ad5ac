// Stand-in for Prism.Commands.DelegateCommand / DelegateCommand<T>: ICommand over delegates, with
// ObservesProperty re-raising CanExecuteChanged when the observed property changes.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            // Handlers (XF buttons) run on the thread that made the command, as on the phone.
            if (_context != null && _context != SynchronizationContext.Current)
                _context.Post(_ => CanExecuteChanged?.Invoke(this, EventArgs.Empty), null);
            else
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void Observe<TType>(Expression<Func<TType>> propertyExpression)
        {
            var member = propertyExpression.Body as MemberExpression
                ?? throw new ArgumentException("Expected a property expression such as () => Property.");
            // Only the object that directly owns the property is subscribed. Prism's
            // ObservesProperty also follows chains such as () => A.B.C and resubscribes when an
            // inner object is replaced.
            var owner = member.Expression == null ? null
                : Expression.Lambda(member.Expression).Compile().DynamicInvoke() as INotifyPropertyChanged;
            if (owner == null) throw new ArgumentException("The property's owner does not raise PropertyChanged.");
            var name = member.Member.Name;
            // Observing the same property twice adds a second handler here, so CanExecuteChanged
            // is raised twice. Prism instead throws ArgumentException for a property that is
            // already observed.
            owner.PropertyChanged += (s, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name) RaiseCanExecuteChanged();
            };
        }

        bool ICommand.CanExecute(object parameter) => CanExecuteObject(parameter);
        void ICommand.Execute(object parameter) => ExecuteObject(parameter);
        protected abstract bool CanExecuteObject(object parameter);
        protected abstract void ExecuteObject(object parameter);
    }

    public class DelegateCommand : DelegateCommandBase
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public DelegateCommand(Action executeMethod) : this(executeMethod, () => true) { }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            _execute = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecute = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        public void Execute() => _execute();
        public bool CanExecute() => _canExecute();

        public DelegateCommand ObservesProperty<TType>(Expression<Func<TType>> propertyExpression)
        {
            Observe(propertyExpression);
            return this;
        }

        protected override bool CanExecuteObject(object parameter) => CanExecute();
        protected override void ExecuteObject(object parameter) => Execute();
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, _ => true) { }

        /// <summary>
        /// Any T is accepted here, and a null parameter becomes default(T), for example 0 for int.
        /// Prism's DelegateCommand&lt;T&gt; instead throws in its constructor when T is a
        /// non-nullable value type.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            _execute = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecute = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        public void Execute(T parameter) => _execute(parameter);
        public bool CanExecute(T parameter) => _canExecute(parameter);

        protected override bool CanExecuteObject(object parameter) => CanExecute(parameter == null ? default : (T)parameter);
        protected override void ExecuteObject(object parameter) => Execute(parameter == null ? default : (T)parameter);
    }
}
