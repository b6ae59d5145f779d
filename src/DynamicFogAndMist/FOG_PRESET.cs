/*
 * Enumerates the fog preset choices, with Custom placed after every named preset.
 */
namespace DynamicFogAndMist
{
	/// <summary>
	/// Fog presets that can be selected.
	/// </summary>
	public enum FOG_PRESET
	{
		Clear,
        Mist,
        WindyMist,
		GroundFog,
		Fog,
		HeavyFog,
		SandStorm,
		Custom
	}
}
