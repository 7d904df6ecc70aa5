/*
 * Uploads one log file per call to a fixed DET endpoint, wrapping the text in a small MFBS/1.0
 * envelope with device headers. Upload first drops files that are empty or too large, then renames
 * the file to a temporary .upload name. It builds the request from that renamed file and posts it.
 * On success it deletes the temporary file; on any failure it moves the file back. Subclasses set
 * the content type and can override GetContentStream. Metrics count empty, oversized, locked and
 * failed files.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using Ext.Auth.Map;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Resources;
using Curse.Logging;

namespace Amazon.Fuel.Common.Logging.Uploaders
{
	public abstract class DetUploader : ILogUploader
	{
		private readonly IAppInfo _appInfo;
		private readonly HttpClient _httpClient;
		private readonly INetworkDetector _detector;
		private readonly IMetricsPlugin _metricsPlugin;
		private readonly string _contentType;
		private readonly string _uploadTag;

		/// <summary>
		/// A file of exactly 2097152 bytes is still sent, because IsFileTooLarge checks strictly
		/// greater.
		/// </summary>
		private const long MaxLogFileSizeInBytes = 2097152; //2 mb

		public const string BaseAddress = "https://logs.example/DETLogServlet";

		public const char UnixNewLine = '\n';

		public const string ContentTypeCrashReport = "CrashReport";
		public const string ContentTypeKindleLogFormat10 = "KindleLogFormat-1.0";
		public const string ContentTypeBinaryFile = "BinaryFile";
		public const string ContentTypeUserLogs = "Logs";

		protected DetUploader(HttpClient httpClient, IAppInfo appInfo, INetworkDetector detector, string contentType, IMetricsPlugin metricsPlugin, string uploadTag = "")
		{
			_httpClient = httpClient;
			_appInfo = appInfo;
			_detector = detector;
			_contentType = contentType;
			_uploadTag = uploadTag;
			_metricsPlugin = metricsPlugin;
		}

		/// <summary>
		/// Determines whether file could not be uploaded, because a process had it locked for writing.
		/// </summary>
		/// <param name="ex"></param>
		/// <returns></returns>
		private static bool IsIoExceptionDenotingLockedFile(IOException ex)
		{
			// The low 16 bits of the HRESULT hold the Win32 code. For example, 0x80070020 & 0xFFFF
			// gives 0x20, which is 32.
			int win32ErrorCode = Marshal.GetHRForException(ex) & 0xFFFF;
			if (win32ErrorCode == 32 || win32ErrorCode == 33)
			{
				//win32ErrorCode == 32 denotes file in use by an external process.
				//win32ErrorCode == 33 means the file is locked.
				return true;
			}
			return false;
		}

		public async Task<bool> Upload(string filePath)
		{
			// Returning false here leaves the file untouched for a later attempt.
			if (!_detector.IsAvailable){ return false; }

			var fileInfo = new FileInfo(filePath);

			if (!fileInfo.Exists) { return false; }

			// Empty and oversized files return true, the same as a successful upload, even when
			// the delete fails.
			if (fileInfo.Length == 0)
			{
				Logger.Info($"deleting log file {filePath} because it was empty");
				_metricsPlugin.AddCounter(MetricStrings.SOURCE_DetUploader, MetricStrings.METRIC_EmptyLogFile);
				try
				{
					File.Delete(filePath);
				}
				catch (Exception e)
				{
					Logger.Warn(e, "Couldn't delete empty file at " + filePath);
				}
				return true;
			}

			if (IsFileTooLarge(fileInfo))
			{
				_metricsPlugin.AddCounter(MetricStrings.SOURCE_DetUploader, MetricStrings.METRIC_LogFileTooLarge);
				try
				{
					File.Delete(filePath);
				}
				catch (Exception e)
				{
					Logger.Warn(e, "Couldn't delete file that was too large.", filePath);
				}
				return true;
			}

			// The temporary name adds four characters of a new GUID, so app.log becomes something
			// like app.log.upload3f2a. A rename blocked by another process returns false before
			// any request is built.
			var filePathUploadTemp = filePath + ".upload" + Guid.NewGuid().ToString().Substring(0,4);
			if (!RenameFileToUpload(filePath, filePathUploadTemp)) { return false; }

			var fileUploaded = false;
			// The request is named after the original file but reads the temporary one. A null
			// result means reading failed and leads straight to moving the file back.
			var httpRequestMessage = await CreateRequestAsync(filePath, filePathUploadTemp);

			if (httpRequestMessage != null)
			{
				try
				{
					try
					{
						// The status code is counted as its own metric, and only a success status
						// sets fileUploaded.
						var response = await _httpClient.SendAsync(httpRequestMessage);
						_metricsPlugin.AddCounter(MetricStrings.SOURCE_DetUploader, MetricStrings.METRIC_PREFIX_StatusCode + response.StatusCode);
						fileUploaded = response.IsSuccessStatusCode;
					}
					catch (HttpRequestException hre)
					{
						_metricsPlugin.AddCounter(MetricStrings.SOURCE_DetUploader, MetricStrings.METRIC_HttpRequestException);
						//some devices just report http request exception for spotty connections...  and in that case, we dont want to count it towards our availability metric.
						if (NetworkInterface.GetIsNetworkAvailable())
						{
							Logger.Error(hre, "Failed to upload " + filePath + " to DET, network or upload server is unavailable");
						}
						else
						{
							_metricsPlugin.AddCounter(MetricStrings.SOURCE_DetUploader, MetricStrings.METRIC_NetworkDisconnected);
							Logger.Info(hre, "Failed to upload " + filePath + " to DET, network is offline");
						}
					}
					// Availability is recorded as 1 on success and 0 otherwise. A failed delete of
					// the temporary file after success does not change the result.
					if (fileUploaded)
					{
						_metricsPlugin.AddDiscreteValue(MetricStrings.SOURCE_DetUploader, MetricStrings.METRIC_LogUploadAvailability, 1);
						try
						{
							File.Delete(filePathUploadTemp);
						}
						catch (Exception e)
						{
							Logger.Error(e, "Couldn't delete old file at " + filePath);
						}

					}
					else
					{
						_metricsPlugin.AddDiscreteValue(MetricStrings.SOURCE_DetUploader, MetricStrings.METRIC_LogUploadAvailability, 0);
					}
				}
				catch (IOException ex)
				{
					if (IsIoExceptionDenotingLockedFile(ex))
					{
						_metricsPlugin.AddCounter(MetricStrings.SOURCE_DetUploader, MetricStrings.METRIC_LockedFileFailure);
						Logger.Error("Failed to upload " + filePath + " to DET because of locked file.");
					}
					else
					{
						Logger.Error(ex, "Failed to upload " + filePath + " to DET because of IO exception other than lock.");
					}
				}
				catch (Exception ex)
				{
					Logger.Error(ex, "Failed to upload " + filePath + " to DET.");
				}
			}

			// Every failure path reaches this point and restores the original name so a later
			// Upload can retry. If a new file now exists at the original path, File.Move throws
			// and the error is only logged.
			if (!fileUploaded)
			{
				try
				{
					File.Move(filePathUploadTemp, filePath);
				}
				catch (Exception e)
				{
					Logger.Error(e, "Unable to move file back to original location.");
				}
			}

			return fileUploaded;
		}

		/// <summary>
		/// Appends key= plus the first 8 hex characters of a new GUID, followed by the name, for
		/// example key=1a2b3c4dapp.log. An existing query, which UriBuilder reports with a leading
		/// ?, is kept and joined with &amp;.
		/// </summary>
		public static Uri GetUri(string name, string baseAddress)
		{
			var builder = new UriBuilder(baseAddress);
			var keyValue = "key=" + (Guid.NewGuid().ToString("n").Substring(0, 8)) + name;
			if (!string.IsNullOrWhiteSpace(builder.Query))
			{
				builder.Query = builder.Query.Substring(1) + "&" + keyValue;
			}
			else
			{
				builder.Query = keyValue;
			}
			return builder.Uri;
		}

		/// <summary>
		/// Returns false instead of throwing, so Upload stops without sending. A locked file is
		/// logged at debug level only.
		/// </summary>
		private bool RenameFileToUpload(string filePath, string filePathUploadTemp)
		{
			try
			{
				Logger.Debug("Renaming file " + filePath + " to " + filePathUploadTemp + " to be uploaded");
				File.Move(filePath, filePathUploadTemp);
			}
			catch (IOException ex)
			{
				if (IsIoExceptionDenotingLockedFile(ex))
				{
					_metricsPlugin.AddCounter(MetricStrings.SOURCE_DetUploader, MetricStrings.METRIC_LockedFileFailure);
					Logger.Debug("Failed to rename file to upload " + filePath + " to upload it to DET because of locked file.", null);				
				}
				else
				{
					Logger.Error(ex, "Failed to rename file " + filePath + " to upload it to DET because of IO exception other than lock.");
				}
				return false;
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "Failed to rename file " + filePath + " to upload it to DET.");
				return false;
			}
			return true;
		}

		private async Task<HttpRequestMessage> CreateRequestAsync(string filePath, string filePathUploadTemp)
		{
			var fileName = Path.GetFileName(filePath);
			try
			{
				// Content-Length is the character count of the decoded text. The header lines and
				// two line feeds come before the content. The streams are disposed on return,
				// after ms.ToArray has copied the body.
				using (var ms = new MemoryStream())
				using (var sw = new StreamWriter(stream: ms, encoding: Constants.UTF8NoBOM))
				using (var contentStream = await GetContentStream(filePathUploadTemp))
				using (StreamReader sr = new StreamReader(contentStream, Constants.UTF8NoBOM))
				{
					var contentStr = await sr.ReadToEndAsync();
					var contentLength = contentStr.Length;

					sw.Write("MFBS/1.0 {1}{0}", UnixNewLine, 1); // first string in response->version of envelope.
					sw.Write("Content-Name: {1}{0}", UnixNewLine, "Content");
					sw.Write("Content-Encoding: {1}{0}", UnixNewLine, "text");
					sw.Write("Content-Length: {1}{0}", UnixNewLine, contentLength);
					sw.Write(UnixNewLine);
					sw.Write(UnixNewLine);
					sw.Write(contentStr);
					sw.Flush();

					// Device serial, device type, version, content type and upload tag go out as
					// headers on every request; an empty upload tag is still added.
					var request = new HttpRequestMessage(HttpMethod.Post, GetUri(fileName, BaseAddress));
					request.Headers.Add("User-Agent", _appInfo.HttpUserAgentName);

					request.Content = new ByteArrayContent(ms.ToArray());
					request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/plain");

					request.Headers.Add("X-DSN", _appInfo.DeviceSerialId);
					request.Headers.Add("X-DeviceType", _appInfo.DeviceTypeId);
					request.Headers.Add("X-DeviceFirmwareVersion", _appInfo.Version);
					request.Headers.Add("X-Content-Type", _contentType);
					request.Headers.Add("X-Upload-Tag", _uploadTag);
					
					return request;
				}
			}
			catch (IOException ex)
			{
				// Any failure while reading or building the request returns null, which Upload
				// treats as not uploaded.
				if (IsIoExceptionDenotingLockedFile(ex))
				{
					Logger.Error("Failed to start upload " + filePath + " to DET because of locked file.");				
				}
				else
				{
					Logger.Error(ex, "Failed to start upload " + filePath + " to DET because of IO exception other than lock.");
				}
				return null;
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "Failed to start upload " + filePath + " to DET.");
				return null;
			}
		}

		private bool IsFileTooLarge(FileInfo file)
		{
			return file.Length > MaxLogFileSizeInBytes;
		}

		/// <summary>
		/// The default reads the file unchanged. An override can substitute another stream, which
		/// CreateRequestAsync decodes with Constants.UTF8NoBOM.
		/// </summary>
		protected virtual Task<Stream> GetContentStream(string filePath)
		{
			return Task.FromResult((Stream)File.OpenRead(filePath));
		}
	}
}
