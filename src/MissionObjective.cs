/// <summary>
/// Holds an objective type with either an integer or a float target. Each constructor sets only its
/// own counter and leaves the other at zero, and no code outside the class can change any of the
/// three values.
/// </summary>
public class MissionObjective {

	public MissionObjective(MissionObjectiveTypes objectiveType, int counterInt) {
		ObjectiveType = objectiveType;
		CounterInt = counterInt;
	}

	public MissionObjective(MissionObjectiveTypes objectiveType, float counterFloat) {
		ObjectiveType = objectiveType;
		CounterFloat = counterFloat;
	}

	public MissionObjectiveTypes ObjectiveType { get; private set; }
	public int CounterInt { get; private set; }
	public float CounterFloat { get; private set; }
}
