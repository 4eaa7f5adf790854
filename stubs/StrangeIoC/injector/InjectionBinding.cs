// Replacement for StrangeIoC (strange.extensions.injector.impl): InjectionBinding, what one bound type answers.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        private Type _concreteType;

        private object _value;

        private bool _isSingleton;

        public InjectionBinding(Type type)
        {
            Type = type;
            _concreteType = type;
        }

        public Type Type { get; private set; }

        public object Name { get; private set; }

        internal InjectionBinder Owner { get; set; }

        public IInjectionBinding To<T>()
        {
            _concreteType = typeof(T);
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            _value = value;
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            _isSingleton = true;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            var owner = Owner;
            owner.Remove(this);
            Name = name;
            owner.Add(this);
            return this;
        }

        public IInjectionBinding CrossContext()
        {
            Owner.Remove(this);
            InjectionBinder.CrossContextBinder.Add(this);
            return this;
        }

        /// <summary>
        /// The value, the kept singleton, or a new instance injected by the requesting binder.
        /// </summary>
        internal object GetInstance(InjectionBinder requester)
        {
            if (null != _value)
            {
                return _value;
            }
            if (_concreteType.IsAbstract || _concreteType.IsInterface)
            {
                // A binding to an interface or abstract class with no value throws
                // InvalidOperationException in this stub, unlike StrangeIoC, which raises its own
                // InjectionException for a type it cannot instantiate.
                throw new InvalidOperationException("Injection: " + Type.FullName + " is bound to no concrete type");
            }
            var instance = Activator.CreateInstance(_concreteType, true);
            if (_isSingleton)
            {
                // Kept before injecting, so a cycle back to this binding gets the same instance.
                _value = instance;
            }
            requester.Inject(instance);
            return instance;
        }
    }
}
