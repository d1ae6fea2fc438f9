/*
 * Holds an opponent profile response. update merges JSON into the existing instance field by
 * field, skips null or empty input with a log message, and turns any failure during the merge or
 * the logging into a warning.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Api;
/// Json class 
[System.Serializable]
public class OpponentProfileInfo
{	
	public string Status;
	public string StatusMsg;
	public string userID;
	public OpponentData UserProfileData;
	
	public void update(string json)
	{

		if(string.IsNullOrEmpty(json))
		{
			Debug.Log (" Fail to  Update OpponenetData . Json is null or empty ");
			return ;
		}


		try {
			JsonUtility.FromJsonOverwrite(json, this);
			// Logs the instance DashboardManager holds, which shows this merge only when it is
			// this same object.
			var output = JsonUtility.ToJson(DashboardManager.Instance.opponentProfileInfo);
			Debug.Log("<color=green>OpponentProfiledata now after merging from server:" + output + "  </color>");
		} catch (System.Exception ex) {
			Debug.LogWarning(ex.Message);
		
		}

	}


}
