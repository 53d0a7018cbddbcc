/// <summary>
/// Patrol states used by playerautostart: moving to a point, or waiting.
/// </summary>
[System.Serializable]
public enum PatrolBehaviorState1 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1
}
