/*
 * Checks that adding a ThuHoachScript runs Awake, which fills the tables getCoin reads.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Farm.Tests
{
	public class PriceTests
	{
		[Fact]
		public void AwakeFillsThePriceTablesThatGetCoinReads()
		{
			ThuHoachScript th = new GameObject("ThuHoach").AddComponent<ThuHoachScript>();
			Assert.Equal(45, th.getCoin(4, 1, 3));
			Assert.Equal(0, th.getCoin(3, 0, 5));
		}
	}
}
