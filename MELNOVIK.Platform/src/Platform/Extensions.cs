/*
 * Extension methods that render an exception chain, an HTTP request or an HTTP response as
 * multi-line log text. The HTTP variants write a start line, then one line per header with
 * multiple values joined by ", ", then a blank line. Last comes the body text, taken only from the
 * optional content argument, because these methods never read Content themselves.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Http.Headers;
using System.Net.Http;

namespace MELNOVIK.Platform
{
	public static class Extensions
	{
		public static string ToLogString(this System.Exception e)
		{
			if (e == null)
			{
				return string.Empty;
			}

			var sb = new StringBuilder();
			var exp = e;

			// Follows InnerException links, so an exception wrapping two others yields three
			// type-and-message blocks separated by marker lines. An AggregateException contributes
			// only its first inner exception.
			while (exp != null)
			{
				sb.AppendFormat("Exception of type {0}: {1}",
					exp.GetType().Name, exp.Message);
				sb.AppendLine();

				if (!string.IsNullOrEmpty(exp.StackTrace))
				{
					sb.AppendLine(exp.StackTrace);
				}

				exp = exp.InnerException;

				if (exp != null)
				{
					sb.AppendLine("----- InnerException -----");
				}
			}

			return sb.ToString();
		}

		public static string ToLogString(
		  this HttpRequestMessage req,
		  string content = null)
		{
			var sb = new StringBuilder();

			// Writes the method, the URI and "HTTP/" plus Version; for example, Version 1.1 gives
			// "HTTP/1.1".
			sb.AppendLine(string.Format("{0} {1} HTTP/{2}",
				req.Method, req.RequestUri, req.Version));

			// Lists only request headers; headers on req.Content, such as Content-Type, are not
			// included.
			foreach (var h in req.Headers)
			{
				sb.AppendLine(h.Key + ": " + string.Join(", ", h.Value));
			}

			sb.AppendLine();

			if (!string.IsNullOrEmpty(content))
			{
				sb.AppendLine(content);
			}

			return sb.ToString();
		}

		public static string ToLogString(
		  this HttpResponseMessage resp,
		  string content = null)
		{
			var sb = new StringBuilder();

			// Writes both the numeric code and the enum name, for example "HTTP/1.1 404 NotFound".
			sb.AppendLine(string.Format("HTTP/{0} {1} {2}",
				resp.Version, (int)resp.StatusCode, resp.StatusCode));

			foreach (var h in resp.Headers)
			{
				sb.AppendLine(h.Key + ": " + string.Join(", ", h.Value));
			}

			sb.AppendLine();

			if (!string.IsNullOrEmpty(content))
			{
				sb.AppendLine(content);
			}

			return sb.ToString();
		}

	}
}
