/*
 * Reassigns the wrapped _date object to Value each time that object raises PropertyChanged,
 * whatever property changed, so edits to the date reach Value.
 */
using System.Buffers;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security;
using MELNOVIK.Model.Error;
using MELNOVIK.MVVM.Validation;


namespace MELNOVIK.Validation {
    public partial class ValidatableDeconstructedDate : MELNOVIK.MVVM.ValidatableObject<DeconstructedDate> {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void _date_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            Value = _date;
        }
    }
}
