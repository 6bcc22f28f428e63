/*
 * Maps a ComponentType value to the shared manager object that serves it, through an extension
 * method on the enum.
 */
using M4.JALVANEX.Baskets;

namespace M4
{
  public static class ComponentHelper
  {
    public static IComponentManager ToComponentManager(this ComponentType type)
    {
      switch(type)
      {
        case ComponentType.RelativeStrength:
          return RelativeStrengthManager.Instance;
        case ComponentType.RelativeRotation:
          return BasketManager.Manager;
        // Custodial data and any unlisted value both yield null, so callers must check the result
        // before using it.
        case ComponentType.CustodialData:
          return null;
        case ComponentType.MarketScanner:
          return MktScannerManager.Instance;
        default:
          return null;
      }
    }
  }
}
