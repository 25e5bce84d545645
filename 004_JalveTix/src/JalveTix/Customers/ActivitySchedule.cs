/*
 * Holds when a campaign activity is scheduled, the longest span allowed for it and the pause
 * between retries. The shorter constructors chain to the full one with defaults of 60 and 15
 * minutes.
 */
namespace JalveTix.Customers
{
	using System;

	public class ActivitySchedule 
	{
		public DateTime ScheduledOn { get; set; }
		public TimeSpan MaxTimeSpan { get; set; }
		public TimeSpan DelayBetweenRetries { get; set; }

		public ActivitySchedule ( DateTime schedule, TimeSpan maxtimespan, TimeSpan delaybetweenretries )
		{
			this.ScheduledOn			= schedule;
			this.MaxTimeSpan			= maxtimespan;
			this.DelayBetweenRetries	= delaybetweenretries;
		}
		
		public ActivitySchedule ( DateTime schedule ) 
			: this ( schedule, TimeSpan.FromMinutes(60), TimeSpan.FromMinutes(15) )
		{
		}

		/// <summary>
		/// With no schedule given, ScheduledOn is DateTime.MinValue.
		/// </summary>
		public ActivitySchedule() : this(DateTime.MinValue, TimeSpan.FromMinutes(60), TimeSpan.FromMinutes(15))
		{
		}

		/// <summary>
		/// Copies the three values; reading members of a null other throws.
		/// </summary>
		public ActivitySchedule(ActivitySchedule other)
		{
			ScheduledOn = other.ScheduledOn;
			MaxTimeSpan = other.MaxTimeSpan;
			DelayBetweenRetries = other.DelayBetweenRetries;
		}
	}
}
