/*
 * Computes round-robin parlay counts as binomial coefficients: the total number of parlays, and
 * how many of them include any single selection.
 */
using System;

namespace MELNOVIK.ViewModels.Sports
{
    public class ParlayUtils
    {
        public static int RoundRobinParlayCount(int numberOfSelections, int sizeOfEachParlay)
        {
            return Comb(numberOfSelections, sizeOfEachParlay);
        }

        public static int RoundRobinParlayAppearanceCount(int numberOfSelections, int sizeOfEachParlay)
        {
            // Fixing one selection leaves the other legs to be chosen from the remaining
            // selections. For example, 5 selections with 3 legs gives Comb(4, 2) = 6.
            return Comb(numberOfSelections - 1, sizeOfEachParlay - 1);
        }

        static int Comb(int n, int r)
        {
            if (n < 1 || r < 1 || n < r)
            {
                throw new InvalidOperationException($"Combinations cannot be calculated for {n} taken {r} at a time.");
            }
            if (n == r)
            {
                return 1;
            }
            if (r == 1)
            {
                return n;
            }
            var result = (ulong)n;
            // After step i the running value is (i+1)·C(n, i+1), so each division is exact. For
            // n=5, r=3 it goes 5 → 20 → 30, and the final 30 / 3 = 10.
            for (ulong i = 1; i <= (ulong)(r - 1); i++)
            {
                result = ((result * ((ulong)n - i)) / i);
            }
            return (int)(result / (uint)r);
        }
    }
}
