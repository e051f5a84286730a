/*
 * Answers a yes/no binding for an enrollment status by returning the matching per-status flag, so
 * several statuses can share one view by setting several flags on the same instance.
 */
using System;
using System.Globalization;
using MELNOVIK.Model.Cashier;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// True for the enrollment statuses whose value is set to True, so one instance can show a
    /// view for several statuses. Every value defaults to false.
    /// </summary>
    public class SightlineEnrollmentStatusToBooleanConverter : BindableObject, IValueConverter
    {
        /// <summary>
        /// These are plain auto-properties, not bindable properties, so each flag holds whatever
        /// value is assigned to it and does not follow a binding.
        /// </summary>
        public bool UnknownValue { get; set; }
        public bool EnrolledValue { get; set; }
        public bool NotEnrolledValue { get; set; }
        public bool DeclinedValue { get; set; }
        public bool FailedValue { get; set; }
        public bool ErrorValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-status value, e.g. before the binding context is set, counts as false.
            if (!(value is SightlineEnrollmentStatus status))
                return false;

            switch (status)
            {
                case SightlineEnrollmentStatus.Unknown:
                    return UnknownValue;
                case SightlineEnrollmentStatus.Enrolled:
                    return EnrolledValue;
                case SightlineEnrollmentStatus.NotEnrolled:
                    return NotEnrolledValue;
                case SightlineEnrollmentStatus.Declined:
                    return DeclinedValue;
                case SightlineEnrollmentStatus.Failed:
                    return FailedValue;
                case SightlineEnrollmentStatus.Error:
                    return ErrorValue;
                default:
                    // A status value outside the six named ones is false whatever the flags say.
                    return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
