/*
 * Builds fatal Serilog log events that hold a crash report in a fixed text layout. The static
 * constructor assembles MessageFormat once: a [Metadata] block of named template holes, then an
 * [Events] hole. Each Create call parses that template and fills the holes from a property array.
 * The public Create derives a hashed descriptor from the exception chain, a type string, and an
 * artifact text of machine details plus the exception. It then hands these to the private Create,
 * which also stores a hash of the artifact.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Text;
using Serilog.Events;
using Serilog.Parsing;
using Amazon.Fuel.Common.Configuration;
using Newtonsoft.Json;

namespace Amazon.Fuel.Common.Logging.Events
{
	public class CrashReportEvent : LogEvent
	{
		private static readonly AppInfo Info = new AppInfo();
		private const char UnixNewLine = '\n';

		/// <summary>
		/// GetFormatName adds the :l format to every hole, so Serilog renders strings without
		/// quotes. Each hole name must match a property set in Create; the label countryOfResidence
		/// differs from its hole CountryOfResidence, and only the hole must match. Lines end in a
		/// bare line feed on every platform.
		/// </summary>
		static CrashReportEvent()
		{
			var builder = new StringBuilder();
			builder.AppendFormat("[Metadata]{0}", UnixNewLine);
			builder.AppendFormat("Process: {1}{0}", UnixNewLine, GetFormatName("Process"));
			builder.AppendFormat("Version: {1}{0}", UnixNewLine, GetFormatName("Version"));
			builder.AppendFormat("OsBuildNumber: {1}{0}", UnixNewLine, GetFormatName("OsBuildNumber"));
			builder.AppendFormat("CrashTimeUtc: {1}{0}", UnixNewLine, GetFormatName("CrashTimeUtc"));
			builder.AppendFormat("CrashType: {1}{0}", UnixNewLine, GetFormatName("CrashType"));
			builder.AppendFormat("CrashDescriptor: {1}{0}", UnixNewLine, GetFormatName("CrashDescriptor"));
			builder.AppendFormat("ContentType: {1}{0}", UnixNewLine, GetFormatName("ContentType"));
			builder.AppendFormat("CrashDuplicateCount: {1}{0}", UnixNewLine, GetFormatName("CrashDuplicateCount"));
			builder.AppendFormat("MarketplaceID: {1}{0}", UnixNewLine, GetFormatName("MarketplaceID"));
			builder.AppendFormat("countryOfResidence: {1}{0}", UnixNewLine, GetFormatName("CountryOfResidence"));
			builder.Append(UnixNewLine);
			builder.AppendFormat("[Events]{0}", UnixNewLine);
			builder.Append(GetFormatName("Events"));
			MessageFormat = builder.ToString();
		}

		/// <summary>
		/// Create parses this on every call, so assigning a new value changes the layout of every
		/// report built afterwards.
		/// </summary>
		public static string MessageFormat { get; set; }

		/// <summary>
		/// Hash of the events artifact, set only by the private Create.
		/// </summary>
		public string EventsHash { get; private set; }

		private CrashReportEvent(DateTimeOffset timestamp, LogEventLevel level, Exception exception, MessageTemplate messageTemplate, IEnumerable<LogEventProperty> properties) : 
			base (timestamp, level, exception, messageTemplate, properties)
		{
		}

		/// <summary>
		/// The event timestamp is the local form of the same instant that CrashTimeUtc records
		/// through ToUnixTime. MarketplaceID and CrashDuplicateCount are fixed values.
		/// </summary>
		private static CrashReportEvent Create(string crashDescriptor, string crashType, string events, string contentType)
		{
			var timestamp = DateTimeOffset.UtcNow;
			var parser = new MessageTemplateParser();
			var template = parser.Parse(MessageFormat);
			var properties = new[]
			{
				new LogEventProperty("CrashTimeUtc", new ScalarValue(timestamp.ToUnixTime().ToString())),
				new LogEventProperty("Process", new ScalarValue(Info.SpectatorName)),
				new LogEventProperty("Version", new ScalarValue(Info.Version)),
				new LogEventProperty("CrashDescriptor", new ScalarValue(crashDescriptor)),
				new LogEventProperty("OsBuildNumber", new ScalarValue(Environment.OSVersion.ToString())),
				new LogEventProperty("CrashType", new ScalarValue(crashType)),
				new LogEventProperty("Events", new ScalarValue(events)),
				new LogEventProperty("CountryOfResidence", new ScalarValue(RegionInfo.CurrentRegion.TwoLetterISORegionName)),
				new LogEventProperty("ContentType", new ScalarValue(contentType)),
				new LogEventProperty("MarketplaceID", new ScalarValue("Sonic")),
				new LogEventProperty("CrashDuplicateCount", new ScalarValue("1"))
			};
			return new CrashReportEvent(timestamp.ToLocalTime(), LogEventLevel.Fatal, null, template, properties)
			{
				EventsHash = events.ToHashString()
			};
		}

		/// <summary>
		/// source goes into the artifact text and also becomes the ContentType property. e must be
		/// non-null, because both the descriptor walk and the artifact dereference it.
		/// </summary>
		public static CrashReportEvent Create(Constants.CrashScope scope, Constants.CrashType type,
			Exception e, string source=null, string additionalInfo = null, string[] additionalDescriptors = null)
		{
			return Create(
				GetCrashDescriptor(e,additionalDescriptors),
				GetCrashType("Prod", scope, type),
				GetCrashArtifact(e,source, additionalInfo),
				source
				);
		}

		/// <summary>
		/// Returns &lt;could_not_retrieve&gt; when the lambda throws, so one unreadable environment
		/// value does not lose the rest of the artifact.
		/// </summary>
		private static string SafeEval(Func<string> lambda)
		{
			try
			{
				return lambda();
			}
			catch (Exception)
			{
				return "<could_not_retrieve>";
			}
		}

		/// <summary>
		/// Layout: an optional Source line, a blank line, machine details, an optional [Additional
		/// Information] section, then [Exception] with e.ToString() and [Exception JSON] with an
		/// indented Json.NET dump.
		/// </summary>
		private static string GetCrashArtifact(Exception e, string source, string additionalInfo)
		{
			var builder = new StringBuilder();
			if (!string.IsNullOrWhiteSpace(source))
			{
				builder.AppendLine("Source: " + source);
			}
			builder.AppendLine();
			builder.AppendLine($"Proc64Bit:{Environment.Is64BitOperatingSystem}");
			// NOTE: Adding ProcModel - PROCESSOR_ARCHITECTURE, PROCESSOR_IDENTIFIER
			builder.AppendLine("ProcModel:" + SafeEval(() => Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE")) + "/" + SafeEval(() => Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER")));
			builder.AppendLine($"ProcCoreCount:{Environment.ProcessorCount}");
			builder.AppendLine($"MemUse:{Environment.WorkingSet}");
			// NOTE: Adding ImpersonationLevel  Anonymous/Identification/Impersonate/Delegate
			builder.AppendLine("ImpersonationLevel:" + SafeEval(() => WindowsIdentity.GetCurrent().ImpersonationLevel.ToString()));
			// NOTE: Adding SystemDriveFreeBytes
			builder.AppendLine("SystemDriveFreeBytes:" + SafeEval(() => new DriveInfo(Environment.SystemDirectory).AvailableFreeSpace.ToString()));
			if (!string.IsNullOrWhiteSpace(additionalInfo))
			{
				builder.AppendLine();
				builder.AppendLine("[Additional Information]");
				builder.AppendLine();
				builder.AppendLine(additionalInfo);
			}
			builder.AppendLine();
			builder.AppendLine("[Exception]");
			builder.AppendLine();
			builder.AppendLine(e.ToString());
			builder.AppendLine();
			builder.AppendLine("[Exception JSON]");
			builder.AppendLine();
			// Serializing an arbitrary exception can throw. In that case the failure text is
			// written in place of the JSON, so the artifact is still returned.
			try
			{
				var exceptionJson = JsonConvert.SerializeObject(e, Formatting.Indented);
				builder.AppendLine(exceptionJson);
			}
			catch (Exception exc)
			{
				builder.AppendLine("*** failed to serialize exception to JSON ***");
				builder.AppendLine(exc.ToString());
			}
			return builder.ToString();
		}

		/// <summary>
		/// For e and every inner exception, concatenates Source, TargetSite, type name and HResult.
		/// It then adds the extra descriptors, with nulls treated as empty strings, and hashes the
		/// result. Messages are excluded, so the same chain with different message text yields the
		/// same descriptor.
		/// </summary>
		private static string GetCrashDescriptor(Exception e, string[] additionalDescriptors =null)
		{
			var current = e;
			var builder = new StringBuilder();
			do
			{
				builder.Append(current.Source + current.TargetSite + current.GetType() + current.HResult);
				current = current.InnerException;
			} while (current != null);
			foreach (var descriptor in additionalDescriptors ?? new string[] {})
			{
				builder.Append(descriptor ?? "");
			}
			return builder.ToString().ToHashString();
		}

		private static string GetFormatName(string name)
		{
			return "{" + name + ":l}";
		}

		/// <summary>
		/// For scope S and type T with prefix Prod, this returns Prod_S_T, using each enum value's
		/// name.
		/// </summary>
		private static string GetCrashType(string prefix, Constants.CrashScope scope, Constants.CrashType type)
		{
			return string.Format("{0}_{1}_{2}", prefix, scope, type);
		}
	}
}
