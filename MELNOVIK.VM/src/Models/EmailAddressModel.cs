/*
 * Holds one player email address for display: the address as given, a lowercased masked copy, its
 * status, and an edit command supplied by the caller. The masked copy is computed once in the
 * constructor and not recomputed. Only Status can be changed from outside the class, and it raises
 * a change notice when it does.
 */
using System.Linq;
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using MELNOVIK.Model.Account;
using MELNOVIK.Services;

namespace MELNOVIK.Models
{
    public class EmailAddressModel : ObservableObject
    {
        private string _actualEmailAddress;

        private string _obscuredEmailAddress;

        private PlayerEmailAddressStatus _status;


        public EmailAddressModel(PlayerEmailAddress playerEmailAddress, ICommand editCommand)
        {
            if (playerEmailAddress == null)
            {
                throw new System.ArgumentNullException(nameof(playerEmailAddress));
            }

            EditCommand = editCommand;

            _actualEmailAddress = playerEmailAddress.EmailAddress;
            // Only the masked copy is lowercased; ActualEmailAddress keeps its original casing.
            _obscuredEmailAddress = ObscureEmailAddress(playerEmailAddress.EmailAddress).ToLower();
            _status = playerEmailAddress.Status;
        }

        public string ActualEmailAddress
        {
            get { return _actualEmailAddress; }

            private set
            {
                if (_actualEmailAddress == value)
                {
                    return;
                }

                _actualEmailAddress = value;
                RaisePropertyChanged(nameof(ActualEmailAddress));
            }
        }

        public string ObscuredEmailAddress
        {
            get { return _obscuredEmailAddress; }

            private set
            {
                if (_obscuredEmailAddress == value)
                {
                    return;
                }

                _obscuredEmailAddress = value;
                RaisePropertyChanged(nameof(ObscuredEmailAddress));
            }
        }

        public PlayerEmailAddressStatus Status
        {
            get { return _status; }

            internal set
            {
                if (_status == value)
                {
                    return;
                }

                _status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }

        public ICommand EditCommand { get; }

        /// <summary>
        /// With exactly one '@', the local part keeps only its first and last characters around
        /// "***", so a local part "abcd" becomes "a***d". A one-character local part keeps that
        /// character, and an empty one becomes "***@". Input with no '@' or with more than one is
        /// returned unchanged.
        /// </summary>
        private static string ObscureEmailAddress(string value)
        {
            var parts = value.Split('@');

            if (parts.Length == 2)
            {
                if (parts[0].Length == 0)
                {
                    return "***@" + parts[1];
                }
                if (parts[0].Length == 1)
                {
                    return (parts[0] + "***@" + parts[1]);
                }
                return parts[0].First().ToString() + "***" + parts[0].Last().ToString() + "@" + parts[1];
            }

            return value;
        }
    }
}
