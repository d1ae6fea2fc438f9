using UnityEngine;

[CreateAssetMenu(fileName = "IAPPurchaseData", menuName = "Bowling ScritableObject/IAPPurchaseData", order = 4)]
public class IAPPurchaseData : ScriptableObject
{
}
