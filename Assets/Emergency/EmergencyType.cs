/// <summary>
/// Emergency kinds; none, the first value, is the enum default of zero.
/// </summary>
public enum EmergencyType {
	none, birdstrike, blown_tire, cheetah, crash, engine_failure, engine_fire, fire_on_board, fuel, hydraulic,
	medical_issue, runway_excursion
}
