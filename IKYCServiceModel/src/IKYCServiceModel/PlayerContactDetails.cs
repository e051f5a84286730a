/*
 * Player record extended with a phone number; every other field comes from PlayerInfo.
 */
namespace IKYCServiceModel
{
    public class PlayerContactDetails : PlayerInfo
    {
        public string PhoneNumber { get; set; }
    }
}
