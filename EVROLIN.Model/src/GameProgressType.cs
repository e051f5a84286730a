/*
 * Byte-backed enumeration of progress kinds; None is 0, Round is 7.
 */
namespace EVROLIN.Model
{
    public enum GameProgressType : byte
    {
        None,
        Baseball,
        Quarters,
        Halves,
        Hockey,
        Soccer,
        Tennis,
        Round
    }
}
