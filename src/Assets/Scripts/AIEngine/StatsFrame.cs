/*
 * One row of the AI statistics table. CustomAIModern writes a frame's values into these five text
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsFrame : MonoBehaviour
{	
	public Text frameNumber;
	public Text averageScore;
	public Text targetAIScore;
	public Text targetWinPercentage;
	public Text aiScoreAdjustment;
	
}
