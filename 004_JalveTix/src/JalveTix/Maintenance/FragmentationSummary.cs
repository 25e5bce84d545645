/*
 * Reduces fragmentation rows to three figures: the count of indexes with at least 1000 pages, the
 * highest average fragmentation, and a page-weighted fragmentation average.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveTix.Maintenance.Database;

namespace JalveTix.Maintenance
{
	public class FragmentationSummary
	{
		public float FragmentationKeyIndicator { get; set; }
		public int FragmentedIndexesOver1000Pages { get; set; }
		public float MaxAvgFragmentationInPercent { get; set; }

		public FragmentationSummary()
		{
		}

		public FragmentationSummary(IEnumerable<FragmentationData> fragments)
		{
			var frags= fragments.ToList();
			this.FragmentedIndexesOver1000Pages = frags.Count(f => f.PageCount >= 1000);
			this.MaxAvgFragmentationInPercent = frags.Count == 0 ? 0 : frags.Max(f => f.AvgFragmentationInPercent);


			// Only rows above 15 percent count, and the ordering does not change the sums. For
			// example, 100 pages at 20 and 300 pages at 40 give (2000 + 12000) / 400 = 35; a row
			// at 10 percent is ignored.
			var over15percent = frags.OrderByDescending(f => f.AvgFragmentationInPercent).Where(f => f.AvgFragmentationInPercent > 15);
			var over15Pages = over15percent.Sum(f => f.PageCount);

			// Zero when no such row has pages, which avoids a division by zero.
			if (over15Pages == 0)
			{
				this.FragmentationKeyIndicator = 0;
			}
			else
			{
				this.FragmentationKeyIndicator = (over15percent.Sum(f=>f.PageCount * f.AvgFragmentationInPercent)) / over15Pages;
			}

		}

		public override string ToString()
		{
			return String.Format( @"
     FragmentationKeyIndicator: {0} 
FragmentedIndexesOver1000Pages: {1} 
  MaxAvgFragmentationInPercent: {2}",
				this.FragmentationKeyIndicator, this.FragmentedIndexesOver1000Pages, this.MaxAvgFragmentationInPercent);

		}
	}

}
