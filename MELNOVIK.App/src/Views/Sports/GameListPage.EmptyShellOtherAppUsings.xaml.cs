using MELNOVIK.Controls;
using MELNOVIK.Extensions;
using MELNOVIK.Helpers;
using MELNOVIK.I18n;
using MELNOVIK.Library.Exceptions;
using MELNOVIK.Library.Models;
using MELNOVIK.Library.Requests;
using MELNOVIK.Library.Services;
using MELNOVIK.Localizations;
using MELNOVIK.Model;
using MELNOVIK.Model.Requests;
using MELNOVIK.Model.Responses;
using MELNOVIK.Platform;
using MELNOVIK.Result;
using MELNOVIK.Router;
using MELNOVIK.Services;
using MELNOVIK.Services.Product;
using MELNOVIK.ViewModels;
using MELNOVIK.Views.Dialog;
using Refit;
using SL.Helpers;
using SkiaSharp;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListPage : ContentPage, IPageLifetime
    {
    }
}
