/*
 * In-process messages for the TinyMessenger hub about downloads, goods sync, startup and shutdown,
 * and library changes. None derives from IpcMessage, so none can be encoded or decoded for the
 * pipe. Some take a sender through TinyMessageBase, while others implement ITinyMessage directly.
 */
using System;
using Amazon.Fuel.Common.Contracts;
using TinyMessenger;

namespace Amazon.Fuel.Common.Messages
{
	public class DownloadMessage : TinyMessageBase
	{
		public DownloadMessage(object sender) : base(sender)
		{ }
	}

	public class DownloadFileMessage : DownloadMessage
	{
		public string Folder { get; set; }
		public string File { get; set; }

		public DownloadFileMessage(object sender, string folder, string file) : base(sender)
		{
			Folder = folder;
			File = file;
		}
	}

	public class SyncGoodsFailureMessage : TinyMessageBase
	{
		/// <summary>
		/// NextRetry defaults to null when no retry time is given.
		/// </summary>
		public SyncGoodsFailureMessage(object sender, bool willRetry, DateTime? nextRetry = default(DateTime?))
			: base(sender)
		{
			WillRetry = willRetry;
			NextRetry = nextRetry;
		}

		public DateTime? NextRetry { get; private set; }
		public bool WillRetry { get; private set; }
	}

	public class SyncGoodsSuccessMessage : TinyMessageBase
	{
		public SyncGoodsSuccessMessage(object sender) : base(sender)
		{}
	}

	public class DownloadCompleteMessage : GenericTinyMessage<string>
	{
		public DownloadCompleteMessage(object sender, string content) : base(sender, content)
		{}
	}

	public class MessageDownloadCancel : ITinyMessage
	{
		/// <summary>
		/// Unlike the other messages here, Sender has a public setter.
		/// </summary>
		public object Sender { get; set; }

		public readonly ProductId AdgProdId;

		public MessageDownloadCancel(object sender, ProductId adgProdId)
		{
			Sender = sender;
			AdgProdId = adgProdId;
		}
	}

	/// <summary>
	/// Sender is never assigned, so it stays null; the same holds for the parameterless messages
	/// below.
	/// </summary>
	public class FuelShutdownMessage : ITinyMessage
	{
		public object Sender { get; private set; }
		public int ExitCode { get; private set; }
		public FuelShutdownMessage(int exitCode)
		{
			ExitCode = exitCode;
		}
	}

	public class FuelStartupMessage : ITinyMessage
	{
		public object Sender { get; private set; }
		public FuelStartupMessage() { }
	}

	public class InstallStateChangedMessage : ITinyMessage
	{
		public object Sender { get; private set; }
		public InstallStateChangedMessage()
		{ }
	}

	public class GameAddedMessage : ITinyMessage
	{
		public object Sender { get; private set; }
		public GameAddedMessage()
		{ }
	}

	public class GameDeletedMessage : ITinyMessage
	{
		public object Sender { get; private set; }
		public GameDeletedMessage()
		{ }
	}

	public class GameInstallingMessage : TinyMessageBase
	{
		public ProductId ProductId { get; private set; }

		public GameInstallingMessage(object sender, ProductId productId) : base(sender)
		{
			ProductId = productId;
		}
	}
}
