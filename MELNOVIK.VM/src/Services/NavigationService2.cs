/*
 * Turns named app destinations into pushes of a ViewKey page, bound to a view model, on a generic
 * navigation service taken from the IoC container. Many destinations first hide the main menu
 * through a lazily resolved VmMain, and some pop to the root first so the new page sits directly
 * above it. SetNavigationPage should run before any navigation: it gives the underlying service
 * the page's INavigation and hooks the page's push and pop events. Those handlers broadcast
 * NavigationCompleted and clean up pages that leave the stack and their view models; Remove does
 * the same cleanup.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GalaSoft.MvvmLight.Ioc;

using PELNEREN.MVVM;

using Xamarin.Forms;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.ViewModels.Contests;
using MELNOVIK.ViewModels.Live;
using MELNOVIK.ViewModels.Registration.WorkflowA;
using MELNOVIK.ViewModels.Settings;
using MELNOVIK.ViewModels.Sports;
using MELNOVIK.ViewModels.Web;
using MELNOVIK.ViewModels.Cards;
using MELNOVIK.ViewModels.Info;
using MELNOVIK.Model.Account;

namespace MELNOVIK.Services
{
  public class NavigationService2
  {
    /// <summary>
    /// Resolved once in the constructor; every Push, Pop, Remove and modal call below delegates to
    /// it.
    /// </summary>
    private readonly INavigationService<ViewKey> _navSvc;
    /// <summary>
    /// Null until SetNavigationPage is called; IsRootCurrent dereferences it, so it needs a page
    /// set first.
    /// </summary>
    private NavigationPage _navPage;

    public NavigationService2()
    {
      _navSvc = SimpleIoc.Default.GetInstance<INavigationService<ViewKey>>();
    }

    private VmMain __main;
    /// <summary>
    /// Resolved from the container on first use and cached, so VmMain need not be registered when
    /// this service is constructed.
    /// </summary>
    private VmMain Main
    {
      get { return __main ?? (__main = SimpleIoc.Default.GetInstance<VmMain>()); }
    }

    /// <summary>
    /// The cast succeeds only when the resolved service is the concrete
    /// NavigationService&lt;ViewKey&gt;; otherwise no navigation context is set. Handlers are
    /// detached from the previous page before the new one is hooked, so a replaced page stops
    /// raising NavigationCompleted and no page gets two subscriptions. Passing null detaches and
    /// clears.
    /// </summary>
    public void SetNavigationPage(NavigationPage navPage)
    {
      (_navSvc as NavigationService<ViewKey>)?.SetNavigationContext(navPage?.Navigation);

      if (_navPage != null)
      {
        _navPage.Pushed -= navPage_Pushed;
        _navPage.Popped -= navPage_Popped;
        _navPage.PoppedToRoot -= navPage_PoppedToRoot;
      }

      _navPage = navPage;

      if (_navPage != null)
      {
        _navPage.Pushed += navPage_Pushed;
        _navPage.Popped += navPage_Popped;
        _navPage.PoppedToRoot += navPage_PoppedToRoot;
      }
    }

    /// <summary>
    /// Each step is awaited in turn, so with popToRoot the push starts only after the stack is back
    /// at its root.
    /// </summary>
    public async Task Navigate(ViewKey viewKey, object vm, bool popToRoot = false)
    {
      Main.IsMenuVisible = false;

      if (popToRoot)
      {
        await PopToRoot();
        await Push(viewKey, vm);
      }
      else
        await Push(viewKey, vm);
    }

    /// <summary>
    /// Declared async void, so callers cannot await completion, and an exception escapes to the
    /// synchronization context rather than to the caller; the same holds for the other async void
    /// methods here.
    /// </summary>
    public async void NavigateHome()
    {
      await PopToRoot();
    }

    public async void NavigateRegisterWorkflowA()
    {
      Main.IsMenuVisible = false;
      await PopToRoot();
      await Push(ViewKey.RegWorkflowAOverview, new VmOverview());
    }

    public async void NavigateMyAccount()
    {
      Main.IsMenuVisible = false;
      await PopToRoot();
      await Push(ViewKey.MyAccount, ViewModelFactory.CreateMyAccountViewModel());
    }

    public async void NavigateContactInfo()
    {
      Main.IsMenuVisible = false;
      var vm = new VmContactInfo();
      await Push(ViewKey.ContactInfo, vm);
    }

    public async void NavigatePendingTickets()
    {
      Main.IsMenuVisible = false;
      var vm = new VmPendingTickets();
      // The push is started before the tickets load, so the page can appear while data arrives;
      // the push is awaited only after the load call.
      var task = Push(ViewKey.PendingTickets, vm);
      vm.LoadPendingTickets();
      await task;
    }

    public Task NavigatePendingTicketDetail(VmPendingTicket pendingTicket)
    {
      return Push(ViewKey.PendingTicketDetail, pendingTicket);
    }

    public async void NavigateAcctHistorySummary()
    {
      var vm = new VmAcctHistorySummary();
      // The refresh command runs after the push has begun, so the summary fills in on a page that
      // is already shown.
      var task = Push(ViewKey.AcctHistorySummary, vm);
      vm.RefreshCommand.Execute(null);
      await task;
    }

    public Task NavigateAcctHistory(AcctHistSummaryItem summaryItem)
    {
      var vm = new VmAcctHistory(summaryItem);
      return Push(ViewKey.AcctHistory, vm);
    }

    public Task NavigateAccountHistoryDetail(VmAcctHistItem item)
    {
      return Push(ViewKey.AcctHistoryDetail, item);
    }

    public Task NavigateChangePwd()
    {
      return Push(ViewKey.ChangePwd, new VmChangePwd());
    }

    public Task NavigateMasterWalletTransfer()
    {
      Main.IsMenuVisible = false;

      var vm = new VmMasterWalletTransfer();
      // Refresh and push run side by side; Task.WhenAll completes when both finish and faults if
      // either faults.
      var task1 = vm.Refresh();
      var task2 = Push(ViewKey.MasterWalletTransfer, vm);

      return Task.WhenAll(task1, task2);
    }

    public Task NavigateDepositMenu()
    {
      Main.IsMenuVisible = false;

      var vm = new VmDepositMenu();
      return Push(ViewKey.DepositMenu, vm);
    }

    public Task NavigateWithdrawalMenu()
    {
      Main.IsMenuVisible = false;

      var vm = new VmWithdrawalMenu();
      return Push(ViewKey.WithdrawalMenu, vm);
    }

    public Task NavigateSightlineDeposit(VmSightlineDeposit vm)
    {
      Main.IsMenuVisible = false;
      return Push(ViewKey.SightlineDeposit, vm);
    }

    public Task NavigateCardDeposit(VmCardDeposit vm)
    {
      Main.IsMenuVisible = false;
      return Push(ViewKey.CardDeposit, vm);
    }

    public Task NavigateSightlineWithdrawal(VmSightlineWithdrawal vm)
    {
      Main.IsMenuVisible = false;
      return Push(ViewKey.SightlineWithdrawal, vm);
    }

    public Task NavigateContestMenu()
    {
      Main.IsMenuVisible = false;
      var vm = new VmContestMenu();
      return Push(ViewKey.ContestMenu, vm);
    }

    public Task NavigateContestActiveEntries()
    {
      Main.IsMenuVisible = false;
      var vm = new VmActiveEntries();
      var task1 = vm.Refresh();
      var task2 = Push(ViewKey.ContestActiveEntries, vm);
      return Task.WhenAll(task1, task2);
    }

    public Task NavigateContestResultsMenu()
    {
      Main.IsMenuVisible = false;
      var vm = new VmContestResultsMenu();
      var task1 = vm.Refresh();
      var task2 = Push(ViewKey.ContestResultsMenu, vm);
      return Task.WhenAll(task1, task2);
    }

    public Task NavigateContestResults(int contestPoolId, string contestName, string poolName)
    {
      Main.IsMenuVisible = false;
      var vm = new VmContestResults();
      // Results load at the same time as the page is pushed, using the pool id and names passed
      // in.
      var task1 = vm.LoadResults(contestPoolId, contestName, poolName);
      var task2 = Push(ViewKey.ContestResults, vm);
      return Task.WhenAll(task1, task2);
    }

    /// <summary>
    /// The view model is built from the entry id, contest name and entry sequence; unlike the
    /// results page, nothing is loaded here before the push.
    /// </summary>
    public Task NavigateContestEntryDetails(int entryId, string contestName, byte entrySeq)
    {
      Main.IsMenuVisible = false;
      var vm = new VmEntryDetails(entryId, contestName, entrySeq);
      return Push(ViewKey.ContestEntryDetails, vm);
    }

    public Task NavigateContestSportsEntryLegDetails(VmSportsEntryLegDetails vm)
    {
      Main.IsMenuVisible = false;
      return Push(ViewKey.ContestSportsEntryLegDetails, vm);
    }

    public Task NavigateContestSportsPlaySlip(int entryId, byte leg, string contestName)
    {
      Main.IsMenuVisible = false;
      var vm = new VmSportsPlaySlip2(entryId, leg, contestName);
      return Push(ViewKey.ContestSportsPlaySlip, vm);
    }

    public Task NavigateContestConfirmSportsPicks(VmConfirmSportsPicks vm)
    {
      Main.IsMenuVisible = false;
      return Push(ViewKey.ContestConfirmSportsPicks, vm);
    }

    public Task NavigateContestSubmitSportsPicksResult(VmSubmitSportsPicksResult vm)
    {
      Main.IsMenuVisible = false;
      return Push(ViewKey.ContestSubmitSportsPicksResult, vm);
    }

    /// <summary>
    /// Pushes by key alone, with no view model, through the single-argument Push overload.
    /// </summary>
    public async void NavigateTransfers()
    {
      await Push(ViewKey.Transfers);
    }

    public async void NavigateMessages()
    {
      await Push(ViewKey.Messages);
    }

    public async void NavigateSettingsMenu()
    {
      Main.IsMenuVisible = false;
      await Push(ViewKey.SettingsMenu, ViewModelFactory.CreateSettingsMenuViewModel());
    }

    public Task NavigateDefaultBetAmounts()
    {
      return Push(ViewKey.DefaultBetAmounts, new VmDefaultBetAmounts());
    }

    public Task NavigateLocationSettings()
    {
      Main.IsMenuVisible = false;
      return Push(ViewKey.LocationSettings, new VmLocationSettings());
    }

    /// <summary>
    /// Pops to the root first, then runs the sports refresh and the push side by side, so the
    /// sports page sits directly above the root.
    /// </summary>
    public async void NavigateSports()
    {
      await PopToRoot();
      var vm = new VmSports();
      var task1 = vm.Refresh();
      var task2 = Push(ViewKey.Sports, vm);
      await Task.WhenAll(task1, task2);
    }

    public Task NavigateLeagueGames(int leagueId, string leagueName)
    {
      var vm = new VmLeagueGames(leagueId, leagueName);
      // League games and game props both use ViewKey.GameList; only the view model decides what
      // the page shows.
      var task = Push(ViewKey.GameList, vm);
      vm.RefreshCommand.Execute(null);
      return task;
    }

    public Task NavigateGamePropsAndPeriods(int gameId)
    {
      var vm = new VmGameProps(gameId);
      var task = Push(ViewKey.GameList, vm);
      vm.RefreshCommand.Execute(null);
      return task;
    }

    public Task NavigateConfirmBets(VmConfirmBets vm)
    {
      return Push(ViewKey.ConfirmBets, vm);
    }

    public Task NavigateSellBetResults(VmSellBetsResults vm)
    {
      return Push(ViewKey.SellBetsResults, vm);
    }

    public async void NavigateCardList()
    {
      var vm = new VmCardList();
      // Refresh is called before the stack is popped to the root and is not awaited here, so
      // loading can overlap both navigation steps.
      vm.Refresh();

      await PopToRoot();
      await Push(ViewKey.CardList, vm);
    }

    public async Task NavigateCard(VmCard vm)
    {
      await Push(ViewKey.Card, vm);
    }

    public async Task NavigateCardRules(VmCardRules vm)
    {
      await Push(ViewKey.CardRules, vm);
    }

    public async Task NavigateCreateCardBet(VmCreateCardBet vm)
    {
      await Push(ViewKey.CreateCardBet, vm);
    }

    public async void NavigateLive()
    {
      await PopToRoot();

      var vm = new VmLiveInventory();
      await Push(ViewKey.LiveInventory, vm);
    }

    public Task NavigateLiveSellBetResults(VmLiveSellResults vm)
    {
      return Push(ViewKey.LiveSellBetResults, vm);
    }

    public async void NavigateRacing()
    {
      await PopToRoot();
      await Push(ViewKey.Racing);
    }

    public async void NavigateMoreInfo()
    {
      Main.IsMenuVisible = false;
      await Push(ViewKey.Info, new VmInfo());
    }

    public async Task NavigateHouseRules()
    {
      Main.IsMenuVisible = false;

      // Both values come from application resources; "as string" gives null when the resource is
      // not a string.
      string title = Application.Current.Resources["HouseRulesPageTitle"] as string;
      string url = Application.Current.Resources["HouseRulesUrl"] as string;

      await Push(ViewKey.WebView, new VmWeb(title, url, "Loading, please wait..."));
    }

    public async Task NavigateFaqs()
    {
      Main.IsMenuVisible = false;

      string title = Application.Current.Resources["FaqsPageTitle"] as string;
      string url = Application.Current.Resources["FaqsUrl"] as string;

      await Push(ViewKey.WebView, new VmWeb(title, url, "Loading, please wait..."));
    }

    public async void NavigateCasinoInfo()
    {
      await Push(ViewKey.CasinoInfo);
    }

    public async Task NavigateResponsibleGaming()
    {
      Main.IsMenuVisible = false;

      string title = Application.Current.Resources["RgPageTitle"] as string;
      string url = Application.Current.Resources["RgUrl"] as string;

      await Push(ViewKey.WebView, new VmWeb(title, url, "Loading, please wait..."));
    }

    public async void NavigateAbout()
    {
      Main.IsMenuVisible = false;
      await Push(ViewKey.About, new VmAbout());
    }

    public async Task NavigateSportsBetSlip()
    {
      // The bet slip is the container's shared instance, not a new one, and its refresh is awaited
      // before the push, so the page opens on refreshed data.
      VmBetSlip vmBetSlip = SimpleIoc.Default.GetInstance<VmBetSlip>();
      await vmBetSlip.Refresh(true); // Refresh the Bet Slip
      await Push(ViewKey.SportsBetSlip, vmBetSlip);
    }

    /// <summary>
    /// Every push, pop and pop-to-root raises the same NavigationCompleted message.
    /// </summary>
    private void navPage_Pushed(object sender, NavigationEventArgs e)
    {
      Messaging.Send(this, MessageType.NavigationCompleted);
    }

    /// <summary>
    /// The popped page's view model gets MvvmLight Cleanup and the page gets CleanupPage; either
    /// step is skipped when that type does not implement the interface.
    /// </summary>
    private void navPage_Popped(object sender, NavigationEventArgs e)
    {
      Messaging.Send(this, MessageType.NavigationCompleted);
      (e.Page.BindingContext as GalaSoft.MvvmLight.ICleanup)?.Cleanup();
      (e.Page as IPageLifetime)?.CleanupPage();
    }

    private void navPage_PoppedToRoot(object sender, NavigationEventArgs e)
    {
      Messaging.Send(this, MessageType.NavigationCompleted);
      // Only PoppedToRootEventArgs carries the list of removed pages, so with a plain
      // NavigationEventArgs no page is cleaned up.
      if (e is PoppedToRootEventArgs poppedToRoot)
        foreach (Page page in poppedToRoot.PoppedPages)
        {
          (page.BindingContext as GalaSoft.MvvmLight.ICleanup)?.Cleanup();
          (page as IPageLifetime)?.CleanupPage();
        }
    }

    private Task Push(ViewKey key, object viewModel)
    {
      return _navSvc.Push(key, viewModel);
    }

    private Task Push(ViewKey key)
    {
      return _navSvc.Push(key);
    }

    public Task Pop()
    {
      return _navSvc.Pop();
    }

    private Task PopToRoot()
    {
      return _navSvc.PopToRoot();
    }

    /// <summary>
    /// Returns true only when the underlying service handed back a removed page; that page then
    /// gets the same cleanup as a popped one.
    /// </summary>
    public bool Remove(ViewKey key)
    {
      var page = _navSvc.Remove(key);

      if (page != null)
      {
        (page.BindingContext as GalaSoft.MvvmLight.ICleanup)?.Cleanup();
        (page as IPageLifetime)?.CleanupPage();
        return true;
      }

      return false;
    }

    public Task PushModal(ViewKey key, object viewModel)
    {
      return _navSvc.PushModal(key, viewModel);
    }

    public Task PushModal(ViewKey key)
    {
      return _navSvc.PushModal(key);
    }

    /// <summary>
    /// Only the page's CleanupPage runs here; its view model's Cleanup is not called, unlike the
    /// stack pops.
    /// </summary>
    public async void PopModal()
    {
      var page = await _navSvc.PopModal();
      (page as IPageLifetime)?.CleanupPage();
    }

    public bool IsInBackStack(ViewKey key)
    {
      return _navSvc.IsInBackStack(key);
    }

    public bool IsCurrent(ViewKey key)
    {
      return _navSvc.IsCurrent(key);
    }

    /// <summary>
    /// Compares page references, so this is true only when the root page itself is on top.
    /// </summary>
    public bool IsRootCurrent()
    {
      return _navPage.CurrentPage == _navPage.RootPage;
    }
  }
}
