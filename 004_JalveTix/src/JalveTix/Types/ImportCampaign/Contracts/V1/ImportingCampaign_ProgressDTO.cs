namespace JalveTix.Types.ImportCampaign.Contracts.V1
{
	using System;
	/// <summary>
	/// Class to represent the progress of a Job.
	/// </summary>
	public class ImportingCampaign_ProgressDTO
	{
		public bool WeAreDone { get; set; }
		public double Percentage { get; set; }
		public long Processed { get; set; }
		public long Inserted { get; set; }
		public long Updated { get; set; }
		public long WithOtherError { get; set; }
		public long WithPhoneError { get; set; }
		public long WithTZError { get; set; }
		public long WithoutTZ { get; set; }

		// this property is set when the job is beginning
		// and represents the amount of records that the counters will total
		public int RecsToProcess { get; set; }

		// constructors
		public ImportingCampaign_ProgressDTO() { }
		public ImportingCampaign_ProgressDTO(ImportingCampaign_ProgressDTO c)
		{
			this.WeAreDone = c.WeAreDone;
			this.Percentage = c.Percentage;
			this.Processed = c.Processed;
			this.Inserted = c.Inserted;
			this.Updated = c.Updated;
			this.WithOtherError = c.WithOtherError;
			this.WithPhoneError = c.WithPhoneError;
			this.WithTZError = c.WithTZError;
			this.WithoutTZ = c.WithoutTZ;
			this.RecsToProcess = c.RecsToProcess;
		}
		/// <summary>
		/// Adds up only the three error counters. WithoutTZ is not counted as an error.
		/// </summary>
		public long ErrorsCount()
		{
			return this.WithPhoneError + this.WithTZError + this.WithOtherError;
		}
		public override string ToString()
		{
			return String.Format("WeAreDone: {0}, Percentage: {1}, Processed: {2}, Inserted: {3}, Updated: {4}, WithOtherError: {5}, WithPhoneError: {6}, WithTZError: {7}, WithoutTZ: {8},  RecsToProcess{9}."
				, this.WeAreDone, this.Percentage, this.Processed, this.Inserted, this.Updated, this.WithOtherError, this.WithPhoneError, this.WithTZError, this.WithoutTZ, this.RecsToProcess);
		}

		/// <summary>
		/// Accumulates the specified right hand side with this instance.
		/// </summary>
		/// <param name="rhs">The right hand side.</param>
		/// <returns></returns>
		public ImportingCampaign_ProgressDTO Accumulate(ImportingCampaign_ProgressDTO rhs)
		{
			this.Inserted += rhs.Inserted;
			this.Processed += rhs.Processed;
			this.RecsToProcess += rhs.RecsToProcess;
			this.Updated += rhs.Updated;
			this.WeAreDone = (this.WeAreDone || rhs.WeAreDone);
			this.WithOtherError += rhs.WithOtherError;
            this.WithoutTZ += rhs.WithoutTZ;
			this.WithPhoneError += rhs.WithPhoneError;
			this.WithTZError += rhs.WithTZError;
			return new ImportingCampaign_ProgressDTO(this);
		}
	}
}
