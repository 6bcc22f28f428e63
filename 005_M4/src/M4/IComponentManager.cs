using System.Collections.Concurrent;

namespace M4
{
    /// <summary>
    /// The manager of one kind of schedulable component (relative strength portfolios, market
    /// scanners, RRG baskets): its stored components by name, and which of them the scheduler uses
    /// or is running.
    /// </summary>
    public interface IComponentManager
    {
        ConcurrentDictionary<string, ItemWrapper> ComponentsByName { get; }

        bool IsComponentBusy(string name);

        bool AddRemoveSchedulerComponent(string name, bool remove);
    }
}
