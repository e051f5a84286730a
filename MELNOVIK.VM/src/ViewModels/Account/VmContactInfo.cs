/*
 * Lists the player's email addresses and runs the flows that add, edit, delete or verify one, each
 * through modal pages. The constructor resolves its services from SimpleIoc and starts loading the
 * list from the mobile player service. Every entry, whether loaded or added, is built with the
 * same EditEmailAddressCommand. Each flow calls AddBusy first and RemoveBusy in a finally, and any
 * busy change re-evaluates both commands, which stay disabled while IsBusy is true. A modal is
 * pushed, its Execute result awaited, then popped in a finally so the page closes even when
 * Execute throws.
 */
using GalaSoft.MvvmLight.Command;
using PELNEREN.MVVM;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Account;
using MELNOVIK.Models;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Account;
using System;
using System.Linq;
using GalaSoft.MvvmLight.Ioc;

namespace MELNOVIK.ViewModels.Account
{
	public class VmContactInfo : VmStgBase
	{
		readonly IApiServiceFactory _svcFactory;
		readonly VmNotification _notify;
		readonly InteractionService _interact;
		readonly NavigationService2 _nav;

		public SmartCollection<EmailAddressModel> EmailAddresses { get; } = new SmartCollection<EmailAddressModel>();

		public VmContactInfo()
		{
			_svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
			_notify = SimpleIoc.Default.GetInstance<VmNotification>();
			_interact = SimpleIoc.Default.GetInstance<InteractionService>();
			_nav = SimpleIoc.Default.GetInstance<NavigationService2>();

			// LoadContactInfo is async void, so the constructor returns before the list is filled.
			LoadContactInfo();
		}

		public RelayCommand MenuCommand => SimpleIoc.Default.GetInstance<VmMain>().MenuCommand;

		RelayCommand<EmailAddressModel> _editEmailAddressCommand;
		/// <summary>
		/// Created once on first access, so every EmailAddressModel shares this instance.
		/// </summary>
		public RelayCommand<EmailAddressModel> EditEmailAddressCommand => _editEmailAddressCommand ?? (_editEmailAddressCommand = new RelayCommand<EmailAddressModel>(EditEmailAddressCommandExecute, EditEmailAddressCommandCanExecute));
		bool EditEmailAddressCommandCanExecute(EmailAddressModel prm) => !IsBusy;
		async void EditEmailAddressCommandExecute(EmailAddressModel prm)
		{
			AddBusy(string.Empty);
			try
			{
				var vm = new VmEditEmail(prm);
				await _nav.PushModal(ViewKey.EditEmail, vm);
				VmEditEmail.Result r;
				try
				{
					r = await vm.Execute();
				}
				finally
				{
					_nav.PopModal();
				}

				// DeleteEmail and VerifyEmail are not awaited, but each calls AddBusy before its
				// first await, so their busy entry exists before this method's finally removes its
				// own.
				if (r == VmEditEmail.Result.Delete)
				{
					DeleteEmail(prm);
					return;
				}
				if (r == VmEditEmail.Result.Verify)
				{
					VerifyEmail(prm);
					return;
				}
			}
			catch (OperationCanceledException)
			{
				// Cancelling the dialog ends the flow without a message.
				return;
			}
			finally
			{
				RemoveBusy(string.Empty);
			}
		}

		RelayCommand _addEmailAddressCommand;
		public RelayCommand AddEmailAddressCommand => _addEmailAddressCommand ?? (_addEmailAddressCommand = new RelayCommand(AddEmailAddressCommandExecute, AddEmailAddressCommandCanExecute));
		bool AddEmailAddressCommandCanExecute() => !IsBusy;
		async void AddEmailAddressCommandExecute()
		{
			AddBusy(string.Empty);
			try
			{
				// The dialog receives the addresses already shown in the list.
				var vmAddEmail = new VmAddEmail(EmailAddresses.Select(v => v.ActualEmailAddress));
				await _nav.PushModal(ViewKey.AddEmailAddress, vmAddEmail);
				AddEmailAddressResp r;
				try
				{
					r = await vmAddEmail.Execute();
				}
				finally
				{
					_nav.PopModal();
				}

				// The address is listed before any verification, so declining to send a code
				// leaves it in the list as unverified.
				var newEmailAddressModel = new EmailAddressModel(new PlayerEmailAddress { EmailAddress = r.EmailAddress, Status = r.Status }, EditEmailAddressCommand);
				EmailAddresses.Add(newEmailAddressModel);

				if (r.Status == PlayerEmailAddressStatus.Unverified)
				{
					var vmSendAuthCode = new VmSendEmailAuthCode(r.EmailAddress);
					await _nav.PushModal(ViewKey.SendEmailAuthCode, vmSendAuthCode);
					try
					{
						if (!await vmSendAuthCode.Execute())
						{
							// Returning here still pops the modal and then removes the busy entry
							// through both finally blocks.
							return;
						}
					}
					finally
					{
						_nav.PopModal();
					}

					var vmEnterEmailAuthCode = new VmEnterEmailAuthCode(newEmailAddressModel);
					await _nav.PushModal(ViewKey.EnterEmailAuthCode, vmEnterEmailAuthCode);
					try
					{
						var verified = await vmEnterEmailAuthCode.Execute();
						if (verified)
						{
							newEmailAddressModel.Status = PlayerEmailAddressStatus.Verified;
						}
						else
						{
							// A failed code entry only drops the address from the local list; no
							// service call is made.
							EmailAddresses.Remove(newEmailAddressModel);
						}
					}
					finally
					{
						_nav.PopModal();
					}
				}
			}
			catch (OperationCanceledException)
			{
				return;
			}
			finally
			{
				RemoveBusy(string.Empty);
			}
		}

		protected override void OnIsBusyChanged()
		{
			base.OnIsBusyChanged();
			// Without these calls the bound buttons would not re-check CanExecute when busy starts
			// or ends.
			EditEmailAddressCommand.RaiseCanExecuteChanged();
			AddEmailAddressCommand.RaiseCanExecuteChanged();
		}

		async void LoadContactInfo()
		{
			AddBusy("Loading contact info...");
			try
			{
				var resp = await _svcFactory.CreateMobilePlayerService().GetContactInfo();
				// Reset replaces the whole collection with the server's list.
				EmailAddresses.Reset(resp.EmailAddresses.Select(m => new EmailAddressModel(m, EditEmailAddressCommand)));
			}
			catch (Exception e)
			{
				// On failure the list keeps its previous contents and the error goes to the
				// notification handler.
				await _notify.HandleException(e);
			}
			finally
			{
				RemoveBusy("Loading contact info...");
			}
		}

		async void DeleteEmail(EmailAddressModel emailAddress)
		{
			AddBusy("Removing email address...");
			try
			{
				await _svcFactory.CreateMobilePlayerService().RemoveEmailAddress(emailAddress.ActualEmailAddress);
				// The entry is removed locally only after the service call returns without
				// throwing.
				EmailAddresses.Remove(emailAddress);
			}
			catch (Exception e)
			{
				await _notify.HandleException(e);
			}
			finally
			{
				RemoveBusy("Removing email address...");
			}
		}

		async void VerifyEmail(EmailAddressModel emailAddress)
		{
			AddBusy(string.Empty);
			try
			{
				var vmSendAuthCode = new VmSendEmailAuthCode(emailAddress.ActualEmailAddress);
				await _nav.PushModal(ViewKey.SendEmailAuthCode, vmSendAuthCode);
				try
				{
					if (!await vmSendAuthCode.Execute())
					{
						return;
					}
				}
				finally
				{
					_nav.PopModal();
				}

				var vmEnterEmailAuthCode = new VmEnterEmailAuthCode(emailAddress);
				await _nav.PushModal(ViewKey.EnterEmailAuthCode, vmEnterEmailAuthCode);
				try
				{
					var verified = await vmEnterEmailAuthCode.Execute();
					if (verified)
					{
						emailAddress.Status = PlayerEmailAddressStatus.Verified;
					}
					else
					{
						// As in the add flow, failed verification removes the entry locally
						// without contacting the service.
						EmailAddresses.Remove(emailAddress);
					}
				}
				finally
				{
					_nav.PopModal();
				}
			}
			catch (OperationCanceledException)
			{
				return;
			}
			finally
			{
				RemoveBusy(string.Empty);
			}
		}
	}
}
