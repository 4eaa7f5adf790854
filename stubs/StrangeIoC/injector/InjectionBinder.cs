// Replacement for StrangeIoC (strange.extensions.injector.impl): InjectionBinder, bindings by type and name plus the injector that reads the game's [Inject] and [PostConstruct].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    /// <summary>
    /// A context's binder. Lookups try this binder's bindings, then the cross-context binder
    /// shared by every context.
    /// </summary>
    public class InjectionBinder : IInjectionBinder
    {
        /// <summary>
        /// Bindings made with CrossContext(), seen by every context.
        /// </summary>
        public static readonly InjectionBinder CrossContextBinder = new InjectionBinder(null);

        private readonly InjectionBinder _parent;

        private readonly Dictionary<(Type, object), InjectionBinding> _bindings = new Dictionary<(Type, object), InjectionBinding>();

        public InjectionBinder() : this(CrossContextBinder)
        {
        }

        private InjectionBinder(InjectionBinder parent)
        {
            _parent = parent;
        }

        public IInjectionBinding Bind<T>()
        {
            var binding = new InjectionBinding(typeof(T));
            Add(binding);
            return binding;
        }

        internal void Add(InjectionBinding binding)
        {
            binding.Owner = this;
            _bindings[(binding.Type, binding.Name)] = binding;
        }

        internal void Remove(InjectionBinding binding)
        {
            InjectionBinding current;
            if (_bindings.TryGetValue((binding.Type, binding.Name), out current) && current == binding)
            {
                _bindings.Remove((binding.Type, binding.Name));
            }
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T), null);
        }

        public object GetInstance(Type type, object name)
        {
            var binding = Find(type, name);
            if (null == binding)
            {
                // A missing binding throws InvalidOperationException in this stub, whereas
                // StrangeIoC throws its own InjectionException.
                throw new InvalidOperationException("Injection: no binding for " + type.FullName + (null == name ? string.Empty : " named " + name));
            }
            return binding.GetInstance(this);
        }

        private InjectionBinding Find(Type type, object name)
        {
            InjectionBinding binding;
            if (_bindings.TryGetValue((type, name), out binding))
            {
                return binding;
            }
            return null != _parent ? _parent.Find(type, name) : null;
        }

        public void Inject(object target)
        {
            Inject(target, Type.EmptyTypes, new object[0]);
        }

        public void Inject(object target, Type[] extraTypes, object[] extraValues)
        {
            var postConstructs = new List<MethodInfo>();
            // Private members of base classes are only listed by their declaring type, so the
            // hierarchy is walked one level at a time.
            for (var type = target.GetType(); null != type && typeof(object) != type; type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (var property in type.GetProperties(flags))
                {
                    var inject = (global::Inject)Attribute.GetCustomAttribute(property, typeof(global::Inject), false);
                    if (null == inject || !property.CanWrite)
                    {
                        continue;
                    }
                    property.SetValue(target, Resolve(property.PropertyType, inject, extraTypes, extraValues));
                }
                foreach (var method in type.GetMethods(flags))
                {
                    if (!method.IsDefined(typeof(global::PostConstruct), false))
                    {
                        continue;
                    }
                    // An override tagged like its base method runs once.
                    var handle = method.GetBaseDefinition().MethodHandle;
                    if (!postConstructs.Any(m => m.GetBaseDefinition().MethodHandle.Equals(handle)))
                    {
                        postConstructs.Add(method);
                    }
                }
            }
            foreach (var method in postConstructs.OrderBy(m => ((global::PostConstruct)Attribute.GetCustomAttribute(m, typeof(global::PostConstruct), false)).priority))
            {
                try
                {
                    method.Invoke(target, null);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        private object Resolve(Type type, global::Inject inject, Type[] extraTypes, object[] extraValues)
        {
            if (null == inject.name)
            {
                // A value of exactly the property's type wins over one of a derived type.
                var index = Array.IndexOf(extraTypes, type);
                if (index < 0)
                {
                    index = Array.FindIndex(extraTypes, t => type.IsAssignableFrom(t));
                }
                if (index >= 0)
                {
                    return extraValues[index];
                }
            }
            if (inject.canBeNull && null == Find(type, inject.name))
            {
                return null;
            }
            return GetInstance(type, inject.name);
        }
    }
}
