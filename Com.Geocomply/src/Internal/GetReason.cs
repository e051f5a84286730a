/*
 * Exposes a Java class whose one callable member is a static method taking three ints, a bool and
 * three int arrays. Each array is converted to a Java local reference, all seven values go to Java
 * in signature order, and afterwards each non-null array is copied back and its reference deleted.
 * Instances come only through the internal constructor, from an existing Java reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal
{
    [Register("com/geocomply/internal/getReason", DoNotGenerateAcw = true)]
    public sealed class GetReason : Java.Lang.Object
    {
        /// <summary>
        /// Caches the Java class and its method IDs; the class name here must match the one in the
        /// Register attribute, or lookups fail.
        /// </summary>
        private static readonly Java.Interop.JniPeerMembers _members =
            new Android.Runtime.XAPeerMembers("com/geocomply/internal/getReason", typeof(GetReason));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        internal GetReason(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// A static Java call, so no instance is needed. The three arrays are copied back after the
        /// call, so values the Java side writes into p4, p5 or p6 appear in the caller's arrays.
        /// </summary>
        [Register("values", "(IIZI[I[[I[I)V", "")]
        public static unsafe void Values(int p0, int p1, bool p2, int p3, int[] p4, int[][] p5, int[] p6)
        {
            IntPtr native_p4 = JNIEnv.NewArray(p4);
            IntPtr native_p5 = JNIEnv.NewArray<int[]>(p5);
            IntPtr native_p6 = JNIEnv.NewArray(p6);
            try
            {
                // Seven slots, one per parameter, in signature order: I, I, Z, I, then the three
                // arrays; reordering them breaks the match with the descriptor.
                JniArgumentValue* args = stackalloc JniArgumentValue[7];
                args[0] = new JniArgumentValue(p0);
                args[1] = new JniArgumentValue(p1);
                // The bool is passed as the JNI boolean that Z stands for.
                args[2] = new JniArgumentValue(p2);
                args[3] = new JniArgumentValue(p3);
                args[4] = new JniArgumentValue(native_p4);
                args[5] = new JniArgumentValue(native_p5);
                args[6] = new JniArgumentValue(native_p6);
                // The "name.signature" key must match the Register signature exactly, or the
                // static method lookup fails.
                _members.StaticMethods.InvokeVoidMethod("values.(IIZI[I[[I[I)V", args);
            }
            finally
            {
                // Copy-back runs only for arrays that are not null. It runs before each reference
                // is deleted, because the handle must still be valid to read from.
                if (p4 != null)
                {
                    JNIEnv.CopyArray(native_p4, p4);
                    JNIEnv.DeleteLocalRef(native_p4);
                }
                if (p5 != null)
                {
                    JNIEnv.CopyArray<int[]>(native_p5, p5);
                    JNIEnv.DeleteLocalRef(native_p5);
                }
                if (p6 != null)
                {
                    JNIEnv.CopyArray(native_p6, p6);
                    JNIEnv.DeleteLocalRef(native_p6);
                }
                // These run after the copy-back, so the managed arrays stay reachable until it has
                // finished.
                GC.KeepAlive(p4);
                GC.KeepAlive(p5);
                GC.KeepAlive(p6);
            }
        }
    }
}
