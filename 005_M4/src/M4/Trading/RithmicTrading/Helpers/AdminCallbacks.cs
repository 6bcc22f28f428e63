/*
 * Subclasses the API's admin callback type with an Alert override that does nothing.
 */
using com.omnesys.rapi;

namespace M4.Trading.RithmicTrading.Helpers
{
    public class AdminCallbacks : AdmCallbacks
    {
        public override void Alert(AlertInfo oInfo)
        {
        }
    }
}
