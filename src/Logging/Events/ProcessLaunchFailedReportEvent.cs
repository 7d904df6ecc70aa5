/*
 * Builds a crash report for a failed launch. It collects file-system diagnostics about the
 * executable, the launch folder and that folder's parent into the additional info text, then
 * delegates to CrashReportEvent.Create.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Amazon.Fuel.Common.Contracts;

namespace Amazon.Fuel.Common.Logging.Events
{
	public class ProcessLaunchFailedReportEvent
	{
		private const string EventDescriptor = "ProcessLaunchFailed";

		public static CrashReportEvent Create(
			Constants.CrashScope scope,
			Constants.CrashType type,
			Exception e,
			string launchFolder,
			string pathToFile,
			IOSDriver osDriver,
			string adgProdutId,
			string sdsVersionId)
		{
			var sb = new StringBuilder();
			sb.AppendLine("ADG Product ID: " + adgProdutId);
			sb.AppendLine("SDS Version ID: " + sdsVersionId);

			var exists = File.Exists(pathToFile);
			sb.AppendLine($"game executable exists: {exists}");
			// Permissions are queried only when the item exists, so a missing file shows only its
			// existence line.
			if (exists)
			{
				var hasUserPermissions = osDriver.FileHasAllUsersPermissions(pathToFile);
				sb.AppendLine($"game executable has needed user permissions: {hasUserPermissions}");
			}

			var launchFolderExists = Directory.Exists(launchFolder);
			sb.AppendLine($"launchFolder exists: {launchFolderExists}");
			if (launchFolderExists)
			{
				var hasUserPermissions = osDriver.DirectoryHasAllUsersPermissions(launchFolder);
				sb.AppendLine($"launchFolder has needed user permissions: {hasUserPermissions}");
				sb.AppendLine("Contents of launchFolder: " + launchFolder);
				// Listing the folder can throw, for example when access is denied. The exception
				// text is recorded instead so the report still completes.
				try
				{
					Directory.GetFiles(launchFolder).Concat(Directory.GetDirectories(launchFolder))
						.ToList()
						.ForEach(path => { sb.AppendLine("  " + path); });
				}
				catch (Exception ex)
				{
					sb.AppendLine($"Exception thrown when trying to list the launchFolder. [{ex}]");
				}
			}

			// Directory.GetParent throws on an empty or invalid path and returns null for a root
			// such as C:\, which the null-conditional turns into false.
			try
			{
				var gameLibrary = Directory.GetParent(launchFolder);
				var gameLibraryExists = gameLibrary?.Exists ?? false;
				sb.AppendLine($"gameLibrary exists: {gameLibraryExists}");
				if (gameLibraryExists)
				{
					sb.AppendLine("gameLibrary: " + gameLibrary.FullName);
					var hasUserPermissions = osDriver.DirectoryHasAllUsersPermissions(gameLibrary.FullName);
					sb.AppendLine($"gameLibrary has needed user permissions: {hasUserPermissions}");
				}
			}
			catch (Exception ex)
			{
				sb.AppendLine($"Exception thrown when trying to get information about the gameLibrary folder. [{ex}]");
			}

			// The product and version ids join the descriptor list, so the crash descriptor hash
			// differs per product and version as well as per exception chain.
			return CrashReportEvent.Create(scope, type, e, EventDescriptor, sb.ToString(), new[] { EventDescriptor, adgProdutId, sdsVersionId });
		}
	}
}
