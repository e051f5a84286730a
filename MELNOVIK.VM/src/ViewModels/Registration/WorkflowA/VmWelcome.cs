/*
 * Holds the account number from a completed registration for the welcome page; it is set in the
 * constructor and does not change.
 */
using GalaSoft.MvvmLight.Messaging;

namespace MELNOVIK.ViewModels.Registration.WorkflowA
{
    public class VmWelcome : VmStgBase
    {
        #region Constructors

        public VmWelcome(string acctNum)
        {
            AcctNum = acctNum;
        }

        #endregion Constructors

        #region Public Properties

        public string AcctNum { get; }

        #endregion Public Properties
    }
}
