// Replacement for StrangeIoC (strange.extensions.command.impl): CommandBinder and CommandBinding, which run commands when a bound signal is dispatched.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;

namespace strange.extensions.command.impl
{
    public class CommandBinder : ICommandBinder
    {
        private readonly IInjectionBinder _injectionBinder;

        public CommandBinder(IInjectionBinder injectionBinder)
        {
            _injectionBinder = injectionBinder;
        }

        public ICommandBinding Bind(object signal)
        {
            return new CommandBinding(_injectionBinder, (BaseSignal)signal);
        }
    }

    /// <summary>
    /// On each dispatch: a new command per bound type, injected by the context's binder with the
    /// signal's payload values given to the [Inject] properties of their types, then Execute().
    /// </summary>
    public class CommandBinding : ICommandBinding
    {
        private readonly IInjectionBinder _injectionBinder;

        private readonly BaseSignal _signal;

        private readonly List<Type> _commandTypes = new List<Type>();

        private bool _isOnce;

        public CommandBinding(IInjectionBinder injectionBinder, BaseSignal signal)
        {
            _injectionBinder = injectionBinder;
            _signal = signal;
            _signal.AddCommandListener(Run);
        }

        public ICommandBinding To<T>() where T : Command
        {
            _commandTypes.Add(typeof(T));
            return this;
        }

        public ICommandBinding Once()
        {
            _isOnce = true;
            return this;
        }

        private void Run(object[] payload)
        {
            // Dropped before the commands run, so a dispatch from inside them finds no binding.
            if (_isOnce)
            {
                _signal.RemoveCommandListener(Run);
            }
            foreach (var commandType in _commandTypes)
            {
                var command = (Command)Activator.CreateInstance(commandType, true);
                command.InjectionBinder = _injectionBinder;
                _injectionBinder.Inject(command, _signal.GetTypes(), payload);
                command.Execute();
            }
        }
    }
}
