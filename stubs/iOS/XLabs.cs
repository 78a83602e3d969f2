// Stand-in for XLabs: a small IoC container that really registers and resolves, and the Apple device with its
// display and network.
using XLabs.Ioc;
using XLabs.Platform.Services;

namespace XLabs.Ioc
{
    public interface IResolver
    {
        T Resolve<T>() where T : class;
    }

    public interface IDependencyContainer
    {
        IDependencyContainer Register<T>(Func<IResolver, T> create) where T : class;

        IResolver GetResolver();
    }

    public class SimpleContainer : IDependencyContainer, IResolver
    {
        readonly Dictionary<Type, Func<IResolver, object>> registrations = new();

        public IDependencyContainer Register<T>(Func<IResolver, T> create) where T : class
        {
            registrations[typeof(T)] = create;
            return this;
        }

        public IResolver GetResolver() => this;

        public T Resolve<T>() where T : class => registrations.TryGetValue(typeof(T), out var create) ? (T)create(this) : null;
    }

    public static class Resolver
    {
        static IResolver current;

        /// <summary>
        /// This stub only stores the resolver and has no static Resolve to read it back, unlike
        /// XLabs' Resolver.
        /// </summary>
        public static void SetResolver(IResolver resolver) => current = resolver;
    }
}

namespace XLabs.Platform.Services
{
    public interface INetwork
    {
    }
}

namespace XLabs.Platform.Device
{
    public interface IDisplay
    {
    }

    public interface IDevice
    {
        IDisplay Display { get; }
        INetwork Network { get; }
    }

    public class AppleDevice : IDevice, IDisplay, INetwork
    {
        public static IDevice CurrentDevice { get; } = new AppleDevice();

        public IDisplay Display => this;
        public INetwork Network => this;
    }
}
