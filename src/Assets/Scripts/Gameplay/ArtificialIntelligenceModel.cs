/*
 * Base component holding the recorded game database that ArtificialIntelligenceController reads
 * shots from and exports.
 */
using UnityEngine;
using Com.Quavovel.GameStateRecorder;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class ArtificialIntelligenceModel : MonoBehaviour
    {
        public GameStateRecorderController.GameRecordedDatabase aIRecordDatabase;
    }
}
