// Kind of bowling ball; its value is the index of the ball's list in BallData.ballDatabase.
public enum BallType
{
    Basic,
    Pro,
    No_Type
}
