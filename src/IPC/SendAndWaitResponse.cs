namespace Amazon.Fuel.Common.IPC
{
	/// <summary>
	/// The reply to a message sent to the install helper, and how the wait for it ended.
	/// </summary>
	public class SendAndWaitResponse<THelperMessage>
	{
		public enum EResult
		{
			Success,
			Failure_Timeout,
			Failure_LostConnection
		}

		public EResult Result { get; set; } = EResult.Success;
		public THelperMessage Message { get; set; }
	}
}
