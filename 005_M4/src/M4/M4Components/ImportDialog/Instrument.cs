namespace M4.M4Components.ImportDialog
{
	/// <summary>
	/// The instrument.
	/// </summary>
	public class Instrument
	{
        /// <summary>
		/// Gets or sets the Id of the instrument.
		// </summary>
		public int Id { get; set; }
		/// <summary>
		/// Gets or sets the RIC.
		// </summary>
		public string RIC { get; set; }
        /// <summary>
		/// Gets or sets the name of the instrument.
		// </summary>
		public string Name { get; set; }
    }
}
