/*
 * Checks how BarbellWeight.GetWheelDistribution turns a stock of (count, disc weight) pairs, a bar
 * weight and a target total into the (count, weight) discs for each side.
 */
using System;
using System.Linq;
using GymChallenge.Core.Calculations;
using Xunit;

namespace Core.Tests
{
    public class BarbellWeightTests
    {
        [Fact]
        public void PlatesPerSideMakeTheRequiredWeight()
        {
            var discs = new[] { Tuple.Create(2, 25d), Tuple.Create(2, 10d), Tuple.Create(4, 5d) };

            var result = BarbellWeight.GetWheelDistribution(discs, 20, 100).ToList();

            Assert.Equal(new[] { Tuple.Create(1, 25d), Tuple.Create(1, 10d), Tuple.Create(1, 5d) }, result);
        }

        [Fact]
        public void DiscsAreLimitedByTheirCount()
        {
            var discs = new[] { Tuple.Create(1, 20d), Tuple.Create(4, 10d) };

            // With no bar there is 50 kg per side: the single 20 is used once, and three 10s fill
            // the other 30.
            var result = BarbellWeight.GetWheelDistribution(discs, 0, 100).ToList();

            Assert.Equal(new[] { Tuple.Create(1, 20d), Tuple.Create(3, 10d) }, result);
        }

        [Fact]
        public void ARemainderThatNoDiscFitsIsAddedAsItIs()
        {
            var discs = new[] { Tuple.Create(2, 10d) };

            // (45 - 20) / 2 = 12.5 kg per side: one 10 fits, and the 2.5 left over is listed as a
            // disc of its own.
            var result = BarbellWeight.GetWheelDistribution(discs, 20, 45).ToList();

            Assert.Equal(new[] { Tuple.Create(1, 10d), Tuple.Create(1, 2.5d) }, result);
        }
    }
}
