/*
 * Exercises the navigation service against a bare NavigationPage, and the cached CanExecute of the
 * command. Each navigation test builds its service through one helper. The helper maps every key
 * to a page type, makes the Home page the root and then hands the service that page's navigation.
 * Pushes, pops and the IsCurrent and IsInBackStack queries therefore all act on a stack that
 * starts with one page. The modal test shows that a modal page counts for IsCurrent but is not
 * added to the navigation stack.
 */
using System.Linq;
using System.Threading.Tasks;
using PELNEREN.MVVM;
using Xamarin.Forms;
using Xunit;

namespace MELNOVIK.Tests
{
	/// <summary>
	/// The PELNEREN MVVM base (PELNEREN.MVVM): page-stack bookkeeping of NavigationService on a plain
	/// Xamarin.Forms NavigationPage (no platform needed: nothing renders the pages) and the
	/// CanExecute cache of DelegateCommand.
	/// </summary>
	public class PelnerenMvvmTests
	{
		private enum Key { Home, List, Detail, Login }

		private class HomePage : ContentPage { }
		private class ListPage : ContentPage { }
		private class DetailPage : ContentPage { }
		private class LoginPage : ContentPage { }

		/// <summary>
		/// Push and the stack queries go through the navigation set here, so it is taken from the
		/// root's NavigationPage before the service is returned.
		/// </summary>
		private static NavigationService<Key> CreateService(out NavigationPage navPage)
		{
			var svc = new NavigationService<Key>();
			svc.Register<HomePage>(Key.Home);
			svc.Register<ListPage>(Key.List);
			svc.Register<DetailPage>(Key.Detail);
			svc.Register<LoginPage>(Key.Login);

			navPage = new NavigationPage(svc.CreatePageInstance(Key.Home));
			svc.SetNavigationContext(navPage.Navigation);
			return svc;
		}

		[Fact]
		public async Task PushPopAndPopToRoot_KeepTheStackAndBindingContexts()
		{
			var svc = CreateService(out var navPage);
			var vm = new object();

			await svc.Push(Key.List, vm);
			await svc.Push(Key.Detail);

			Assert.Equal(new[] { typeof(HomePage), typeof(ListPage), typeof(DetailPage) },
				navPage.Navigation.NavigationStack.Select(p => p.GetType()));
			// A view model given to Push becomes the pushed page's BindingContext; the Detail push
			// gives none.
			Assert.Same(vm, navPage.Navigation.NavigationStack[1].BindingContext);
			Assert.True(svc.IsCurrent(Key.Detail));
			Assert.True(svc.IsInBackStack(Key.List));

			await svc.Pop();
			Assert.True(svc.IsCurrent(Key.List));
			Assert.False(svc.IsInBackStack(Key.Detail));

			await svc.Push(Key.Detail);
			await svc.PopToRoot();
			Assert.Single(navPage.Navigation.NavigationStack);
			Assert.True(svc.IsCurrent(Key.Home));

			// Popping the root leaves it in place.
			await svc.Pop();
			Assert.True(svc.IsCurrent(Key.Home));
		}

		[Fact]
		public async Task RemoveTakesPageFromBackStack_ModalStackIsSeparate()
		{
			var svc = CreateService(out var navPage);

			await svc.Push(Key.List);
			await svc.Push(Key.Detail);

			// Only pages below the current one are removed; the current page is never.
			Assert.Null(svc.Remove(Key.Detail));
			Page removed = svc.Remove(Key.List);
			Assert.IsType<ListPage>(removed);
			Assert.Equal(new[] { typeof(HomePage), typeof(DetailPage) },
				navPage.Navigation.NavigationStack.Select(p => p.GetType()));

			var loginVm = new object();
			await svc.PushModal(Key.Login, loginVm);
			Assert.True(svc.IsCurrent(Key.Login));
			Assert.False(svc.IsInBackStack(Key.Login));
			// The modal page is current, but it is not in the back stack and the navigation stack
			// keeps its two pages.
			Assert.Equal(2, navPage.Navigation.NavigationStack.Count);

			Page popped = await svc.PopModal();
			Assert.IsType<LoginPage>(popped);
			Assert.Same(loginVm, popped.BindingContext);
			// With no modal page left, PopModal returns null rather than throwing.
			Assert.Null(await svc.PopModal());
			Assert.True(svc.IsCurrent(Key.Detail));
		}

		[Fact]
		public void DelegateCommand_RunsActionAndRaisesCanExecuteChangedOnlyOnChange()
		{
			bool enabled = true;
			object executedWith = null;
			var cmd = new DelegateCommand(p => executedWith = p, _ => enabled);
			int raised = 0;
			cmd.CanExecuteChanged += (s, e) => raised++;

			Assert.True(cmd.CanExecute(null));
			Assert.True(cmd.CanExecute(null));
			// The first query counts as a change and raises the event; repeating it with the same
			// result does not.
			Assert.Equal(1, raised);

			enabled = false;
			Assert.False(cmd.CanExecute(null));
			Assert.Equal(2, raised);

			cmd.Execute("go");
			Assert.Equal("go", executedWith);
		}
	}
}
