/// <summary>
/// Two shadowmap modes for light shafts, Dynamic stored as 0 and Static as 1.
/// </summary>
public enum LightShaftsShadowmapMode {
	Dynamic = 0,
	Static = 1,
}
