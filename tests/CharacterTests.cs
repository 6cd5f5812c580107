using System;
using UnityEngine;
using Xunit;

// The playable characters: the one chosen in the shop stands at the road's end of a running stage, and the attacking
// ones (1: a stunning shockwave, 3: fireballs) hit a monster that comes near them.
public class CharacterTests
{
	[Fact]
	public void TheChosenCharacterStandsAtTheRoadsEndAndTheAttackingOnesHitANearMonster()
	{
		for (int nChar = 0; nChar < 4; nChar++)
		{
			DCurStageMng pStage = StartStage(100 + nChar);

			GameObject pPanda = GameObject.Find("DPandaPrefab(Clone)");
			Assert.NotNull(pPanda);
			Assert.Equal("DSEnd(2x1)Prefab", pPanda.transform.parent.name);
			Type tCarrot = Type.GetType("DCarrot" + nChar + "Prefab, AnimationOrTween");
			Component pCarrot = (Component)UnityEngine.Object.FindObjectOfType(tCarrot);
			Assert.NotNull(pCarrot);
			Assert.True(pCarrot.gameObject == pPanda || pCarrot.transform.parent == pPanda.transform);
			Assert.Equal(HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_1_LIFE + nChar * 4), pStage.nCarrotLife);
			Assert.Equal(pStage.nCarrotLife.ToString(), GameObject.Find("DPandaPrefab(Clone)/DPandaLifePrefab(Clone)/LifeLabel").GetComponent<UILabel>().text);

			if (nChar == 1 || nChar == 3)
			{
				Assert.True(RunUntil(() => pStage.MonsterList.Count > 0 && pStage.MonsterList[0].nHP < pStage.MonsterList[0].nMaxHP, 1500), "character " + nChar + " never hit the monster");
				DMonsterStateControl pMonster = pStage.MonsterList[0];
				Assert.Equal(nChar == 1 ? 10 : 20, pMonster.nMaxHP - pMonster.nHP);
			}
		}
	}

	// The guest chooses the character as the shop's character change does, reaches stage select, and stage 1 starts
	// (the tutorial already seen) and runs its countdown to the start.
	static DCurStageMng StartStage(int nCharacter)
	{
		string sServer = TestGame.StartServer();
		TestGame.GuestToStageSelect(sServer);
		HSingleton<HMng>.I.UserTable.character = nCharacter;
		HSingleton<DSharePrefMng>.I.SaveData("character", nCharacter.ToString());
		HSingleton<DSharePrefMng>.I.SaveData("Tutorial", "1");
		HSingleton<HMng>.I.nPlayingStage = 1;
		HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		Assert.True(RunUntil(() => HSingleton<DCurStageMng>.I != null && HSingleton<DCurStageMng>.I.bIsGameStart, 300), "the stage never started");
		return HSingleton<DCurStageMng>.I;
	}

	static bool RunUntil(Func<bool> bDone, int nMaxFrames)
	{
		for (int n = 0; n < nMaxFrames; n++)
		{
			if (bDone()) return true;
			Player.Frames(1);
		}
		return bDone();
	}
}
