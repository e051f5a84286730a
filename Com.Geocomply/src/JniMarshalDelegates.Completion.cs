// Written to complete the generated binding: two marshal delegates used by the binding's callbacks were declared nowhere.
using System;

internal delegate int _JniMarshal_PPI_I (IntPtr jnienv, IntPtr klass, int p0);
internal delegate void _JniMarshal_PPLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
