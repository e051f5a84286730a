using System.Text.Json;
using System.Text.Json.Serialization;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

using MELNOVIK.Ioc;
using MELNOVIK.Geoloc;
using MELNOVIK.AppLib;
using MELNOVIK.ApiServiceClient;
using MELNOVIK.ServiceModel;
using MELNOVIK.Views.Contest;
using MELNOVIK.Platform;
using MELNOVIK.Platform.Extensions;
using MELNOVIK.ViewModels;
using MELNOVIK.VM;

using PELNEREN.MVVM.Mobile;
using MELNOVIK.Controls;


using System.Runtime.CompilerServices;
using PELNEREN.MVVM.Core;
using MELNOVIK.Views.Excursions;

namespace MELNOVIK.Views.Contest;

public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime
  {
  }
