/*
 * Holds a user's profile fields as plain settable strings and gets value equality over them from
 * the MemberwiseEquatable base.
 */
using System;
using Equ;

namespace Amazon.Fuel.Common.Contracts
{
	public class AmazonUserProfile : MemberwiseEquatable<AmazonUserProfile>
	{
		public string Email { get; set; }
		public string Name { get; set; }
		public string PostalCode { get; set; }
		public string UserId { get; set; }
		public String MobileNumber { get; set; }
		public string LastLinkedTwitchAccountSpareKey { get; set; }
	}
}
