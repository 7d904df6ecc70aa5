using System;
using System.Collections.Generic;
using Equ;

namespace Amazon.Fuel.Common.Contracts
{
    public class TwitchCredentialSet : MemberwiseEquatable<TwitchCredentialSet>
    {
        public string AccessToken { get; set; }

        public DateTime Created { get; set; }

        /// <summary>
        /// GC 4.0 The Product ID of the game that requested this token
        /// </summary>
        public int Pid { get; set; }

        /// <summary>
        /// GC 4.0 The Entitlement ID of the entitlement that is being launched
        /// </summary>
        public string Entitlement { get; set; }

        /// <summary>
        /// GC 4.0 various levels of access granted to the current user
        /// </summary>
        public IEnumerable<string > Scopes { get; set; }
    }
}
