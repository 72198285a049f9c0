using Xunit;

namespace MeldaTia.Tests
{
    /// <summary>
    /// The first-order filter as Window1.FilterNext runs GetFilterData: each value fed in order
    /// at FilterPosition, passed through NoFilter and then FirstOrder.
    /// </summary>
    public class FilterTests
    {
        [Fact]
        public void FirstOrderSmoothsFromTheThirdPositionOn()
        {
            var filter = new Filter<float> { FirstOrderConstant = 4 };
            float[] values = { 8, 16, 4, 4, 12 };
            var filtered = new float[values.Length];

            for (filter.FilterPosition = 0; filter.FilterPosition < values.Length; filter.FilterPosition++)
            {
                filter.OriginData[filter.FilterPosition] = values[filter.FilterPosition];
                filter.NoFilter();
                filter.FirstOrder();
                filtered[filter.FilterPosition] = filter.FilterData[filter.FilterPosition];
            }

            // Positions 0 and 1 pass unfiltered; from 2 on: previous * (C - 1) / C + value / C.
            Assert.Equal(new float[] { 8, 16, 13, 10.75f, 11.0625f }, filtered);
        }

        [Fact]
        public void FirstOrderLeavesTheFirstTwoPositionsAlone()
        {
            var filter = new Filter<float>();

            filter.FilterPosition = 1;
            filter.OriginData[1] = 50;
            filter.FirstOrder();

            Assert.Equal(0, filter.FilterData[1]);
        }
    }
}
