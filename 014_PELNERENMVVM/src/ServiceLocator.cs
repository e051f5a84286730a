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
		{ }
	}
}
