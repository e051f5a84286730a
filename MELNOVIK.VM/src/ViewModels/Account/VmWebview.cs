/*
 * Contract for a view model that reacts to WebView navigation events. It can also raise
 * RequestHttpPost, which carries the JSON body to post in its PostJson property.
 */
using System;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Account
{
 public partial class RequestHttpPostArgs : EventArgs
 {
  public string PostJson { get; set; }
 }

 public interface IVmWebview
 {
  event EventHandler<RequestHttpPostArgs> RequestHttpPost;

  void OnNavigating(WebNavigatingEventArgs args);

  void OnNavigationCompleted(WebNavigatedEventArgs webNavigatedEventArgs);
 }
}
