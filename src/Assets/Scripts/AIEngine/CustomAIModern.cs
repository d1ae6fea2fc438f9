/*
 * Shows a table of per-frame AI statistics from AIAlgorithmModern, with a button that hides or
 * shows it. Start fills the rows once. Each row with a matching entry in frameStatsList gets that
 * entry's values, and the remaining rows are hidden. Switch flips the table's visibility and sets
 * the button text to the action the next press will perform.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomAIModern : MonoBehaviour
{
	public StatsFrame[] frames;
	public Text buttonMessage;
	bool showingUI;
	public GameObject uIObject;

	void Start()
	{
		buttonMessage.text = "HIDE";
		showingUI = true;
		SetStatsUI();
	}

	void SetStatsUI()
	{
		for(int i=0;i<frames.Length;i++)
		{
			if(i<AIAlgorithmModern.instance.frameStatsList.Count)
			{
				frames[i].gameObject.SetActive(true);
				frames[i].frameNumber.text
				= AIAlgorithmModern.instance.frameStatsList[i].frameNumber.ToString();
				frames[i].averageScore.text
				= AIAlgorithmModern.instance.frameStatsList[i].averageScore.ToString();
				frames[i].targetAIScore.text
				= AIAlgorithmModern.instance.frameStatsList[i].targetAIScore.ToString();
				frames[i].targetWinPercentage.text
				= AIAlgorithmModern.instance.frameStatsList[i].targetUserWinPercentage.ToString() + " %";
				frames[i].aiScoreAdjustment.text
				= AIAlgorithmModern.instance.frameStatsList[i].adjustmentFactor.ToString();

			}
			else
			{
				frames[i].gameObject.SetActive(false);
			}
		}
	}

	public void Switch()
	{
		if(showingUI)
		{
			buttonMessage.text = "SHOW";
		showingUI = false;
		}
		else
		{
			buttonMessage.text = "HIDE";
			showingUI = true;
		}
		uIObject.SetActive(showingUI);
	}

}
