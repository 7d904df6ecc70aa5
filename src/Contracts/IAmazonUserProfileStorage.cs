/*
 * Stores and returns the current user profile through one setter and one getter.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IAmazonUserProfileStorage
    {
        void SetUserProfile(AmazonUserProfile userProfile);
        AmazonUserProfile GetUserProfile();
    }
}
