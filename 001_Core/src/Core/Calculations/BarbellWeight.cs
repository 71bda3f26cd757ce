/*
 * Works out which plates go on each side of a barbell to reach a target weight, by greedily taking
 * the heaviest plate that fits and is not yet used up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GymChallenge.Core.Calculations
{
    public static class BarbellWeight
    {
        public static IEnumerable<Tuple<int, double>> GetWheelDistribution(Tuple<int, double>[] availableWheels, double usedBarellWeight, double requiredWeight)
        {
            var usedDiscs = new List<double>();

            // One side's share. For a target of 60 and a bar of 20 this is 20, which plates (2,
            // 10) fill as 10 then 10. A share of zero or less returns an empty result.
            double halfReqW = (requiredWeight - usedBarellWeight) / 2;

            while (halfReqW > 0)
            {
                // Item1 caps how many times a plate weight may be picked, and Item2 is its weight.
                var w = availableWheels
                    .Where(x => x.Item2 <= halfReqW && usedDiscs.Where(u=>u==x.Item2).Count() < x.Item1)
                    .OrderByDescending(x => x.Item2)
                    .FirstOrDefault();

                if (w != null)
                {
                    usedDiscs.Add(w.Item2);
                    halfReqW = halfReqW - w.Item2;
                }
                else
                {
                    // No plate fits the remainder, so the remainder itself goes in as a plate of
                    // that weight, which ends the loop.
                    usedDiscs.Add(halfReqW);
                    halfReqW = 0;
                }
            }

            // Each tuple gives the count for one side, then the weight.
            return usedDiscs.GroupBy(x => x).Select(x => new Tuple<int, double>(x.Count(), x.Max()));
        }
    }
}
