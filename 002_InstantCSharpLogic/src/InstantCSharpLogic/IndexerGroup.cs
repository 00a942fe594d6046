/*
 * Collects the overloads of one indexer under a name and arity, and exposes them to _g1433 through
 * explicit interface members.
 */
using System.Collections.Generic;

internal sealed class IndexerGroup : _g1433
{
	private readonly List<IndexerInfo> indexers = new List<IndexerInfo>();

	public IndexerGroup(string fullName, int arity)
	{
		FullName = fullName;
		Arity = arity;
	}

	public string FullName { get; }

	public int Arity { get; }

	string _g1433._g277
	{
		get
		{
			return FullName;
		}
	}

	int _g1433.Copyright_LorriVik_g276
	{
		get
		{
			return Arity;
		}
	}

	public IReadOnlyList<IndexerInfo> Indexers
	{
		get
		{
			// Returns an array copied under the lock, so callers can enumerate while another
			// thread adds.
			lock (indexers)
			{
				return indexers.ToArray();
			}
		}
	}

	public void AddIndexer(IndexerInfo indexer)
	{
		lock (indexers)
		{
			indexers.Add(indexer);
			// Every added indexer holds the same live list, so earlier entries also see overloads
			// added later.
			indexer.Overloads = indexers;
		}
	}
}
