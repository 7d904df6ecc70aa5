/*
 * Defines the base IPC message and its wire format: UTF-8 compact JSON with "reflected_type"
 * holding the type's full name plus its assembly's simple name, and "object" holding the message
 * itself serialized as a JSON string. Decode reverses this, accepts only types derived from
 * IpcMessage and sets Sender to the receiving side, since Sender and Session are not serialized.
 * It also defines the two direction bases and the requests the controller sends to the helper.
 */
using System;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.IPC;
using Equ;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using TinyMessenger;
using Amazon.Fuel.Logging;
using System.Text;

namespace Amazon.Fuel.Common.Messages
{
	public class IpcMessageDecodeException : Exception
	{
		public IpcMessageDecodeException(string msg, Exception inner) : base(msg, inner)
		{
		}
	}

	public class IpcMessageEncodeException : Exception
	{
		public IpcMessageEncodeException(string msg, Exception inner) : base(msg, inner)
		{
		}
	}

	public class IpcMessage : MemberwiseEquatable<IpcMessage>, ITinyMessage, IIpcMessage
	{

		/// <summary>
		/// A single static, writable settings object used for both encoding and decoding.
		/// </summary>
		public static JsonSerializerSettings JsonSettings = new JsonSerializerSettings
		{
			// The default contract resolver keeps property names as declared (PascalCase)
			ContractResolver = new DefaultContractResolver()
		};

		[JsonIgnore]
		public object Sender { get; private set; }
		[JsonIgnore]
		public InstallHelperSession Session { get; set; }

		// Constructor
		public IpcMessage(object sender)
		{
			Sender = sender;
		}

		/// <summary>
		/// A null array throws ArgumentNullException outside the try. Every other failure, whether
		/// empty input, bad JSON, a missing key, an unknown or non-IpcMessage type, or a null
		/// result, is logged with the text and rethrown as IpcMessageDecodeException.
		/// </summary>
		public static IpcMessage Decode(object newSender, byte[] bytes)
		{
			if (bytes == null)
			{
				throw new ArgumentNullException(nameof(bytes));
			}

			var json = "";

			try
			{
				if (bytes.Length == 0)
				{
					throw new Exception("No bytes in message");
				}

				// Convert bytes read into Json
				json = Encoding.UTF8.GetString(bytes);
				var aJson = JObject.Parse(json);
				var actualType = Type.GetType(aJson["reflected_type"].ToString());
				// Checking the type before deserializing keeps Decode from creating anything that
				// is not an IpcMessage.
				if (actualType == null || !typeof(IpcMessage).IsAssignableFrom(actualType))
				{
					throw new IpcMessageDecodeException("Message decode error", null);
				}
				// The "object" value is a JSON string, so ToString yields the inner JSON text that
				// is parsed here.
				var ret = JsonConvert.DeserializeObject(aJson["object"].ToString(), actualType, JsonSettings) as IpcMessage;
				if (ret == null)
				{
					throw new IpcMessageDecodeException("Message decode error", null);
				}
				ret.Sender = newSender;
				return ret;
			}
			catch (Exception e)
			{
				FuelLog.Error(e, "Couldn't decode message", new { json });
				throw new IpcMessageDecodeException("Message decode error", e);
			}
		}

		/// <summary>
		/// The type name is built in the "FullName, AssemblyName" form that Type.GetType in Decode
		/// can resolve.
		/// </summary>
		public virtual byte[] GetBytes()
		{
			try
			{
				var aJson = new JObject
				{
					["reflected_type"] = GetType().FullName + ", " + GetType().Assembly.GetName().Name,
					["object"] = JsonData
				};
				return Encoding.UTF8.GetBytes(aJson.ToString(Formatting.None));
			}
			catch (Exception e)
			{
				FuelLog.Error(e, "Couldn't encode message", new { msgType = GetType() });
				throw new IpcMessageEncodeException("Message encode error", e);
			}
		}

		[JsonIgnore]
		public string JsonData
		{
			// JsonIgnore on Sender, Session and this property keeps them out of the payload.
			get { return JsonConvert.SerializeObject(this, Formatting.None, JsonSettings); }
		}
	}

	/// <summary>
	/// Base for helper-to-controller messages; SendAndWaitForNextAsync waits only for these.
	/// </summary>
	public class InstallHelperIpcMessage : IpcMessage
	{
		public InstallHelperIpcMessage(object sender) : base(sender)
		{ }
	}

	/// <summary>
	/// Base for controller-to-helper messages; Send accepts only these.
	/// </summary>
	public class ControllerIpcMessage : IpcMessage
	{
		public ControllerIpcMessage(object sender) : base(sender)
		{ }
	}

	public class IpcGameInstallUpdateRequest : ControllerIpcMessage
	{
		public ProductId ProductId;
		public string InstallationDirectory;
		public bool CreateDesktopShortcut;
		public bool IsUpdate;

		public IpcGameInstallUpdateRequest(object sender, ProductId productId, string installationDirectory, bool createDesktopShortcut, bool isUpdate) : base(sender)
		{
			ProductId = productId;
			InstallationDirectory = installationDirectory;
			CreateDesktopShortcut = createDesktopShortcut;
			IsUpdate = isUpdate;
		}
	}

	public class IpcCancelGameInstallUpdateRequest : ControllerIpcMessage
	{
		public ProductId ProductId;

		public IpcCancelGameInstallUpdateRequest(object sender, ProductId productId) : base(sender)
		{
			ProductId = productId;
		}
	}

	/// <summary>
	/// Sending this sets IsTerminationRequested, so later pipe errors end quietly instead of
	/// restarting the helper.
	/// </summary>
	public class IpcTerminate : ControllerIpcMessage
	{
		public IpcTerminate(object sender) : base(sender)
		{
		}
	}
}
