/*
 * Orders games by their Start value ascending, so earlier-starting games sort first.
 */
using System.Collections.Generic;


namespace MELNOVIK.ViewModels.Live
{
    public class GameComparer : Comparer<VmGame>
    {
        public override int Compare(VmGame x, VmGame y)
        {
            return x.Start.CompareTo(y.Start);
        }
    }
}
