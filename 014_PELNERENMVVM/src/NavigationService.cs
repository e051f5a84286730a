using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace PELNEREN.MVVM
{
	/// <summary>
	/// TKey must be a value type, such as an enum. Pages are registered under a key and then looked
	/// up by it.
	/// </summary>
	public class NavigationService<TKey> : INavigationService<TKey>
		where TKey : struct
	{
		private INavigation nav;

		/// <summary>
		/// The dictionary is keyed by object, so each TKey is boxed when it is stored or looked up.
		/// </summary>
		private Dictionary<object, Type> registeredPages;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NavigationService()
		{ }

		/// <summary>
		/// Supplies the INavigation kept in nav, which the navigation calls act on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNavigationContext(INavigation nav)
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Register<TPage>(TKey key)
			where TPage : Page
		{}
	}

	/// <summary>
	/// In Xamarin.Forms INavigation, PushModal and PopModal use the modal stack, while Push, Pop
	/// and PopToRoot use the main stack.
	/// </summary>
	public interface INavigationService<TKey>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void Register<TPage>(TKey key) where TPage : Page;

		[MethodImpl(MethodImplOptions.NoInlining)]
		Page CreatePageInstance(TKey key);

		[MethodImpl(MethodImplOptions.NoInlining)]
		Task Push(TKey key, object viewModel);

		[MethodImpl(MethodImplOptions.NoInlining)]
		Task Push(TKey key);

		[MethodImpl(MethodImplOptions.NoInlining)]
		Task Pop();

		[MethodImpl(MethodImplOptions.NoInlining)]
		Task PopToRoot();

		[MethodImpl(MethodImplOptions.NoInlining)]
		Page Remove(TKey key);

		[MethodImpl(MethodImplOptions.NoInlining)]
		Task PushModal(TKey key, object viewModel);

		[MethodImpl(MethodImplOptions.NoInlining)]
		Task PushModal(TKey key);

		[MethodImpl(MethodImplOptions.NoInlining)]
		Task<Page> PopModal();

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IsInBackStack(TKey key);

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IsCurrent(TKey key);
	}
}
