/*
 * Defines a base exception and two subclasses that only forward a message and an inner exception
 * to Exception. Because of this, a single catch of PassportException also handles
 * PassportServiceException and PassportUnknownException.
 */
using System;

namespace Amazon.Fuel.Common.Exceptions
{
	public class PassportException : Exception
	{
		public PassportException(string message, Exception ex) : base(message, ex)
		{
		}

		public PassportException(string message) : base(message)
		{
		}

		public PassportException()
		{
		}
	}

	/// <summary>
	/// Neither subclass has a parameterless constructor, so callers must always supply a message.
	/// </summary>
	public class PassportServiceException : PassportException
	{
		public PassportServiceException(string message, Exception ex) : base(message, ex)
		{
		}

		public PassportServiceException(string message) : base(message)
		{
		}
	}

	public class PassportUnknownException : PassportException
	{
		public PassportUnknownException(string message, Exception ex) : base(message, ex)
		{
		}

		public PassportUnknownException(string message) : base(message)
		{
		}
	}
}
