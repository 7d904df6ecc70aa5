/*
 * Tests the launch-config reader, BI event building, helper path resolution, install-record date
 * text and conversion, metric name resources, network checks and small helpers. xUnit makes a new
 * instance of the class for each test, so each test gets its own empty TempFolder, which Dispose
 * deletes afterwards. Files the code under test reads are written into that folder first. Calls
 * the code makes out are captured by TestMetrics and a local profile stub.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Amazon.Fuel.Common.Configuration;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Exceptions;
using Amazon.Fuel.Common.Implementations;
using Amazon.Fuel.Common.Logging.Uploaders;
using Amazon.Fuel.Common.Resources;
using Amazon.Fuel.Common.Utilities;
using Amazon.Fuel.Plugin.Launcher.Models;
using Clients.Amazon.SushiEel.Model.Event;
using Xunit;

namespace Amazon.Fuel.Common.Tests
{
    public class RecordsAndHelpersTests : IDisposable
    {
        /// <summary>
        /// Each test writes its input files here, and they are removed when the test instance is
        /// disposed.
        /// </summary>
        private readonly TempFolder _temp = new TempFolder();

        public void Dispose() => _temp.Dispose();

        [Fact]
        public void LaunchConfigGivesMainAndPostInstallCommands()
        {
            // Written under the name fuel.json because the one-argument call below must find the
            // file without being told its name.
            _temp.File("fuel.json", "{\"SchemaVersion\":\"2\",\"Main\":{\"Command\":\"Game.exe\",\"Args\":[\"-windowed\",\"-lang en\"]}," +
                "\"PostInstall\":[{\"Command\":\"redist/vc.exe\",\"Args\":[\"/quiet\"]}]}");

            // Called through the interface to reach the overload that takes only a folder.
            var config = ((ILaunchConfigProvider)new JsonLaunchConfigProvider()).GetLaunchConfig(_temp.Path);

            Assert.Equal("Game.exe", config.Main.Command);
            // "-lang en" stays a single argument and is not split at the space.
            Assert.Equal(new[] { "-windowed", "-lang en" }, config.Main.Args);
            var postInstall = Assert.Single(config.PostInstall);
            Assert.Equal("redist/vc.exe", postInstall.Command);
            Assert.Equal(new[] { "/quiet" }, postInstall.Args);
        }

        /// <summary>
        /// Each input must be rejected: schema "1", schema "2.0" (not the same text as "2"),
        /// cut-off JSON, and Main given as a string instead of an object.
        /// </summary>
        [Theory]
        [InlineData("{\"SchemaVersion\":\"1\",\"Main\":{\"Command\":\"Game.exe\"}}")]
        [InlineData("{\"SchemaVersion\":\"2.0\"}")]
        [InlineData("{\"SchemaVersion\":\"2\",")]
        [InlineData("{\"SchemaVersion\":\"2\",\"Main\":\"Game.exe\"}")]
        public void InvalidLaunchConfigThrows(string json)
        {
            _temp.File("game.json", json);
            var error = Assert.Throws<InvalidLaunchConfigException>(() => new JsonLaunchConfigProvider().GetLaunchConfig(_temp.Path, "game.json"));
            // The exception reports the full path, made from the folder and the file name passed
            // in.
            Assert.Equal(Path.Combine(_temp.Path, "game.json"), error.JsonPath);
        }

        [Fact]
        public void UnreadableLaunchConfigGivesNull()
        {
            // The folder holds no config file, so the result is null and nothing is thrown, unlike
            // the malformed inputs above.
            Assert.Null(((ILaunchConfigProvider)new JsonLaunchConfigProvider()).GetLaunchConfig(_temp.Path));
        }

        /// <summary>
        /// Only GetUserProfile is expected to be read. The setter throws so that any write by the
        /// client fails the test.
        /// </summary>
        private class UserStorage : IAmazonUserProfileStorage
        {
            public void SetUserProfile(AmazonUserProfile userProfile) => throw new NotSupportedException();
            public AmazonUserProfile GetUserProfile() => new AmazonUserProfile { UserId = "user-1" };
        }

        [Fact]
        public void BIEventCarriesDeviceUserRequestAndVersion()
        {
            var metrics = new TestMetrics();
            var appInfo = new AppInfo();
            // Every request field should be copied onto the event. The device serial, user id, app
            // version and timestamp are added by the client.
            new BIMetricClient(new UserStorage(), metrics, appInfo).SendEvent(new BIMetricRequest
            {
                ProductId = "amzn1.adg.product.game", ProductTitle = "Game", ProductVersionId = "v7",
                LauncherEventType = AGSLauncherEventType.Launch, SessionId = "session-1", Detail = "detail", Value = 2.5f
            });

            // Exactly one event must reach the metrics plugin, and it must be of this type.
            var e = Assert.IsType<TELVIRIXLauncherEventData>(Assert.Single(metrics.Events));
            Assert.Equal(DeviceInfo.DSN, e.DeviceSerialNumber);
            Assert.Equal("user-1", e.UserId);
            // Boxing both sides into arrays checks seven fields with one assert. The two arrays
            // must list the fields in the same order.
            Assert.Equal(new object[] { "amzn1.adg.product.game", "Game", "v7", AGSLauncherEventType.Launch, "session-1", "detail", 2.5f },
                new object[] { e.ProductId, e.ProductTitle, e.ProductVersionId, e.LauncherEventType, e.SessionId, e.Detail, e.Value });
            Assert.Equal(appInfo.Version, e.AppVersion);
            // The timestamp is taken in UTC at send time, so it falls within the last minute.
            Assert.InRange(e.TimestampUtc, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
        }

        [Fact]
        public void HelperPathsLieBesideOrUnderRunningExecutable()
        {
            // The expected base is the folder of the entry assembly. Both resolvers are expected
            // to build their paths from that folder.
            var basePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            var helper = new HelperAppPathResolver();
            var services = new ServicesAppPathResolver();

            Assert.Equal(basePath, helper.RunningProcessBasePath);
            Assert.Equal(Path.Combine(basePath, "Amazon Game Install Helper.exe"), helper.GameInstallHelperPath);
            Assert.Equal(Path.Combine(basePath, "Amazon Game Remover.exe"), helper.GameRemoverSourcePath);
            // The helper resolver looks for the SDK one level up, in Fuel/sdk. The services
            // resolver puts the SDK and both helpers under Fuel beneath the base folder.
            Assert.Equal(Path.Combine(basePath, "..", "Fuel", "sdk"), helper.SdkLocation);
            Assert.Equal(Path.Combine(basePath, "Fuel", "helpers", "Amazon Game Install Helper.exe"), services.GameInstallHelperPath);
            Assert.Equal(Path.Combine(basePath, "Fuel", "helpers", "Amazon Game Remover.exe"), services.GameRemoverSourcePath);
            Assert.Equal(Path.Combine(basePath, "Fuel", "sdk"), services.SdkLocation);
        }

        [Fact]
        public void InstallDatesRoundTripThroughText()
        {
            var when = new DateTime(2021, 3, 4, 5, 6, 7);
            // The trailing "/" must not count as an extra path level. LibraryDirectory should
            // still be the Games folder, the parent of Games/Game.
            var info = new GameInstallInfo { Id = "amzn1.adg.product.game", InstallDirectory = Path.Combine(_temp.Path, "Games", "Game") + "/" };
            // Date text that was never set reads back as DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, info.LastUpdatedAsDateTime);
            info.LastUpdatedAsDateTime = when;
            info.InstallDateAsDateTime = when;
            var metadata = new GameInstallMetadataInfo { LastPlayedAsDateTime = when, LastKnownLatestVersionTimestampAsDateTime = when };

            // The text form is year-month-day with a 24-hour time. For example, 4 March 2021
            // 05:06:07 is stored as "2021-03-04 05:06:07".
            Assert.Equal("2021-03-04 05:06:07", info.LastUpdated);
            Assert.Equal(when, info.LastUpdatedAsDateTime);
            Assert.Equal(when, info.InstallDateAsDateTime);
            Assert.Equal(when, metadata.LastPlayedAsDateTime);
            Assert.Equal(when, metadata.LastKnownLatestVersionTimestampAsDateTime);
            Assert.Equal(Path.Combine(_temp.Path, "Games"), info.LibraryDirectory);
            Assert.Equal(new ProductId("amzn1.adg.product.game"), info.ProductId);
        }

        /// <summary>
        /// Empty text, month 13, a day-first slash format and null each read as DateTime.MinValue
        /// instead of throwing.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("2021-13-01 00:00:00")]
        [InlineData("04/03/2021 05:06:07")]
        [InlineData(null)]
        public void BadDateTextReadsAsMinValue(string text)
        {
            Assert.Equal(DateTime.MinValue, new GameInstallInfo { InstallDate = text }.InstallDateAsDateTime);
            Assert.Equal(DateTime.MinValue, new GameInstallMetadataInfo { LastKnownLatestVersionTimestamp = text }.LastKnownLatestVersionTimestampAsDateTime);
        }

        [Fact]
        public void LuceneRecordConvertsToInstallInfo()
        {
            // The Lucene record holds DateTime values. The conversion must turn them into the same
            // text format as GameInstallInfo.
            var lucene = new GameInstallInfoLuceneDeprecated
            {
                Id = "amzn1.adg.product.game", Installed = true, InstallVersion = "v7", InstallVersionName = "1.7",
                InstallDirectory = "/games/Game/", ProductTitle = "Game", LastUpdated = new DateTime(2020, 1, 2, 3, 4, 5),
                InstallDate = new DateTime(2019, 6, 7, 8, 9, 10)
            };

            var info = lucene.ToGameInstallInfo();

            // ProductAsin is not set on the source record, so it arrives as null.
            Assert.Equal(new object[] { "amzn1.adg.product.game", true, "v7", "1.7", "/games/Game/", "Game", null, "2020-01-02 03:04:05", "2019-06-07 08:09:10" },
                new object[] { info.Id, info.Installed, info.InstallVersion, info.InstallVersionName, info.InstallDirectory, info.ProductTitle, info.ProductAsin, info.LastUpdated, info.InstallDate });
            // "/games/Game/" drops its trailing separator and then its last folder, which gives
            // "/games".
            Assert.Equal("/games", lucene.LibraryDirectory);
            Assert.Equal(lucene.ProductId, info.ProductId);
        }

        [Fact]
        public void EveryMetricNameReadsFromResource()
        {
            // Reflection collects every public static string property. The exact count of 161
            // means that adding or removing a metric name requires changing this number.
            var names = typeof(MetricStrings).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)).ToList();
            Assert.Equal(161, names.Count);
            // Each property read must return non-empty text from the resource. The property name
            // is used as the failure message.
            Assert.All(names, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
            Assert.Equal("Latency", MetricStrings.METRIC_HttpLatency);
            Assert.Equal("HttpHandler-", MetricStrings.SOURCE_PREFIX_HttpHandler);
            Assert.Equal("AuthPortal_PromptedNoConnection", MetricStrings.METRIC_AuthPortalPromptedNoConnection);
        }

        [Fact]
        public void NetworkChecksAnswerWithoutThrowing()
        {
            // The results are ignored. These calls, the second with long.MaxValue as its argument,
            // only have to return without throwing.
            NetworkUtilities.IsNetworkAvailable();
            NetworkUtilities.IsNetworkAvailable(long.MaxValue);
            // This detector reports available both from its property and from a forced check.
            var detector = new ReallyOptimisticNetworkDetector();
            Assert.True(detector.IsAvailable);
            Assert.True(detector.CheckAvailabilityAsync(true).Result);
        }

        [Fact]
        public void SmallHelpersDoAsNamed()
        {
            // 02:00:01 at +02:00 is 00:00:01 UTC, one second after the epoch. The result of 1000
            // shows the value is in milliseconds.
            Assert.Equal(1000, new DateTimeOffset(1970, 1, 1, 2, 0, 1, TimeSpan.FromHours(2)).ToUnixTime());
            IDictionary<string, int> dict = new Dictionary<string, int> { ["one"] = 1 };
            Assert.Equal(1, dict.GetValueOrDefault("one", 5));
            Assert.Equal(5, dict.GetValueOrDefault("two", 5));
            // With no default passed, a missing key gives default(int), which is 0.
            Assert.Equal(0, DicitionaryExt.GetValueOrDefault(dict, "two"));

            var waiter = new ExponentialBackOffWaiter();
            // The first 64 calls are taken as the phase that does not sleep. The 20 timed calls
            // after them must together take at least 19 ms, so each one is expected to sleep.
            for (var i = 0; i < 64; i++)
            {
                waiter.Wait();
            }
            var sw = Stopwatch.StartNew();
            for (var i = 0; i < 20; i++)
            {
                waiter.Wait();
            }
            Assert.True(sw.ElapsedMilliseconds >= 19, "waits past the yield phase sleep");
        }
    }
}
