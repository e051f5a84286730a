/*
 * Puts a Microsoft.Extensions.DependencyInjection setup behind a lazily created shared instance.
 * Each Register call adds a singleton descriptor to one static service collection shared by every
 * SimpleIoc object. ConfigureServices then builds a provider from that collection and hands it to
 * the toolkit's Ioc.Default, and GetInstance resolves through Ioc.Default. So all registrations
 * must come before ConfigureServices, because the built provider only sees descriptors present
 * when it was built.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;

namespace MELNOVIK.Ioc
{
    public class SimpleIoc
    {
        private static readonly object _instanceLock = new object();
        private static SimpleIoc _default;
        private static readonly object _instanceServiceCollectionLock = new object();
        private static Microsoft.Extensions.DependencyInjection.IServiceCollection _defaultServiceCollection;

        public static SimpleIoc Default
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both saw null from each creating one.
                if (_default == null)
                {
                    lock (_instanceLock)
                    {
                        if (_default == null)
                        {
                            _default = new SimpleIoc();
                        }
                    }
                }
                return _default;
            }
        }

        public static Microsoft.Extensions.DependencyInjection.IServiceCollection DefaultServiceCollection
        {
            get
            {
                if (_defaultServiceCollection == null)
                {
                    lock (_instanceServiceCollectionLock)
                    {
                        if (_defaultServiceCollection == null)
                        {
                            _defaultServiceCollection = new ServiceCollection();
                        }
                    }
                }
                return _defaultServiceCollection;
            }
        }

        public void Register<TInterface, TClass>() where TInterface : class where TClass : class, TInterface
        {
            DefaultServiceCollection.AddSingleton<TInterface, TClass>();
        }

        public void Register<TInterface>(System.Func<TInterface> result) where TInterface : class
        {
            // The factory runs immediately, at registration, and its one result is registered as
            // an instance singleton under TInterface rather than being deferred to first resolve.
            DefaultServiceCollection.AddSingleton(result());
        }

        public void Register<TInterface>() where TInterface : class
        {
            DefaultServiceCollection.AddSingleton<TInterface>();
        }

        /// <summary>
        /// Resolves from the provider set by ConfigureServices, not from DefaultServiceCollection
        /// directly.
        /// </summary>
        public T GetInstance<T>()
        {
            return CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<T>();
        }

        public void ConfigureServices()
        {
            // BuildServiceProvider uses the collection as it stands at this call, so later
            // Register calls are not visible through Ioc.Default.
            CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.ConfigureServices(DefaultServiceCollection.BuildServiceProvider());
        }
    }
}
