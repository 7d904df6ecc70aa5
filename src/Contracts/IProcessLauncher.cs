/*
 * Starts a process for the library; the program that uses the library supplies it.
 */
using System.Collections.Generic;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IProcessLauncher
    {
        LaunchResult LaunchProcess(string displayName, string workingDirectory, string filePath, string[] args,
            bool waitForExit, int[] successExitCodes, IDictionary<string, string> environmentVariables,
            ELaunchUAC launchUac, bool elevate, bool hideWindow);
    }
}
