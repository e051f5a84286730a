/*
 * Enumerates message kinds, covering session and login state, balance and deposit changes,
 * selection changes, navigation, app suspend and resume, and rate-my-app prompts. The enum has no
 * behavior of its own. Members take implicit values from 0 in declaration order, so inserting one
 * in the middle renumbers every member after it.
 */
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;
using MELNOVIK.ServiceModel.Live;
using MELNOVIK.ViewModels.Sports;
using MELNOVIK.ViewModels;
using MELNOVIK.Extensions;
using System.Net.Http;

namespace MELNOVIK.Services
{
 public enum MessageType
 {
  NotAuthorized,
  InvalidPlayerSession,
  IdleTimeout,
  LoggedIn,
  LoggedOut,
  BalanceUpdated,
  DepositSuccess,
  SelectionAdded,
  SelectionRemoved,
  GameChanged,
  LiveSelectionAdded,
  LiveSelectionRemoved,
  SportsContestPicksSubmitted,
  NavigationCompleted,
  DeviceSecurityBreach,
  DefaultBetAmountsUpdated,
  AppSuspended,
  AppResumed,
  AppResumedIdleStopped,
  AppResumedIdleTimeout,
  AppResumedWithoutIdleTimeout,
  PostResumeSessionValid,
  EmailAddressVerified,
  CloseRateMyApp,
  OpenRateMyApp
 }
}
