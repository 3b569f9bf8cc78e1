/// <summary>
/// Three drive options, front, back or all wheels, with explicit values 0 to 2.
/// </summary>
public enum JWheelDrive {
	Front = 0,
	Back = 1,
	All = 2,
}
