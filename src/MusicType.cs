/// <summary>
/// In the order of YZAudioPath's music paths.
/// </summary>
public enum MusicType
{
	kHall,
	kGameNormal,
	kGameBetsAll,
}
