/*
 * Declares phone-number rule options, report source kinds and length filter selectors. Every
 * member takes implicit numbering from 0.
 */
using System;

namespace JalveTix.Types.DTO
{
    public enum PhoneNumberRule
    {
        Discard,		    // Discard the whole phone owner row
        LeftTrim,
        RightTrim
    }


    [Serializable]
    public enum ReportSqlType
    {
        StoredProcedure,
        SqlStament,
        Url
    }

    public enum PhoneNumberFilterSelector
    {
        None,
        MaxLength,
        ExactLength,
        MinLength,
        MinAndMaxLength
    }

}
