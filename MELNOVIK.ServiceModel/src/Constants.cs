/*
 * Shared constants: a default reminder status and upper bounds for RG and stake limits.
 */
namespace MELNOVIK.ServiceModel
{
    public class Constants
    {
        public const bool ReminderStatus = false;
        public const decimal MaximumRGLimit = 999999999;
        public const decimal MaximumStakeLimit = 999999;
    }
}
