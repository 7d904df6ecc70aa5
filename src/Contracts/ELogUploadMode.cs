namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// Chooses between uploading logs as well as logging them, and only logging.
    /// </summary>
    public enum ELogUploadMode
    {
        UploadAndLog,
        LogOnly
    }
}
