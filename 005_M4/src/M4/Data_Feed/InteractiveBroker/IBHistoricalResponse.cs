/*
 * Carries the outcome of one historical-data request: its id, the bars returned and an error text,
 * where only a non-blank text counts as an error.
 */
using System.Collections.Generic;
using CommonObjects;

namespace M4.Data_Feed.InteractiveBroker
{
	public class IBHistoricalResponse
	{
		#region Public properties

		public int RequestId { get; }
		public List<BarData> Data { get; }
		public string ErrorMessage { get; set; }
		public bool HasError => !string.IsNullOrWhiteSpace(ErrorMessage);

		#endregion

		#region Constructor

		public IBHistoricalResponse(int requestId, List<BarData> data, string errorMessage)
		{
			RequestId = requestId;
			Data = data;
			ErrorMessage = errorMessage;
		}

		#endregion
	}
}
