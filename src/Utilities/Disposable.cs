using System;

namespace Amazon.Fuel.Common.Utilities
{
    /// <summary>
    /// Base for classes that release their resources in Dispose(bool); Dispose calls it with true.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected abstract void Dispose(bool disposing);
    }
}
