namespace JalveTix.Customers
{
    /// <summary>
    /// Kinds of locator (LocatorDTO.LocatorType). The code names only the phone number and not its
    /// number: 1 is taken.
    /// </summary>
    public static class LocatorType
    {
        public static int PHONE_NUMBER = 1;
    }
}
