namespace Amazon.Fuel.Common.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MetricStrings {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MetricStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Amazon.Fuel.Common.Resources.MetricStrings", typeof(MetricStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AccountNotMerged.
        /// </summary>
        public static string METRIC_AccountNotMerged {
            get {
                return ResourceManager.GetString("METRIC_AccountNotMerged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AppDirectoryAvailability.
        /// </summary>
        public static string METRIC_AppDirectoryAvailability {
            get {
                return ResourceManager.GetString("METRIC_AppDirectoryAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AppDirectoryPermissionsAvailability.
        /// </summary>
        public static string METRIC_AppDirectoryPermissionsAvailability {
            get {
                return ResourceManager.GetString("METRIC_AppDirectoryPermissionsAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AuthPortalLoginPanelClosed.
        /// </summary>
        public static string METRIC_AuthPortalLoginPanelClosed {
            get {
                return ResourceManager.GetString("METRIC_AuthPortalLoginPanelClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AuthPortal_PromptedNoConnection.
        /// </summary>
        public static string METRIC_AuthPortalPromptedNoConnection {
            get {
                return ResourceManager.GetString("METRIC_AuthPortalPromptedNoConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AutofacAvailability.
        /// </summary>
        public static string METRIC_AutofacAvailability {
            get {
                return ResourceManager.GetString("METRIC_AutofacAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ContextAvailability.
        /// </summary>
        public static string METRIC_AutofacContextAvailability {
            get {
                return ResourceManager.GetString("METRIC_AutofacContextAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Availability.
        /// </summary>
        public static string METRIC_Availability {
            get {
                return ResourceManager.GetString("METRIC_Availability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AvailabilityIncludingExpectedFailures.
        /// </summary>
        public static string METRIC_AvailabilityIncludingExpectedFailures {
            get {
                return ResourceManager.GetString("METRIC_AvailabilityIncludingExpectedFailures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BrowserAvailability.
        /// </summary>
        public static string METRIC_BrowserAvailability {
            get {
                return ResourceManager.GetString("METRIC_BrowserAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BrowserNavigateAvailability.
        /// </summary>
        public static string METRIC_BrowserNavigateAvailability {
            get {
                return ResourceManager.GetString("METRIC_BrowserNavigateAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BrowserNotSupported.
        /// </summary>
        public static string METRIC_BrowserNotSupported {
            get {
                return ResourceManager.GetString("METRIC_BrowserNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string METRIC_Cancel {
            get {
                return ResourceManager.GetString("METRIC_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crash.
        /// </summary>
        public static string METRIC_Crash {
            get {
                return ResourceManager.GetString("METRIC_Crash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CreateInstallInfoDbAvailability.
        /// </summary>
        public static string METRIC_CreateInstallInfoDbAvailability {
            get {
                return ResourceManager.GetString("METRIC_CreateInstallInfoDbAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DbCorruptUnableToWipe.
        /// </summary>
        public static string METRIC_DbCorruptUnableToWipe {
            get {
                return ResourceManager.GetString("METRIC_DbCorruptUnableToWipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DbCorruptWiped.
        /// </summary>
        public static string METRIC_DbCorruptWiped {
            get {
                return ResourceManager.GetString("METRIC_DbCorruptWiped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DbLockedFailedToObtain.
        /// </summary>
        public static string METRIC_DbLockedFailedToObtain {
            get {
                return ResourceManager.GetString("METRIC_DbLockedFailedToObtain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DbLockedFailedToObtainAndAborted.
        /// </summary>
        public static string METRIC_DbLockedFailedToObtainAndAborted {
            get {
                return ResourceManager.GetString("METRIC_DbLockedFailedToObtainAndAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DefaultLocaleMissing.
        /// </summary>
        public static string METRIC_DefaultLocaleMissing {
            get {
                return ResourceManager.GetString("METRIC_DefaultLocaleMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DeserializationFailed.
        /// </summary>
        public static string METRIC_DeserializationFailed {
            get {
                return ResourceManager.GetString("METRIC_DeserializationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary.
        /// </summary>
        public static string METRIC_DownloadSourcePrimary {
            get {
                return ResourceManager.GetString("METRIC_DownloadSourcePrimary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary.
        /// </summary>
        public static string METRIC_DownloadSourceSecondary {
            get {
                return ResourceManager.GetString("METRIC_DownloadSourceSecondary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty.
        /// </summary>
        public static string METRIC_Empty {
            get {
                return ResourceManager.GetString("METRIC_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EmptyLogFile.
        /// </summary>
        public static string METRIC_EmptyLogFile {
            get {
                return ResourceManager.GetString("METRIC_EmptyLogFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expected.
        /// </summary>
        public static string METRIC_ExpectedFailure {
            get {
                return ResourceManager.GetString("METRIC_ExpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failure.
        /// </summary>
        public static string METRIC_Failure {
            get {
                return ResourceManager.GetString("METRIC_Failure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FileNotFound.
        /// </summary>
        public static string METRIC_FileNotFound {
            get {
                return ResourceManager.GetString("METRIC_FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GameRemoverUpdateAvailability.
        /// </summary>
        public static string METRIC_GameRemoverUpdateAvailability {
            get {
                return ResourceManager.GetString("METRIC_GameRemoverUpdateAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GenericFailure.
        /// </summary>
        public static string METRIC_GenericFailure {
            get {
                return ResourceManager.GetString("METRIC_GenericFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GetFuelTokenLatency.
        /// </summary>
        public static string METRIC_GetFuelTokenLatency {
            get {
                return ResourceManager.GetString("METRIC_GetFuelTokenLatency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GetFuelTokenResponseStatus.
        /// </summary>
        public static string METRIC_GetFuelTokenResponseStatus {
            get {
                return ResourceManager.GetString("METRIC_GetFuelTokenResponseStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GetFuelTokenSuccess.
        /// </summary>
        public static string METRIC_GetFuelTokenSuccess {
            get {
                return ResourceManager.GetString("METRIC_GetFuelTokenSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latency.
        /// </summary>
        public static string METRIC_HttpLatency {
            get {
                return ResourceManager.GetString("METRIC_HttpLatency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTPRequestException.
        /// </summary>
        public static string METRIC_HttpRequestException {
            get {
                return ResourceManager.GetString("METRIC_HttpRequestException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTPRetryCount.
        /// </summary>
        public static string METRIC_HttpRetryCount {
            get {
                return ResourceManager.GetString("METRIC_HttpRetryCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTPTimeout.
        /// </summary>
        public static string METRIC_HttpTimeout {
            get {
                return ResourceManager.GetString("METRIC_HttpTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ImageCacheMiss.
        /// </summary>
        public static string METRIC_ImageCacheMiss {
            get {
                return ResourceManager.GetString("METRIC_ImageCacheMiss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failure.
        /// </summary>
        public static string METRIC_InstallPrereqsFailure {
            get {
                return ResourceManager.GetString("METRIC_InstallPrereqsFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Success.
        /// </summary>
        public static string METRIC_InstallPrereqsSuccess {
            get {
                return ResourceManager.GetString("METRIC_InstallPrereqsSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MigrateFailed.
        /// </summary>
        public static string METRIC_InstInfoMigrateFailed {
            get {
                return ResourceManager.GetString("METRIC_InstInfoMigrateFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid.
        /// </summary>
        public static string METRIC_Invalid {
            get {
                return ResourceManager.GetString("METRIC_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InvalidLaunchConfig.
        /// </summary>
        public static string METRIC_InvalidLaunchConfig {
            get {
                return ResourceManager.GetString("METRIC_InvalidLaunchConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IsRunning.
        /// </summary>
        public static string METRIC_IsRunning {
            get {
                return ResourceManager.GetString("METRIC_IsRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to JobAvgTransferKBPerSec.
        /// </summary>
        public static string METRIC_JobAvgTransferKBPerSec {
            get {
                return ResourceManager.GetString("METRIC_JobAvgTransferKBPerSec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deelevation.
        /// </summary>
        public static string METRIC_LaunchDeelevationFailure {
            get {
                return ResourceManager.GetString("METRIC_LaunchDeelevationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NonZero.
        /// </summary>
        public static string METRIC_LaunchExitCodeNonZero {
            get {
                return ResourceManager.GetString("METRIC_LaunchExitCodeNonZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LocaleDefaulted.
        /// </summary>
        public static string METRIC_LocaleDefaulted {
            get {
                return ResourceManager.GetString("METRIC_LocaleDefaulted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LockedFileFailure.
        /// </summary>
        public static string METRIC_LockedFileFailure {
            get {
                return ResourceManager.GetString("METRIC_LockedFileFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LogFileTooLarge.
        /// </summary>
        public static string METRIC_LogFileTooLarge {
            get {
                return ResourceManager.GetString("METRIC_LogFileTooLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LogUploadAvailability.
        /// </summary>
        public static string METRIC_LogUploadAvailability {
            get {
                return ResourceManager.GetString("METRIC_LogUploadAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LongTimeVerifyingExistingFiles.
        /// </summary>
        public static string METRIC_LongTimeVerifyingExistingFiles {
            get {
                return ResourceManager.GetString("METRIC_LongTimeVerifyingExistingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MissingId.
        /// </summary>
        public static string METRIC_MissingId {
            get {
                return ResourceManager.GetString("METRIC_MissingId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MissingNormalizedTime.
        /// </summary>
        public static string METRIC_MissingNormalizedTime {
            get {
                return ResourceManager.GetString("METRIC_MissingNormalizedTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MoveDbFailure.
        /// </summary>
        public static string METRIC_MoveDbFailure {
            get {
                return ResourceManager.GetString("METRIC_MoveDbFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NetworkDisconnected.
        /// </summary>
        public static string METRIC_NetworkDisconnected {
            get {
                return ResourceManager.GetString("METRIC_NetworkDisconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NormalizedTime.
        /// </summary>
        public static string METRIC_NormalizedTime {
            get {
                return ResourceManager.GetString("METRIC_NormalizedTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ParseSuccess.
        /// </summary>
        public static string METRIC_ParseSuccess {
            get {
                return ResourceManager.GetString("METRIC_ParseSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PassportLoginResult.
        /// </summary>
        public static string METRIC_PassportLoginResult {
            get {
                return ResourceManager.GetString("METRIC_PassportLoginResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PermissionFailure.
        /// </summary>
        public static string METRIC_PermissionFailure {
            get {
                return ResourceManager.GetString("METRIC_PermissionFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AuthPortalResponseCode-.
        /// </summary>
        public static string METRIC_PREFIX_AuthPortalResponseCode {
            get {
                return ResourceManager.GetString("METRIC_PREFIX_AuthPortalResponseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DownloadJobResult-.
        /// </summary>
        public static string METRIC_PREFIX_DownloadJobResult {
            get {
                return ResourceManager.GetString("METRIC_PREFIX_DownloadJobResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InstallUpdateResult-.
        /// </summary>
        public static string METRIC_PREFIX_InstallUpdateResult {
            get {
                return ResourceManager.GetString("METRIC_PREFIX_InstallUpdateResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LaunchProductResult-.
        /// </summary>
        public static string METRIC_PREFIX_LaunchProductResult {
            get {
                return ResourceManager.GetString("METRIC_PREFIX_LaunchProductResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MissingLocale-.
        /// </summary>
        public static string METRIC_PREFIX_MissingLocale {
            get {
                return ResourceManager.GetString("METRIC_PREFIX_MissingLocale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PatchingResult-.
        /// </summary>
        public static string METRIC_PREFIX_PatchingResult {
            get {
                return ResourceManager.GetString("METRIC_PREFIX_PatchingResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StatusCode-.
        /// </summary>
        public static string METRIC_PREFIX_StatusCode {
            get {
                return ResourceManager.GetString("METRIC_PREFIX_StatusCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ReadonlyDbWriteDetected.
        /// </summary>
        public static string METRIC_ReadonlyDbWriteDetected {
            get {
                return ResourceManager.GetString("METRIC_ReadonlyDbWriteDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RefreshTokenInRegistry.
        /// </summary>
        public static string METRIC_RefreshTokenInRegistry {
            get {
                return ResourceManager.GetString("METRIC_RefreshTokenInRegistry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RegistryMigrationFailed.
        /// </summary>
        public static string METRIC_RegistryMigrationFailed {
            get {
                return ResourceManager.GetString("METRIC_RegistryMigrationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RootPermUpdateFailure.
        /// </summary>
        public static string METRIC_RootPermUpdateFailure {
            get {
                return ResourceManager.GetString("METRIC_RootPermUpdateFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RootPermUpdateRecoverableFailure.
        /// </summary>
        public static string METRIC_RootPermUpdateRecoverableFailure {
            get {
                return ResourceManager.GetString("METRIC_RootPermUpdateRecoverableFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ScopedAccessTokenSuccess.
        /// </summary>
        public static string METRIC_ScopedAccessTokenSuccess {
            get {
                return ResourceManager.GetString("METRIC_ScopedAccessTokenSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string METRIC_Start {
            get {
                return ResourceManager.GetString("METRIC_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout.
        /// </summary>
        public static string METRIC_Timeout {
            get {
                return ResourceManager.GetString("METRIC_Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TotalTimeInMs.
        /// </summary>
        public static string METRIC_TotalTimeInMs {
            get {
                return ResourceManager.GetString("METRIC_TotalTimeInMs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TwitchServiceResult.
        /// </summary>
        public static string METRIC_TwitchServiceResult {
            get {
                return ResourceManager.GetString("METRIC_TwitchServiceResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnexpectedFailure.
        /// </summary>
        public static string METRIC_UnexpectedFailure {
            get {
                return ResourceManager.GetString("METRIC_UnexpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnhandledException.
        /// </summary>
        public static string METRIC_UnhandledException {
            get {
                return ResourceManager.GetString("METRIC_UnhandledException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create.
        /// </summary>
        public static string METRIC_UninstallCreateFailure {
            get {
                return ResourceManager.GetString("METRIC_UninstallCreateFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InfoMissing.
        /// </summary>
        public static string METRIC_UninstallInfoMissing {
            get {
                return ResourceManager.GetString("METRIC_UninstallInfoMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NotInstalled.
        /// </summary>
        public static string METRIC_UninstallNotInstalled {
            get {
                return ResourceManager.GetString("METRIC_UninstallNotInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RegistrationFailure.
        /// </summary>
        public static string METRIC_UninstallRegistrationFailure {
            get {
                return ResourceManager.GetString("METRIC_UninstallRegistrationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RegistrationSuccess.
        /// </summary>
        public static string METRIC_UninstallRegistrationSuccess {
            get {
                return ResourceManager.GetString("METRIC_UninstallRegistrationSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnknownException.
        /// </summary>
        public static string METRIC_UnknownException {
            get {
                return ResourceManager.GetString("METRIC_UnknownException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnknownExceptionRetry.
        /// </summary>
        public static string METRIC_UnknownExceptionRetry {
            get {
                return ResourceManager.GetString("METRIC_UnknownExceptionRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WebError-.
        /// </summary>
        public static string METRIC_WebErrorFormat {
            get {
                return ResourceManager.GetString("METRIC_WebErrorFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GameFolderMigrationFailure.
        /// </summary>
        public static string METRICS_GameFolderMigrationFailure {
            get {
                return ResourceManager.GetString("METRICS_GameFolderMigrationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GameMigrationFailure.
        /// </summary>
        public static string METRICS_GameMigrationFailure {
            get {
                return ResourceManager.GetString("METRICS_GameMigrationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProductId.
        /// </summary>
        public static string PIVOT_ProductId {
            get {
                return ResourceManager.GetString("PIVOT_ProductId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AmazonTokenManagement.RefreshAccessToken.
        /// </summary>
        public static string SOURCE_AmazonTokenManagementRefreshAccessToken {
            get {
                return ResourceManager.GetString("SOURCE_AmazonTokenManagementRefreshAccessToken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AmazonTokenManagement.ScopedAccessToken.
        /// </summary>
        public static string SOURCE_AmazonTokenManagementScopedAccessToken {
            get {
                return ResourceManager.GetString("SOURCE_AmazonTokenManagementScopedAccessToken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AppStart.
        /// </summary>
        public static string SOURCE_AppStart {
            get {
                return ResourceManager.GetString("SOURCE_AppStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AuthWindow.
        /// </summary>
        public static string SOURCE_AuthWindow {
            get {
                return ResourceManager.GetString("SOURCE_AuthWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BI_Event.
        /// </summary>
        public static string SOURCE_BIEvent {
            get {
                return ResourceManager.GetString("SOURCE_BIEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crash.
        /// </summary>
        public static string SOURCE_Crash {
            get {
                return ResourceManager.GetString("SOURCE_Crash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Db.
        /// </summary>
        public static string SOURCE_Db {
            get {
                return ResourceManager.GetString("SOURCE_Db", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DbFailure.
        /// </summary>
        public static string SOURCE_DbFailure {
            get {
                return ResourceManager.GetString("SOURCE_DbFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DetUploader.
        /// </summary>
        public static string SOURCE_DetUploader {
            get {
                return ResourceManager.GetString("SOURCE_DetUploader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DownloadFile.
        /// </summary>
        public static string SOURCE_DownloadFile {
            get {
                return ResourceManager.GetString("SOURCE_DownloadFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DownloadJob.
        /// </summary>
        public static string SOURCE_DownloadJob {
            get {
                return ResourceManager.GetString("SOURCE_DownloadJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DownloadJobExpectedFailure.
        /// </summary>
        public static string SOURCE_DownloadJobExpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_DownloadJobExpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DownloadJobQos.
        /// </summary>
        public static string SOURCE_DownloadJobQos {
            get {
                return ResourceManager.GetString("SOURCE_DownloadJobQos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DownloadJobUnexpectedFailure.
        /// </summary>
        public static string SOURCE_DownloadJobUnexpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_DownloadJobUnexpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DownloadSourcePrimary.
        /// </summary>
        public static string SOURCE_DownloadSourcePrimary {
            get {
                return ResourceManager.GetString("SOURCE_DownloadSourcePrimary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DownloadSourceSecondary.
        /// </summary>
        public static string SOURCE_DownloadSourceSecondary {
            get {
                return ResourceManager.GetString("SOURCE_DownloadSourceSecondary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entitlements.
        /// </summary>
        public static string SOURCE_Entitlements {
            get {
                return ResourceManager.GetString("SOURCE_Entitlements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FileHashVerifier.
        /// </summary>
        public static string SOURCE_FileHashVerifier {
            get {
                return ResourceManager.GetString("SOURCE_FileHashVerifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GameUIFlashPopupService.
        /// </summary>
        public static string SOURCE_GameUIFlashPopupService {
            get {
                return ResourceManager.GetString("SOURCE_GameUIFlashPopupService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GameUIMetadataService.
        /// </summary>
        public static string SOURCE_GameUIMetadataService {
            get {
                return ResourceManager.GetString("SOURCE_GameUIMetadataService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GetAccessToken.
        /// </summary>
        public static string SOURCE_GetAccessToken {
            get {
                return ResourceManager.GetString("SOURCE_GetAccessToken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GetATNUserProfile.
        /// </summary>
        public static string SOURCE_GetATNUserProfile {
            get {
                return ResourceManager.GetString("SOURCE_GetATNUserProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GetPatchBatcher.
        /// </summary>
        public static string SOURCE_GetPatchBatcher {
            get {
                return ResourceManager.GetString("SOURCE_GetPatchBatcher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HashVerification.
        /// </summary>
        public static string SOURCE_HashVerification {
            get {
                return ResourceManager.GetString("SOURCE_HashVerification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InstallGame.
        /// </summary>
        public static string SOURCE_InstallGame {
            get {
                return ResourceManager.GetString("SOURCE_InstallGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InstallGameExpectedFailure.
        /// </summary>
        public static string SOURCE_InstallGameExpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_InstallGameExpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InstallGamePreReqsResult.
        /// </summary>
        public static string SOURCE_InstallGamePreReqsResult {
            get {
                return ResourceManager.GetString("SOURCE_InstallGamePreReqsResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InstallGameQos.
        /// </summary>
        public static string SOURCE_InstallGameQos {
            get {
                return ResourceManager.GetString("SOURCE_InstallGameQos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InstallGameUnexpectedFailure.
        /// </summary>
        public static string SOURCE_InstallGameUnexpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_InstallGameUnexpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to InstallPrep.
        /// </summary>
        public static string SOURCE_InstallPrep {
            get {
                return ResourceManager.GetString("SOURCE_InstallPrep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LaunchCheckForUpdates.
        /// </summary>
        public static string SOURCE_LaunchCheckForUpdates {
            get {
                return ResourceManager.GetString("SOURCE_LaunchCheckForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LaunchGame.
        /// </summary>
        public static string SOURCE_LaunchGame {
            get {
                return ResourceManager.GetString("SOURCE_LaunchGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LaunchGameExpectedFailure.
        /// </summary>
        public static string SOURCE_LaunchGameExpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_LaunchGameExpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LaunchGameQos.
        /// </summary>
        public static string SOURCE_LaunchGameQos {
            get {
                return ResourceManager.GetString("SOURCE_LaunchGameQos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LaunchGameUnexpectedFailure.
        /// </summary>
        public static string SOURCE_LaunchGameUnexpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_LaunchGameUnexpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LaunchResultDetail.
        /// </summary>
        public static string SOURCE_LaunchResultDetail {
            get {
                return ResourceManager.GetString("SOURCE_LaunchResultDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locale.
        /// </summary>
        public static string SOURCE_Locale {
            get {
                return ResourceManager.GetString("SOURCE_Locale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MigrationService.
        /// </summary>
        public static string SOURCE_MigrationService {
            get {
                return ResourceManager.GetString("SOURCE_MigrationService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode.
        /// </summary>
        public static string SOURCE_Mode {
            get {
                return ResourceManager.GetString("SOURCE_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PassportConnect.
        /// </summary>
        public static string SOURCE_PassportConnect {
            get {
                return ResourceManager.GetString("SOURCE_PassportConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PassportGetSuggestedUsernames.
        /// </summary>
        public static string SOURCE_PassportGetSuggestedUsernames {
            get {
                return ResourceManager.GetString("SOURCE_PassportGetSuggestedUsernames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PassportGetTokenUsername.
        /// </summary>
        public static string SOURCE_PassportGetTokenUsername {
            get {
                return ResourceManager.GetString("SOURCE_PassportGetTokenUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PassportLogin.
        /// </summary>
        public static string SOURCE_PassportLogin {
            get {
                return ResourceManager.GetString("SOURCE_PassportLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PassportRegister.
        /// </summary>
        public static string SOURCE_PassportRegister {
            get {
                return ResourceManager.GetString("SOURCE_PassportRegister", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PassportUserProfile.
        /// </summary>
        public static string SOURCE_PassportUserProfile {
            get {
                return ResourceManager.GetString("SOURCE_PassportUserProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patcher.
        /// </summary>
        public static string SOURCE_Patcher {
            get {
                return ResourceManager.GetString("SOURCE_Patcher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HttpHandler-.
        /// </summary>
        public static string SOURCE_PREFIX_HttpHandler {
            get {
                return ResourceManager.GetString("SOURCE_PREFIX_HttpHandler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UiFlashPopupProvider-.
        /// </summary>
        public static string SOURCE_PREFIX_UiFlashPopupProvider {
            get {
                return ResourceManager.GetString("SOURCE_PREFIX_UiFlashPopupProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UiMetadataProvider-.
        /// </summary>
        public static string SOURCE_PREFIX_UiMetadataProvider {
            get {
                return ResourceManager.GetString("SOURCE_PREFIX_UiMetadataProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RefreshAccessToken.
        /// </summary>
        public static string SOURCE_RefreshAccessToken {
            get {
                return ResourceManager.GetString("SOURCE_RefreshAccessToken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RemoveNewFilesOnIncompleteUpdate.
        /// </summary>
        public static string SOURCE_RemoveNewFilesOnIncompleteUpdate {
            get {
                return ResourceManager.GetString("SOURCE_RemoveNewFilesOnIncompleteUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SyncGoods.
        /// </summary>
        public static string SOURCE_SyncGoods {
            get {
                return ResourceManager.GetString("SOURCE_SyncGoods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SyncGoodsExpectedFaillure.
        /// </summary>
        public static string SOURCE_SyncGoodsExpectedFaillure {
            get {
                return ResourceManager.GetString("SOURCE_SyncGoodsExpectedFaillure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SyncGoodsUnexpectedFailure.
        /// </summary>
        public static string SOURCE_SyncGoodsUnexpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_SyncGoodsUnexpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TokenProvider.
        /// </summary>
        public static string SOURCE_TokenProvider {
            get {
                return ResourceManager.GetString("SOURCE_TokenProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TwitchServiceConnect.
        /// </summary>
        public static string SOURCE_TwitchServiceConnect {
            get {
                return ResourceManager.GetString("SOURCE_TwitchServiceConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TwitchServiceGetLoginStatus.
        /// </summary>
        public static string SOURCE_TwitchServiceGetLoginStatus {
            get {
                return ResourceManager.GetString("SOURCE_TwitchServiceGetLoginStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TwitchServiceGetSuggestedUsernames.
        /// </summary>
        public static string SOURCE_TwitchServiceGetSuggestedUsernames {
            get {
                return ResourceManager.GetString("SOURCE_TwitchServiceGetSuggestedUsernames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TwitchServiceLogout.
        /// </summary>
        public static string SOURCE_TwitchServiceLogout {
            get {
                return ResourceManager.GetString("SOURCE_TwitchServiceLogout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TwitchServiceRegister.
        /// </summary>
        public static string SOURCE_TwitchServiceRegister {
            get {
                return ResourceManager.GetString("SOURCE_TwitchServiceRegister", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TwitchServiceSelectAccount.
        /// </summary>
        public static string SOURCE_TwitchServiceSelectAccount {
            get {
                return ResourceManager.GetString("SOURCE_TwitchServiceSelectAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UninstallExpectedFailure.
        /// </summary>
        public static string SOURCE_UninstallExpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_UninstallExpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UninstallGame.
        /// </summary>
        public static string SOURCE_UninstallGame {
            get {
                return ResourceManager.GetString("SOURCE_UninstallGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UninstallQos.
        /// </summary>
        public static string SOURCE_UninstallQos {
            get {
                return ResourceManager.GetString("SOURCE_UninstallQos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UninstallUnexpectedFailures.
        /// </summary>
        public static string SOURCE_UninstallUnexpectedFailures {
            get {
                return ResourceManager.GetString("SOURCE_UninstallUnexpectedFailures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UpdateGame.
        /// </summary>
        public static string SOURCE_UpdateGame {
            get {
                return ResourceManager.GetString("SOURCE_UpdateGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UpdateGameCheckIfRunning.
        /// </summary>
        public static string SOURCE_UpdateGameCheckIfRunning {
            get {
                return ResourceManager.GetString("SOURCE_UpdateGameCheckIfRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UpdateGameExpectedFailure.
        /// </summary>
        public static string SOURCE_UpdateGameExpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_UpdateGameExpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UpdateGameQos.
        /// </summary>
        public static string SOURCE_UpdateGameQos {
            get {
                return ResourceManager.GetString("SOURCE_UpdateGameQos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UpdateGameUnexpectedFailure.
        /// </summary>
        public static string SOURCE_UpdateGameUnexpectedFailure {
            get {
                return ResourceManager.GetString("SOURCE_UpdateGameUnexpectedFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string SOURCE_Version {
            get {
                return ResourceManager.GetString("SOURCE_Version", resourceCulture);
            }
        }
    }
}
