using System.Collections.Generic;
using System.Linq;
using Com.Quavovel.Bowling.AIEngine;
using UnityEngine;
using Xunit;
using static Com.Quavovel.Bowling.Gameplay.RuleEngineModel;

namespace Bowling.Tests
{
    public class ScoringTests : GameTest
    {
        static AIRuleBoard NewBoard()
        {
            var board = new GameObject("AI Rule Board").AddComponent<AIRuleBoard>();
            board.ruleBoard = new List<RuleBoard>
            {
                new RuleBoard
                {
                    frame = Enumerable.Range(0, 10).Select(_ => new FrameAttributes
                    {
                        turn = Enumerable.Range(0, 3).Select(__ => new TurnAttributes()).ToList()
                    }).ToList()
                }
            };
            board.ResetBoard(0);
            return board;
        }

        [Fact]
        public void AStrikeScoresTheNextTwoBallsAsBonus()
        {
            var board = NewBoard();
            board.SubmitScore(0, 0, 0, 10);
            board.SubmitScore(0, 1, 0, 3);
            board.SubmitScore(0, 1, 1, 4);
            Assert.Equal(24, board.GetTotalScore(0));
            Assert.Equal(GameModel.ShotType.Strike, board.ruleBoard[0].frame[0].turn[0].shotType);
        }

        [Fact]
        public void ASpareScoresTheNextBallAsBonus()
        {
            var board = NewBoard();
            board.SubmitScore(0, 0, 0, 6);
            board.SubmitScore(0, 0, 1, 4);
            board.SubmitScore(0, 1, 0, 5);
            board.SubmitScore(0, 1, 1, 0);
            Assert.Equal(20, board.GetTotalScore(0));
        }
    }
}
