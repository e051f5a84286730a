/*
 * Binds a Java interface whose one method, `clone`, returns a Java object.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;

namespace Com.Geocomply.Workmanager.Datatypes {
    [Register ("com/geocomply/workmanager/datatypes/DataCloneable", "", "Com.Geocomply.Workmanager.Datatypes.IDataCloneableInvoker")]
    public interface IDataCloneable : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// Returns a plain `Java.Lang.Object`. Callers cast it to the concrete wrapper type they
        /// need.
        /// </summary>
        [Register("clone", "()Ljava/lang/Object;", "GetCloneHandler:Com.Geocomply.Workmanager.Datatypes.IDataCloneableInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        global::Java.Lang.Object Clone();

    }
}
