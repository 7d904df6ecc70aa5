/*
 * Selects how much work a library refresh does, trading freshness against speed and against what
 * the user's connection and sign-in state allow. Full is 0, so it is the enum's default value and
 * also the default argument of ILibraryPlugin.TryRefreshGamesListAsync. The later members cut
 * server contact step by step, and the last one touches only local process run state.
 */
namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// The intent of each type of ILibraryRefresh, and their ultimate actions....
    ///                                                                                                             NoRefresh                                                                           Offline_RunState                    Offline_Cached                      Cached                             Full
    /// 1) Immutable, rarely changing, expensive to compute, very valuable data on game paths and manifests.        TryGetCached then just compute it    TryGetCached then just compute it   TryGetCached then just compute it   TryGetCached then just compute it   Just compute it
    /// 2) Mutable cached error state.                                                                              TryGetCached then just compute it    TryGetCached then just compute it   TryGetCached first, then compute     TryGetCached first, then compute    Just compute it
    /// 3) Mutable Download Session State                                                                           TryGetCached then just refresh it    Just refresh it                     Just refresh it                     Just refresh it                     Just refresh it
    /// 4) Mutable Process state                                                                                    TryGetCached then just refresh it    Just refresh it                     Just refresh it                     Just refresh it                     Just refresh it
    /// </summary>
    public enum ELibraryRefreshType
    {
        /// <summary>
        /// Only Full assumes a connected, signed-in user, so pick a later member whenever either
        /// condition may not hold.
        /// </summary>
        Full,                       // safe to use with a connected and logged in user. Slowest type of refresh because it will always check for error state via web service.
        /// <summary>
        /// Errors are fetched once per product and then reused. For example, a second Cached
        /// refresh of a product already cached makes no error-state web call for it.
        /// </summary>
        Cached,                     // safe to use with a connected but not logged in user. Next slowest type of refresh, because it will only reach out to check error states via web service when not previously cached for a particular product record.
        Offline_Cached,             // safe to use with a offline and not logged in user. does not reach out to any servers, but will update cached ownership info if found in the IDB.
        Offline_ProcessRunStateOnly // safe to use with an offline and not logged in user. Does not reach cout to any servers, but will update cached process run state info for all local product records.
    }
}
