using System;
using System.Collections;
using System.Collections.Generic;

namespace ScriptFoundation.Services
{
    /// <summary>
    /// Holds the services of a script context by the type they are registered under. A service registered
    /// under a type that already has one goes on top of it and hides it until it is unregistered again.
    /// </summary>
    public class ServiceProvider : IServiceProvider
    {
        private readonly List<KeyValuePair<Type, IService>> _services = new List<KeyValuePair<Type, IService>>();

        public void RegisterService(Type type, IService service)
        {
            _services.Add(new KeyValuePair<Type, IService>(type, service));
        }

        public void RegisterService<T>(T service) where T : IService
        {
            RegisterService(typeof(T), service);
        }

        /// <summary>
        /// The service last registered under T; where none is, the last registered service that is a T
        /// (one registered under its own class serves its interfaces too); else null.
        /// </summary>
        public T RequestService<T>() where T : class
        {
            for (int i = _services.Count - 1; i >= 0; i--)
            {
                if (_services[i].Key == typeof(T) && _services[i].Value is T service)
                    return service;
            }

            for (int i = _services.Count - 1; i >= 0; i--)
            {
                if (_services[i].Value is T service)
                    return service;
            }

            return null;
        }

        /// <summary>
        /// Removes the service from under the type; one that it hid is served again.
        /// </summary>
        public void UnRegisterService(Type type, IService service)
        {
            int index = _services.FindLastIndex(pair => pair.Key == type && ReferenceEquals(pair.Value, service));
            if (index >= 0)
                _services.RemoveAt(index);
        }

        public void UnRegisterService<T>(T service) where T : IService
        {
            UnRegisterService(typeof(T), service);
        }

        /// <summary>
        /// Every registration, oldest first, so that registering them in this order elsewhere stacks them the same way.
        /// </summary>
        public IEnumerator<KeyValuePair<Type, IService>> GetEnumerator()
        {
            return _services.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
