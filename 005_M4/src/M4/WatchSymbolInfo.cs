/*
 * Pairs a watched ManagerSymbol with a free-text description and the name of the group it belongs
 * to.
 */
using CommonObjects;

namespace M4
{
	public class WatchSymbolInfo
	{
		public ManagerSymbol Symbol { get; set; }

		public string Description { get; set; }

		public string GroupName { get; set; }

		/// <summary>
		/// Description and GroupName stay null until assigned.
		/// </summary>
		public WatchSymbolInfo() { }

		public WatchSymbolInfo(ManagerSymbol symbol, string description, string groupName)
		{
			Symbol = symbol;
			Description = description;
			GroupName = groupName;
		}
	}
}
