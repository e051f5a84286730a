/*
 * Pairs a PlayerRatingAction with free-text comments from the player.
 */
namespace MELNOVIK.ServiceModel.Analytics
{
    public class PlayerAppRating
    {
        public PlayerRatingAction action { get; set; }
        public string comments { get; set; }
    }
}
