/*
 * Exception that carries the JsonPath of a launch configuration and sets no message of its own.
 */
using System;

namespace Amazon.Fuel.Common.Exceptions
{
	public class InvalidLaunchConfigException : Exception
	{
		public string JsonPath { get; }

		public InvalidLaunchConfigException(string jsonPath)
		{
			JsonPath = jsonPath;
		}
	}
}
