/*
 * Holds fetch entries in insertion order; AddNew creates a BankingFetch, appends it and returns it
 * for the caller to fill, and entries are read back by index or enumeration.
 */
using System.Collections;
using System.Collections.Generic;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
	internal class BankingFetchs : IBankingFetchs, IEnumerable
	{
		List<IBankingFetch> _BankingFetchs;

		public BankingFetchs()
		{
			_BankingFetchs = new List<IBankingFetch>();
		}

		public IBankingFetch this[int index]
		{
			get
			{
				return _BankingFetchs[index];
			}
		}

		public int Count
		{
			get
			{
				return _BankingFetchs.Count;
			}
		}

		public void Add(IBankingFetch fetch)
		{
			_BankingFetchs.Add(fetch);
		}

		public IBankingFetch AddNew()
		{
			IBankingFetch fetch = new BankingFetch();
			_BankingFetchs.Add(fetch);
			return fetch;
		}

		public void Remove(int index)
		{
			_BankingFetchs.RemoveAt(index);
		}

		/// <summary>
		/// Re-reads Count on each step, so changes made mid-loop do not throw.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			for (int idx = 0; idx < _BankingFetchs.Count; idx++)
			{
				yield return _BankingFetchs[idx];
			}
		}
	}
}
