//The game's level choices and player settings (GameManager, Main, Settings).

public enum Airport {
	/// <summary>
	/// GateManager compares GameManager.airport with Seattle, and then lets arrivals use any of the
	/// 12 gates.
	/// </summary>
	KingstonJamaica, TorontoIsland, RockyMountain, LaGuardia, Vancouver, Castlegar, LosAngeles, Boston, Seattle,
	Gibraltar, SanDiego, Dallas
}

/// <summary>
/// regular, the first value, is the default of any unset field of this type.
/// </summary>
public enum GameMode { regular, timeTrial, buildingTraffic, continuousPlay, move100, fire, largeFire }

public enum MovementType { landing, takeoff }

public enum AicraftLabelSetting { alwaysOn, clickOn }

public enum SwipeDirection { normal, reverse }

public enum Weather { sun, rain }

public enum ControlRoom { on, off }

public enum RadarSize { Large, Small }

public enum ASDESize { Large, Small }
