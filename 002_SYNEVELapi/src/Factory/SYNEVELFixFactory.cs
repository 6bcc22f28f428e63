/*
 * Builds a new SYNEVELFix on each call and returns it as an ICMCFix.
 */
using SYNEVEL.api.Helpers;
using SYNEVEL.api.Interfaces;

namespace SYNEVEL.api.Factory
{
    public static class SYNEVELFixFactory
    {
        public static ICMCFix Build()
        {
            return new SYNEVELFix();
        }
    }
}
