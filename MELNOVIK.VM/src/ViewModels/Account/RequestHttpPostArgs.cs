/*
 * Event data carrying a URL and the form fields to post to it, which the payment web-view models
 * raise for the view.
 */
using System;
using System.Collections.Generic;

namespace MELNOVIK.ViewModels.Account
{
    public partial class RequestHttpPostArgs : EventArgs
    {
        public RequestHttpPostArgs(string url, IDictionary<string, string> postData)
        {
            Url = url;
            PostData = postData;
        }

        public string Url { get; }

        public IDictionary<string, string> PostData { get; }
    }
}
