/*
 * Declares one method that takes a URL and a string-to-string map of post data.
 */
using System.Collections.Generic;

namespace MELNOVIK.Controls
{
	public interface IWebViewPostDelegate
	{
		void PostUrl(string url, IDictionary<string, string> postData);
	}
}
