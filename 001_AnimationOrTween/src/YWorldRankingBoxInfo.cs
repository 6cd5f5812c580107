/*
 * Holds the label and sprite references that YRankingMng fills for each row of the world ranking.
 */
using UnityEngine;

public class YWorldRankingBoxInfo : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel ScoreLabel;
	public UILabel StageLabel;
	public UILabel GradeLabel;
	public UISprite MedalSprite;
	public UISprite CharacterSprite;

	void Start ()
	{
	}
	void Update ()
	{
	}
}
