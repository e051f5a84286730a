/*
 * Orders sports by SportOrder ascending, so lower order values come first when sorted.
 */
using System.Collections.Generic;
using EVROLIN.Model;


namespace MELNOVIK.ViewModels.Live
{
    public class SportComparer : Comparer<Sport>
    {
        public override int Compare(Sport x, Sport y)
        {
            return x.SportOrder.CompareTo(y.SportOrder);
        }
    }
}
