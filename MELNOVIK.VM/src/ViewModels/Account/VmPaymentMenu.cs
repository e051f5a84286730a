/*
 * Holds a response message for binding, and its setter raises PropertyChanged on every assignment,
 * even when the new value equals the old one.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.Models;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;

namespace MELNOVIK.ViewModels.Account
{
    public class VmPaymentMenu : VmStgBase
    {
        string _responseMessage;
        public string ResponseMessage
        {
            get { return _responseMessage; }
            set
            {
                _responseMessage = value;
                RaisePropertyChanged(nameof(ResponseMessage));
            }
        }
    }
}
