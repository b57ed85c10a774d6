// Stand-in for MvvmCross 3's Cirrious.CrossCore: a small IoC container of singletons.
using System;
using System.Collections.Concurrent;

namespace Cirrious.CrossCore
{
    public static class Mvx
    {
        public static void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class =>
            IoC.MvxSimpleIoCContainer.Instance.RegisterSingleton(typeof(TInterface), theObject);

        /// <summary>
        /// An unregistered type throws.
        /// </summary>
        public static TService Resolve<TService>() where TService : class =>
            (TService)IoC.MvxSimpleIoCContainer.Instance.Resolve(typeof(TService));
    }
}

namespace Cirrious.CrossCore.IoC
{
    public class MvxSimpleIoCContainer
    {
        readonly ConcurrentDictionary<Type, object> _singletons = new ConcurrentDictionary<Type, object>();

        public static MvxSimpleIoCContainer Instance { get; private set; }

        /// <summary>
        /// Starts an empty container.
        /// </summary>
        public static MvxSimpleIoCContainer Initialize() => Instance = new MvxSimpleIoCContainer();

        internal void RegisterSingleton(Type type, object instance) => _singletons[type] = instance;

        /// <summary>
        /// An unregistered type throws InvalidOperationException here, where MvvmCross throws its
        /// own resolve exception.
        /// </summary>
        internal object Resolve(Type type) => _singletons.TryGetValue(type, out var instance)
            ? instance
            : throw new InvalidOperationException($"No implementation of {type.FullName} is registered");
    }
}
