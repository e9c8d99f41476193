// Stands in for Caliburn.Micro's SimpleContainer and IoC (3.x API): singleton, per-request and handler
// registrations, resolved by service type and key; an implementation is built through its widest
// constructor, each parameter resolved from the container. Touches no WPF type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Caliburn.Micro
{
    public class SimpleContainer
    {
        class Entry
        {
            public Type Service;
            public string Key;
            public Func<object> Create;
        }

        readonly List<Entry> entries = new List<Entry>();

        public void RegisterSingleton(Type service, string key, Type implementation)
        {
            object instance = null;
            entries.Add(new Entry { Service = service, Key = key, Create = () => instance ?? (instance = BuildInstance(implementation)) });
        }

        public void RegisterPerRequest(Type service, string key, Type implementation)
        {
            entries.Add(new Entry { Service = service, Key = key, Create = () => BuildInstance(implementation) });
        }

        public void RegisterHandler(Type service, string key, Func<SimpleContainer, object> handler)
        {
            entries.Add(new Entry { Service = service, Key = key, Create = () => handler(this) });
        }

        public SimpleContainer Singleton<TService, TImplementation>(string key = null) where TImplementation : TService
        {
            RegisterSingleton(typeof(TService), key, typeof(TImplementation));
            return this;
        }

        public SimpleContainer PerRequest<TService, TImplementation>(string key = null) where TImplementation : TService
        {
            RegisterPerRequest(typeof(TService), key, typeof(TImplementation));
            return this;
        }

        /// <summary>The last matching registration's instance; null when nothing is registered.</summary>
        public object GetInstance(Type service, string key)
        {
            var entry = entries.LastOrDefault(e => (service == null || e.Service == service) && (key == null || e.Key == key));
            return entry?.Create();
        }

        public IEnumerable<object> GetAllInstances(Type service)
        {
            return entries.Where(e => e.Service == service).Select(e => e.Create()).ToList();
        }

        object BuildInstance(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var args = constructor.GetParameters()
                .Select(p => GetInstance(p.ParameterType, null) ?? (p.HasDefaultValue ? p.DefaultValue : null)).ToArray();
            return constructor.Invoke(args);
        }
    }

    /// <summary>Service location for the framework's own classes; BootstrapperBase points it at its container.</summary>
    public static class IoC
    {
        public static Func<Type, string, object> GetInstance = (service, key) => null;

        public static T Get<T>(string key = null)
        {
            return (T)GetInstance(typeof(T), key);
        }
    }
}
