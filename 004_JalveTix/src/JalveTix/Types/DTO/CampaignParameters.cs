namespace JalveTix.Types.DTO
{
    /// <summary>
    /// Default is None (value 0), so an unset option falls back to the default time zone.
    /// </summary>
    public enum ETZAssignOption
    {
        None,			        // Use DefaultTimeZone
        TimeZoneConst,	    // Use TmzConstant, 
        UseColumnFromFile,	// Use TmzOperation
    }

    /// <summary>
    /// Default is AssignConstTZ (value 0) whenever the field is left unset.
    /// </summary>
    public enum ETZUnmatchedOption
    {
        AssignConstTZ,		// Use TmzConstant
        Discard,			    // Discard the whole phone owner row
        NoTimeZone,		    // No Time Zone assigned
        DoNothing			    // Do nothing
    }

}
