/*
 * Attempts Lucene database migration and returns success; migration state is checked by default.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface ILuceneDbMigrator
    {
        bool TryEnsureDbsMigrated(bool checkMigrationState = true);
    }
}
