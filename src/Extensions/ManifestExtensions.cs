using System;
using Tv.Twitch.Fuel.Sds;

namespace Amazon.Fuel.Common.Extensions
{
    public static class ManifestExtensions
    {
        /// <summary>
        /// The hash's bytes as lowercase hex.
        /// </summary>
        public static string HexString(this Hash hash)
        {
            return hash.Value.ToHexString();
        }
    }
}
