/*
 * Changes the player's password. The inherited new-password checks plus a non-empty OldPassword
 * gate the command, which calls the player service, confirms success and leaves the page. Two
 * fault reasons get specific alerts and any other failure goes to the notifier, with the page kept
 * open.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.MVVM;
using MELNOVIK.Services;
using System;

namespace MELNOVIK.ViewModels.Account
{
	public class VmChangePwd : PwdViewModelBase
	{
		readonly IApiServiceFactory _svcFactory;
		readonly NavigationService2 _nav;
		readonly InteractionService _interact;
		readonly VmNotification _notify;

		public VmChangePwd()
		{
			_svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
			_nav = SimpleIoc.Default.GetInstance<NavigationService2>();
			_interact = SimpleIoc.Default.GetInstance<InteractionService>();
			_notify = SimpleIoc.Default.GetInstance<VmNotification>();
		}

		string _oldPassword;
		public string OldPassword
		{
			get { return _oldPassword; }
			set
			{
				// Only real changes notify, and each one refreshes the change command so it
				// enables once an old password is entered.
				if (_oldPassword != value)
				{
					_oldPassword = value;
					RaisePropertyChanged(nameof(OldPassword));
					ChangePasswordCommand.RaiseCanExecuteChanged();
				}
			}
		}

		RelayCommand _cancelCommand;
		public RelayCommand CancelCommand
		{
			get
			{
				return _cancelCommand ?? (_cancelCommand = new RelayCommand(
					CancelCommandExecute,
					CancelCommandCanExecute));
			}
		}

		bool CancelCommandCanExecute()
		{
			return !IsBusy;
		}

		async void CancelCommandExecute()
		{
			await _nav.Pop();
		}

		/// <summary>
		/// Cancel is disabled while busy, so every busy change must refresh it.
		/// </summary>
		protected override void OnIsBusyChanged()
		{
			base.OnIsBusyChanged();
			CancelCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Adds the old-password requirement on top of the base new-password checks.
		/// </summary>
		protected override bool ChangePasswordCommandCanExecute()
		{
			return base.ChangePasswordCommandCanExecute() && !string.IsNullOrEmpty(OldPassword);
		}

		protected override async void ChangePasswordCommandExecute()
		{
			AddBusy("Changing password...");
			try
			{
				await _svcFactory.CreateMobilePlayerService().ChangePassword(new ChangePasswordArgs
				{
					OldPassword = OldPassword,
					NewPassword = NewPassword.Value,
				});
				await _interact.DisplayAlert("Password Changed", "Your password was successfully changed.", "OK");
				// The page is popped only after the success alert is dismissed; every failure path
				// leaves the user on the page to retry.
				await _nav.Pop();
			}
			catch (ApiFaultException2 e)
			{
				// Wrong old password and recently used new password get their own messages.
				if (e.Reason == ApiFaultReason.PasswordNotMatch)
				{
					await _interact.DisplayAlert("Password Change Failed", "Old password is not correct.", "OK");
				}
				else if (e.Reason == ApiFaultReason.PasswordNotAllowed)
				{
					await _interact.DisplayAlert("Password Change Failed", "The password you entered has been used recently and cannot be used again. Please choose another password.", "OK");
				}
				else
				{
					await _notify.HandleException("Password Change Failed", e);
				}
			}
			catch (Exception ex)
			{
				await _notify.HandleException("Password Change Failed", ex);
			}
			finally
			{
				RemoveBusy("Changing password...");
			}
		}
	}
}
