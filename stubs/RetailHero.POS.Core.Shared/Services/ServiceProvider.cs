// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System;
using System.Collections.Generic;

namespace RetailHero.POS.Core.Shared.Services
{
    /// <summary>
    /// The host's registry of services (the transaction, its view model), shared by all extensions.
    /// </summary>
    public class ServiceProvider
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static ServiceProvider Instance { get; } = new ServiceProvider();

        /// <summary>
        /// Registers the service under its contract, replacing an earlier one.
        /// </summary>
        public void Register(Type serviceType, object service)
        {
            _services[serviceType] = service;
        }

        public bool IsRegistered(Type serviceType)
        {
            return _services.ContainsKey(serviceType);
        }

        /// <summary>
        /// Returns the registered service, or null.
        /// </summary>
        public object GetService(Type serviceType)
        {
            object service;
            _services.TryGetValue(serviceType, out service);
            return service;
        }
    }
}
