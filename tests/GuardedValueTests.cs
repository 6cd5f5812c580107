/*
 * Checks the guarded tables that DValueTableMng keeps its values in. Tower and special values are
 * appended, forced through a compacting collection and read back unchanged. HUserInts indices out
 * of range are refused and read as zero, and an entry written directly through reflection raises
 * one message pop-up. Parallel test runs are switched off because the tests share the HSingleton
 * instances and scene objects.
 */
using System;
using System.Reflection;
using TalsaRa;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The guarded values that DValueTableMng keeps its tables in (TalsaRa's HUserInts and HUserFloats).
public class GuardedValueTests
{
	/// <summary>
	/// Boots to login with no server and sets the table key before returning the singleton, so
	/// every table test starts from the same state.
	/// </summary>
	static DValueTableMng BootTables()
	{
		TestGame.BootToLogin(null);
		DValueTableMng pTables = HSingleton<DValueTableMng>.I;
		pTables.SetKey(4100);
		return pTables;
	}

	[Fact]
	public void ValuesAddedChangedAndReadBackSurviveACollection()
	{
		DValueTableMng pTables = BootTables();
		int nFirst = pTables.GetTowerInfo(0);
		pTables.AddTowerInfo(-20);
		pTables.AddSpecialInfo(1.25f);
		pTables.AddSpecialInfo(-0.5f);

		// A blocking, compacting full collection moves objects, so the reads below show the stored
		// values survive relocation.
		GC.Collect(2, GCCollectionMode.Forced, true, true);

		// The single appended tower value is expected at index 7.
		Assert.Equal(-20, pTables.GetTowerInfo(7));
		Assert.Equal(nFirst, pTables.GetTowerInfo(0));
		Assert.Equal(1.25f, pTables.GetSpecialInfo(0));
		Assert.Equal(-0.5f, pTables.GetSpecialInfo(1));
		// No pop-up means none of these reads was taken for tampering.
		Assert.Null(GameObject.Find("DMessagePopupPrefab(Clone)"));
	}

	[Fact]
	public void AnIndexOutOfRangeChangesNothingAndReadsZero()
	{
		HUserInts ints = new HUserInts(7);
		ints.AddValue(3);
		// The instance holds only index 0, so index 1 and index -1 are both refused.
		Assert.False(ints.SetValue(1, 9));
		Assert.False(ints.SetValue(-1, 9));
		Assert.Equal(0, ints.GetValue(1));
		Assert.Equal(3, ints.GetValue(0));
		Assert.Equal(0.0f, BootTables().GetSpecialInfo(500));
	}

	[Fact]
	public void ATamperedEntryShowsTheWarningOnce()
	{
		DValueTableMng pTables = BootTables();
		HUserInts pTowerInfo = (HUserInts)typeof(DValueTableMng).GetField("TowerInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pTables);

		// Writing the field directly skips the guard, so the next read returns the raw 5000 and
		// raises the warning.
		pTowerInfo.HSInfo[0].tValue = 5000;

		Assert.Equal(5000, pTables.GetTowerInfo(0));
		GameObject pPopup = GameObject.Find("DMessagePopupPrefab(Clone)");
		Assert.NotNull(pPopup);
		Assert.NotNull(pPopup.GetComponent<DGotoLoginSceneBtn>() ?? pPopup.GetComponent<DMessagePopupPrefab>().OkBtnGame.GetComponent<DGotoLoginSceneBtn>());
		UnityEngine.Object.DestroyImmediate(pPopup);
		// A second read of the tampered entry must not open another pop-up.
		pTables.GetTowerInfo(0);
		Assert.Null(GameObject.Find("DMessagePopupPrefab(Clone)"));
	}
}
