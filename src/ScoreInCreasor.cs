using UnityEngine;

/// <summary>
/// Score pop-up: shows the points, adds them to the score, then leaves like MsgPopUp.
/// </summary>
public class ScoreInCreasor : MsgPopUp
{
	public static new ScoreInCreasor instance;

	void Awake()
	{
		instance = this;
	}

	public new void SetTextValue(string pString)
	{
		base.SetTextValue(pString);
		GameManager.instance.CalculateScore(int.Parse(pString));
	}
}
