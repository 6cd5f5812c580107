using System;
using TalsaRa;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The guarded values that DValueTableMng keeps its tables in.
public class GuardedValueTests
{
	class HackReceiver : MonoBehaviour
	{
		public int nCount;
		void HackingDectedMessage() { nCount++; }
	}

	[Fact]
	public void ValuesAddedChangedAndReadBackSurviveACollection()
	{
		HUserInts ints = new HUserInts(420391203);
		HUserFloats floats = new HUserFloats(420391203);
		ints.AddValue(10);
		ints.AddValue(-20);
		floats.AddValue(1.25f);
		floats.AddValue(-0.5f);
		Assert.True(ints.SetValue(1, 25));
		Assert.True(floats.SetValue(1, 2.75f));
		HackReceiver receiver = new GameObject("Receiver").AddComponent<HackReceiver>();

		GC.Collect(2, GCCollectionMode.Forced, true, true);

		Assert.Equal(10, ints.GetValue(0));
		Assert.Equal(25, ints.GetValue(1));
		Assert.Equal(1.25f, floats.GetValue(0));
		Assert.Equal(2.75f, floats.GetValue(1));
		Assert.Equal(0, receiver.nCount);
		UnityEngine.Object.DestroyImmediate(receiver.gameObject);
	}

	[Fact]
	public void AnIndexOutOfRangeChangesNothingAndReadsZero()
	{
		HUserInts ints = new HUserInts(7);
		ints.AddValue(3);
		Assert.False(ints.SetValue(1, 9));
		Assert.False(ints.SetValue(-1, 9));
		Assert.Equal(0, ints.GetValue(1));
		Assert.Equal(0, ints.GetValue(-1));
		Assert.Equal(3, ints.GetValue(0));
		Assert.Equal(0.0f, new HUserFloats(7).GetValue(0));
	}

	[Fact]
	public void ATamperedEntryIsReportedOnce()
	{
		HUserInts ints = new HUserInts(99);
		ints.AddValue(100);
		HackReceiver receiver = new GameObject("Receiver").AddComponent<HackReceiver>();

		ints.HSInfo[0].tValue = 5000;

		Assert.Equal(5000, ints.GetValue(0));
		ints.GetValue(0);
		Assert.Equal(1, receiver.nCount);
		UnityEngine.Object.DestroyImmediate(receiver.gameObject);
	}
}
