/*
 * Exposes a Java class to .NET as a managed peer. The static _members table, built from the JNI
 * class name and this type, supplies the class handle and type data to the properties and lets the
 * public constructor create the Java-side object.
 */
using System;

namespace Com.Geocomply.Internal
{
    [global::Android.Runtime.RegisterAttribute("com/geocomply/internal/Ξ", DoNotGenerateAcw = true)]
    public class Ξ : Java.Lang.Object
    {
        internal static new nint class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        protected override nint ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java reference, and transfer decides whether this peer takes ownership
        /// of it.
        /// </summary>
        protected Ξ(nint javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.RegisterAttribute(".ctor", "()V", "")]
        public unsafe Ξ() : base(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means the Java object exists, so no second instance is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The local reference is handed to this peer before FinishCreateInstance runs the Java
            // constructor on it.
            SetHandle(__r.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        static readonly Java.Interop.JniPeerMembers _members = new Android.Runtime.XAPeerMembers("com/geocomply/internal/Ξ", typeof(Ξ));
    }
}
