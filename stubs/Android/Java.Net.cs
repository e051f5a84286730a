// Stand-in for the Android SDK's Java.Net (HttpURLConnection), Java.Security.Cert (X509Certificate) and
// Org.W3c.Dom (IDocument) types, used only in signatures (no Android SDK can be had here).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Net
{
    [Register("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
    public abstract class HttpURLConnection : Java.Lang.Object
    {
        protected HttpURLConnection(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Java.Security.Cert
{
    [Register("java/security/cert/X509Certificate", DoNotGenerateAcw = true)]
    public abstract class X509Certificate : Java.Lang.Object
    {
        protected X509Certificate(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Org.W3c.Dom
{
    [Register("org/w3c/dom/Document", "", "Org.W3c.Dom.IDocumentInvoker")]
    public interface IDocument : IJavaObject, IJavaPeerable
    {
    }
}
