using JalveTix.Maintenance;
using JalveTix.Maintenance.Database;
using Xunit;

namespace Evolution.Tests.Types
{
    public class MaintenanceTests
    {
        static FragmentationData Frag(long pages, float percent)
        {
            return new FragmentationData { PageCount = pages, AvgFragmentationInPercent = percent };
        }

        [Fact]
        public void FragmentationSummary_weights_fragmentation_over_15_percent_by_pages()
        {
            var summary = new FragmentationSummary(new[] { Frag(100, 20), Frag(300, 40), Frag(5000, 10) });

            Assert.Equal(35f, summary.FragmentationKeyIndicator);
            Assert.Equal(1, summary.FragmentedIndexesOver1000Pages);
            Assert.Equal(40f, summary.MaxAvgFragmentationInPercent);
            Assert.Contains("FragmentationKeyIndicator: 35", string.Format("{0}", summary));
        }

        [Fact]
        public void FragmentationSummary_of_no_rows_is_zero()
        {
            var summary = new FragmentationSummary(new FragmentationData[0]);

            Assert.Equal(0f, summary.FragmentationKeyIndicator);
            Assert.Equal(0, summary.FragmentedIndexesOver1000Pages);
            Assert.Equal(0f, summary.MaxAvgFragmentationInPercent);
        }
    }
}
