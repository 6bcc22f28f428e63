/*
 * Packs eight market session values into a dictionary keyed by field name, with the same names as
 * AdditionalFields. The Session overload converts its double fields to decimal and passes them to
 * the parameter overload.
 */
using System;
using System.Collections.Generic;
using ddfplus;
namespace M4
{
public static class BarChartAdditionalFields
{
		/// <summary>
		/// Matches the private key constants below; changing a name in one place needs the same
		/// change in the other.
		/// </summary>
		public static readonly List<string> AdditionalFields = new List<string> { "OpenInterest","Change","Close1","Close2","LastSize","Open1","Open2","Previous" };
		
		private const string OpenInterest = "OpenInterest";
		private const string Change = "Change";
		private const string Close1 = "Close1";
		private const string Close2 = "Close2";
		private const string LastSize = "LastSize";
		private const string Open1 = "Open1";
		private const string Open2 = "Open2";
		private const string Previous = "Previous";

		/// <summary>
		/// Omitted arguments default to 0, so all eight keys are always present.
		/// </summary>
		public static Dictionary<string, decimal> GetInstance(decimal openInterest = 0, decimal change = 0, decimal close1 = 0, decimal close2 = 0, decimal lastSize = 0, decimal open1 = 0, decimal open2 = 0, decimal previous = 0)
		{
			return new Dictionary<string, decimal> 
			{ 
				{OpenInterest, openInterest},
				{Change, change},
				{Close1, close1},
				{Close2, close2},
				{LastSize, lastSize},
				{Open1, open1},
				{Open2, open2},
				{Previous, previous},
			};
		}

		public static Dictionary<string, decimal> GetInstance(Session fSession)
		{
			// OpenInterest goes in without ConvertToDecimal, through an implicit conversion to
			// decimal.
			return GetInstance(fSession.OpenInterest,
				ConvertToDecimal(fSession.Change),
				ConvertToDecimal(fSession.Close1),
				ConvertToDecimal(fSession.Close2),
				ConvertToDecimal(fSession.LastSize),
				ConvertToDecimal(fSession.Open1),
				ConvertToDecimal(fSession.Open2),
				ConvertToDecimal(fSession.Previous)
				);
		}

		private static decimal ConvertToDecimal(double value)
		{
			decimal d = 0;
			//double.MaxValue=1.79769313486232E+308, Decimal.MinValue=-79228162514264337593543950335 Decimal.MaxValue=79228162514264337593543950335
			//decimal.MinValue - 7.9228162514264337593543950335E+28  
			//decimal.MaxValue =  7.9228162514264337593543950335E+28  
			if (value > -7.9228162514264337593543950335E+28 && value < 7.9228162514264337593543950335E+28 )
			{
				try
				{
					d = (decimal)value;
				}
				catch (Exception)
				{
				}
			}
			return d;
		}
}
}
