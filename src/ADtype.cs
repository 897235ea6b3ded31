/// <summary>
/// Ad types with explicit values from one to four; none equals zero.
/// </summary>
public enum ADtype
{
	Banner = 0x1,
	GameOver = 0x2,
	Pause = 0x3,
	Movie = 0x4,  //视频

}
