using MELNOVIK.Extensions;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel;
using MELNOVIK.MVVM;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using MELNOVIK.ServiceModel.Live;
using MELNOVIK.ViewModels.Contests;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Sports
{
 /// <summary>
 /// Interface specification for sports header.
 /// </summary>
 public interface IVmSportsHeader
 {
  /// <summary>
  /// Exposed view model for balance
  /// </summary>
  VmBalance Balance { get; }

  /// <summary>
  /// Exposed view model for the bet slip, alongside Balance above and its relay command below.
  /// </summary>
  VmBetSlip BetSlip { get; }

  /// <summary>
  /// Bet slip relay command
  /// </summary>
  RelayCommand BetSlipCommand { get; }
 }
}
