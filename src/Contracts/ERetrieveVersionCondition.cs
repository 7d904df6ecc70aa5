namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// Passed to the up-to-date checks to skip or allow a version lookup.
    /// </summary>
    public enum ERetrieveVersionCondition
    {
        Offline,
        CheckVersion
    }
}
