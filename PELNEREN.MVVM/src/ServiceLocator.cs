using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PELNEREN.MVVM
{
	/// <summary>
	/// Implements IServiceProvider over a dictionary keyed by service type.
	/// </summary>
	public class ServiceLocator : IServiceProvider
	{
		private Dictionary<Type, object> services;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ServiceLocator()
		{
			services = new Dictionary<Type, object>();
		}

		/// <summary>
		/// Returns the service held under serviceType, or null when none is held (the
		/// IServiceProvider contract).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetService(Type serviceType)
		{
			if (serviceType == null)
				throw new ArgumentNullException(nameof(serviceType));

			object service;
			if (services != null && services.TryGetValue(serviceType, out service))
				return service;

			return null;
		}
	}
}
