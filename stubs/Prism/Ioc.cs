// Stand-in for Prism's container (Prism is not served by NuGet here): registered instances, and the
// views registered for navigation and as dialogs, each by its type name.
using System;
using System.Collections.Generic;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        T Resolve<T>();
    }

    public interface IContainerRegistry
    {
        void RegisterInstance<T>(T instance);

        void RegisterForNavigation<TView>();

        void RegisterDialog<TView>();
    }

    public class Container : IContainerProvider, IContainerRegistry
    {
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public Dictionary<string, Type> NavigationViews { get; } = new Dictionary<string, Type>();

        public Dictionary<string, Type> Dialogs { get; } = new Dictionary<string, Type>();

        public void RegisterInstance<T>(T instance) => _instances[typeof(T)] = instance;

        public T Resolve<T>() => (T)_instances[typeof(T)];

        public void RegisterForNavigation<TView>() => NavigationViews[typeof(TView).Name] = typeof(TView);

        public void RegisterDialog<TView>() => Dialogs[typeof(TView).Name] = typeof(TView);
    }
}
