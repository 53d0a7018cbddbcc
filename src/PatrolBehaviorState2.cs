/// <summary>
/// The same two patrol states as PatrolBehaviorState1, as a separate type.
/// </summary>
[System.Serializable]
public enum PatrolBehaviorState2 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1
}
