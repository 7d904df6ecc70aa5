/*
 * Messages the helper sends to the controller; each is an InstallHelperIpcMessage, so
 * SendAndWaitForNextAsync can wait for it. They cross the pipe in IpcMessage's JSON envelope and
 * are published on the hub by the controller's publish loop. Cancel results form one chain of
 * subclasses and install events another, each subclass adding its own fields.
 * InstallHelperTotalFailure stays in-process.
 */
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.IPC;
using Equ;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using TinyMessenger;
using Amazon.Fuel.Logging;
using Newtonsoft.Json.Linq;

namespace Amazon.Fuel.Common.Messages
{
	/// <summary>
	/// Stop waits up to 10 seconds for this after sending IpcTerminate.
	/// </summary>
	public class IpcTerminateAck : InstallHelperIpcMessage
	{
		public IpcTerminateAck(object sender) : base(sender)
		{
		}
	}

	public class IpcCancelGameInstallUpdateEvent : InstallHelperIpcMessage
	{
		// Set by the decoder too: no constructor parameter carries its name
		[JsonProperty]
		public ProductId ProductId { get; private set; }

		public IpcCancelGameInstallUpdateEvent(object sender, ProductId adgProductId) : base(sender)
		{
			ProductId = adgProductId;
		}
	}

	public class IpcCancelGameInstallUpdateComplete : IpcCancelGameInstallUpdateEvent
	{
		/// <summary>
		/// The private setter is filled on decode through the constructor parameter named result.
		/// </summary>
		public ECancelInstallUpdateProductResult Result { get; private set; }

		public IpcCancelGameInstallUpdateComplete(
			object sender, ProductId adgProductId, ECancelInstallUpdateProductResult result) : base(sender, adgProductId)
		{
			Result = result;
		}
	}

	public class IpcCancelGameInstallUpdateSucceeded : IpcCancelGameInstallUpdateComplete
	{
		public IpcCancelGameInstallUpdateSucceeded(
			object sender, ProductId adgProductId, ECancelInstallUpdateProductResult result) : base(sender, adgProductId, result)
		{
		}

	}

	public class IpcCancelGameInstallUpdateFailed : IpcCancelGameInstallUpdateComplete
	{
		public IpcCancelGameInstallUpdateFailed(
			object sender, ProductId adgProductId, ECancelInstallUpdateProductResult result) : base(sender, adgProductId, result)
		{
		}
	}

	public class IpcGameInstallUpdateEvent : InstallHelperIpcMessage
	{
		/// <summary>
		/// A get-only property, filled on decode through the adgProductId constructor parameter.
		/// </summary>
		public ProductId AdgProductId { get; }
		public bool IsUpdate { get; }

		public IpcGameInstallUpdateEvent(object sender, ProductId adgProductId, bool isUpdate) : base(sender)
		{
			AdgProductId = adgProductId;
			IsUpdate = isUpdate;
		}
	}

	public class IpcGameInstallUpdateStarted : IpcGameInstallUpdateEvent
	{
		public IpcGameInstallUpdateStarted(object sender, ProductId adgProductId, bool isUpdate) : base(sender, adgProductId, isUpdate)
		{
		}
	}

	public class IpcGameInstallUpdateStateUpdate : IpcGameInstallUpdateEvent
	{
		public enum EState
		{
			Initializing,
			Downloading,
			Verifying,
			Installing,
			Complete
		}

		/// <summary>
		/// A readonly field, filled on decode through the state constructor parameter.
		/// </summary>
		public readonly EState State;

		public IpcGameInstallUpdateStateUpdate(object sender, EState state, ProductId adgProductId, bool isUpdate) : base(sender, adgProductId, isUpdate)
		{
			State = state;
		}
	}

	public class IpcGameInstallUpdateProgressUpdate : IpcGameInstallUpdateEvent
	{
		/// <summary>
		/// Public setters, unlike the time-remaining values below, which are set only through the
		/// constructor.
		/// </summary>
		public long BytesDelta { get; set; }
		public long BytesReceived { get; set; }
		public long BytesTotal { get; set; }

		/// <summary>
		/// Seconds remaining for download
		/// </summary>
		public int TimeRemainingSeconds { get; private set; }

		public bool TimeRemainingNotEnoughData { get; private set; }

		public IpcGameInstallUpdateProgressUpdate(
			object sender, long bytesDelta, long bytesReceived, long bytesTotal, int timeRemainingSeconds, bool timeRemainingNotEnoughData, ProductId adgProductId, bool isUpdate) : base(sender, adgProductId, isUpdate)
		{
			BytesDelta = bytesDelta;
			BytesReceived = bytesReceived;
			BytesTotal = bytesTotal;
			TimeRemainingSeconds = timeRemainingSeconds;
			TimeRemainingNotEnoughData = timeRemainingNotEnoughData;
		}
	}

	public class IpcGameInstallUpdateComplete : IpcGameInstallUpdateEvent
	{
		public EInstallUpdateProductResult Result { get; }

		public IpcGameInstallUpdateComplete(
			object sender, EInstallUpdateProductResult result, ProductId adgProductId, bool isUpdate) : base(sender, adgProductId, isUpdate)
		{
			Result = result;
		}
	}

	public class IpcLog : InstallHelperIpcMessage
	{
		public enum ELogType
		{
			Info,
			Warn,
			Error,
		}

		public string Message;
		public ELogType Type;
		/// <summary>
		/// Carried through the JSON payload like the other public fields.
		/// </summary>
		public Exception Ex;

		public IpcLog(object sender, ELogType type, string message, Exception ex = null) : base(sender)
		{
			Message = message;
			Type = type;
			Ex = ex;
		}
	}

	/// <summary>
	/// Not an IpcMessage; the receive loop publishes it directly after an unexpected disconnect
	/// when no termination was requested, then exits without restarting.
	/// </summary>
	public class InstallHelperTotalFailure : ITinyMessage
	{
		public object Sender { get; private set; }

		public InstallHelperTotalFailure()
		{ }
	}
}
