/*
 * Extension helpers for locators. Merge appends locators that are not already present. Normalize
 * strips punctuation from phone-number addresses in place.
 */
using System.Collections.Generic;
using System.Text;

using JalveTix.Customers.V3;

namespace JalveTix.Customers.Extensions
{
	public static class LocatorExtensions
	{
		public static void Merge(this IList<LocatorDTO> locators, IEnumerable<LocatorDTO> other_locators)
		{
			// Contains uses LocatorDTO equality to find duplicates. Each add is visible to later
			// checks, so repeats within other_locators are added only once.
			foreach (var other_locator in other_locators)
				if (locators.Contains(other_locator) == false)
					locators.Add(other_locator);
		}

		/// <summary>
		/// Mutates and returns the same instance. Non-phone locators and null or empty addresses
		/// come back untouched. For example, "(555) 123-4567" becomes "5551234567", while
		/// characters not listed below, such as a leading +, are kept.
		/// </summary>
		public static LocatorDTO Normalize(this LocatorDTO locator)
		{
			if (locator.LocatorType != LocatorType.PHONE_NUMBER)
				return locator;

			string phone = locator.LocatorAddress;
			if (!string.IsNullOrEmpty(phone))
			{
				var builder = new StringBuilder(phone);
				builder.Replace("-", "");
				builder.Replace("_", "");
				builder.Replace(" ", "");
				builder.Replace(".", "");
				builder.Replace(",", "");
				builder.Replace("(", "");
				builder.Replace(")", "");
				locator.LocatorAddress = builder.ToString();
			}
			return locator;
		}
	}
}
