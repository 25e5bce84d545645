/*
 * Import outcome: None is 0, then Inserted is 1 up to WithTZError at 5.
 */
namespace JalveTix.Customers.ImportCampaign.V2
{
    public enum EImportingResult
    {
        None = 0,
        Inserted ,
        Updated ,
        WithOtherError,
        WithPhoneError,
        WithTZError
    }
}
