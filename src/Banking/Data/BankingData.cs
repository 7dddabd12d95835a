/*
 * Bundles a settable fetch and account with a fixed turnovers collection.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
	internal class BankingData : IBankingData
	{
		readonly BankingTurnovers _Turnovers = new BankingTurnovers();

		public IBankingFetch Fetch
		{
			get; set;
		}

		public IBankingAccount Account
		{ 
			get;
			set;
		}

		/// <summary>
		/// Every call returns the collection created with this object.
		/// </summary>
		public IBankingTurnovers Turnovers
		{
			get
			{
				return _Turnovers;
			}
		}
	}
}
