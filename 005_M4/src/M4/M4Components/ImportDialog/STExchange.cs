namespace M4.M4Components.ImportDialog
{
	/// <summary>
	/// The stExchange.
	/// </summary>
	public class STExchange
	{
        /// <summary>
		/// Gets or sets the Id of the stExchange.
		// </summary>
		public int Id { get; set; }
		/// <summary>
		/// Gets or sets the country ISO2Code.
		// </summary>
		public string CountryISO2Code { get; set; }
		/// <summary>
		/// Gets or sets the code MIC.
		// </summary>
		public string CodeMic { get; set; }
		/// <summary>
		/// Gets or sets the country.
		// </summary>
		public string Country { get; set; }
		/// <summary>
		/// Gets or sets the name.
		// </summary>
		public string Name { get; set; }
	}
}
