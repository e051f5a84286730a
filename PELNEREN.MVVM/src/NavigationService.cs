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
		{
			registeredPages = new Dictionary<object, Type>();
		}

		/// <summary>
		/// Supplies the INavigation kept in nav, which the navigation calls act on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNavigationContext(INavigation nav)
		{
			this.nav = nav;
		}

		/// <summary>
		/// Registering a key again replaces the page type it had.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Register<TPage>(TKey key)
			where TPage : Page
		{
			registeredPages[key] = typeof(TPage);
		}

		/// <summary>
		/// The INavigation the calls act on: the one given to SetNavigationContext, or, until one is
		/// given, that of the application's main page. Null when neither exists.
		/// </summary>
		private INavigation Navigation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (nav != null)
					return nav;

				return Application.Current?.MainPage?.Navigation;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private INavigation GetNavigation()
		{
			INavigation navigation = Navigation;
			if (navigation == null)
				throw new InvalidOperationException("No navigation context: call SetNavigationContext or set Application.Current.MainPage first.");

			return navigation;
		}

		/// <summary>
		/// Null when nothing is registered under the key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Type GetPageType(TKey key)
		{
			Type pageType;
			if (registeredPages.TryGetValue(key, out pageType))
				return pageType;

			return null;
		}

		/// <summary>
		/// Each call builds a new page of the type registered under the key, through its public
		/// parameterless constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Page CreatePageInstance(TKey key)
		{
			Type pageType = GetPageType(key);
			if (pageType == null)
				throw new ArgumentException("No page is registered for the key " + key + ".", nameof(key));

			return (Page)Activator.CreateInstance(pageType);
		}

		/// <summary>
		/// The view model becomes the new page's BindingContext; a null view model leaves the
		/// BindingContext the page gave itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task Push(TKey key, object viewModel)
		{
			INavigation navigation = GetNavigation();
			Page page = CreatePageInstance(key);

			if (viewModel != null)
				page.BindingContext = viewModel;

			return navigation.PushAsync(page);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task Push(TKey key)
		{
			return Push(key, null);
		}

		/// <summary>
		/// Popping the root page does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task Pop()
		{
			INavigation navigation = GetNavigation();

			if (navigation.NavigationStack.Count <= 1)
				return Task.FromResult<Page>(null);

			return navigation.PopAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task PopToRoot()
		{
			return GetNavigation().PopToRootAsync();
		}

		/// <summary>
		/// Takes the nearest page of the key's type out of the back stack (the pages below the
		/// current one), without any pop event, and returns it; returns null when there is none.
		/// The current page is never removed here: leaving it is a Pop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Page Remove(TKey key)
		{
			INavigation navigation = Navigation;
			Type pageType = GetPageType(key);
			if (navigation == null || pageType == null)
				return null;

			IReadOnlyList<Page> stack = navigation.NavigationStack;
			for (int i = stack.Count - 2; i >= 0; i--)
			{
				Page page = stack[i];
				if (page != null && page.GetType() == pageType)
				{
					navigation.RemovePage(page);
					return page;
				}
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task PushModal(TKey key, object viewModel)
		{
			INavigation navigation = GetNavigation();
			Page page = CreatePageInstance(key);

			if (viewModel != null)
				page.BindingContext = viewModel;

			return navigation.PushModalAsync(page);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task PushModal(TKey key)
		{
			return PushModal(key, null);
		}

		/// <summary>
		/// Returns the page taken off the modal stack, or null when no modal page is shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<Page> PopModal()
		{
			INavigation navigation = GetNavigation();

			if (navigation.ModalStack.Count == 0)
				return Task.FromResult<Page>(null);

			return navigation.PopModalAsync();
		}

		/// <summary>
		/// True when a page of the key's type is anywhere in the main stack, the current page
		/// included. Modal pages are not looked at.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInBackStack(TKey key)
		{
			INavigation navigation = Navigation;
			Type pageType = GetPageType(key);
			if (navigation == null || pageType == null)
				return false;

			foreach (Page page in navigation.NavigationStack)
				if (page != null && page.GetType() == pageType)
					return true;

			return false;
		}

		/// <summary>
		/// The current page is the top modal page while one is shown, otherwise the top of the main
		/// stack.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsCurrent(TKey key)
		{
			INavigation navigation = Navigation;
			Type pageType = GetPageType(key);
			if (navigation == null || pageType == null)
				return false;

			IReadOnlyList<Page> stack = navigation.ModalStack;
			if (stack.Count == 0)
				stack = navigation.NavigationStack;

			if (stack.Count == 0)
				return false;

			Page current = stack[stack.Count - 1];
			return current != null && current.GetType() == pageType;
		}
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
