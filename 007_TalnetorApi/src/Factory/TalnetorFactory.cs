using Talnetor.Api.Interfaces;

namespace Talnetor.Api.Factory
{
    /// <summary>
    /// Single entry point for getting an ITalnetor, so callers do not depend on the concrete class.
    /// </summary>
    public static class TalnetorFactory
    {
        public static ITalnetor Build()
        {
            // Each call returns a new, unconnected instance; Connect must be called on it before
            // the service calls.
            return new Talnetor();
        }
    }
}
