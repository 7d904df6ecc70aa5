/*
 * Plain exception type for an authentication failure, with an optional message.
 */
using System;

namespace Amazon.Fuel.Common.Exceptions
{
	public class InvalidTwitchAuthException : Exception
	{
		public InvalidTwitchAuthException(string message) : base(message)
		{
		}

		public InvalidTwitchAuthException()
		{
		}
	}
}
