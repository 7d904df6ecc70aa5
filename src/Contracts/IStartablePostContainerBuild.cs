/*
 * Declares a start hook run after the container is built.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IStartablePostContainerBuild
    {
        void StartPostContainerBuild();
    }
}
