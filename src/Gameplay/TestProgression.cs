/*
 * Empty MonoBehaviour with no fields or methods, so attaching it adds nothing.
 */
using Com.Quavovel.Bowling.GameUI;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class TestProgression : MonoBehaviour
{
   
}
