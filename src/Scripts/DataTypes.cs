/*
 * Shared enums for piste color, world object layer, player gear, level progress and star rating.
 */
using UnityEngine;

public enum PisteColor {
	Blue,
	Red,
	Black
}

public enum ObjectType {
	Object,
	Ground
}

public enum GearType {
	None,
	Skis,
	Tube,
	Snowboard
}

[System.Serializable]
public enum LevelStatus {
	Open,
	Closed,
	Finished
}

[System.Serializable]
public enum Stars {
	None,
	One,
	Two,
	Three
}
