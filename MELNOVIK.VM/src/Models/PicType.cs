/*
 * Identifies which picture is meant: none, the front, or the back of an ID.
 */
namespace MELNOVIK.Models
{
        public enum PicType
        {
            None,
            FrontID,
            BackID
        }
    
}
