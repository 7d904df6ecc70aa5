/*
 * Exposes read-only paths for the running process base, the install helper, the game remover
 * source and the SDK location.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IAppPathResolver
    {
        string RunningProcessBasePath
        {
            get;
        }
        
        string GameInstallHelperPath
        {
            get;
        }

        string GameRemoverSourcePath
        {
            get;
        }
        
        string SdkLocation
        {
            get;
        }
    }
}
