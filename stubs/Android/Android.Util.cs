// Stand-in for the Android SDK's Android.Util namespace (SparseArray, ComplexUnitType) (no Android SDK can be had
// here).
using System;
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/SparseArray", DoNotGenerateAcw = true)]
    public class SparseArray : Java.Lang.Object
    {
        public SparseArray() { }
        protected SparseArray(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }
}
