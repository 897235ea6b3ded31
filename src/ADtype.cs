/// <summary>
/// Ad types: Banner to Movie hold explicit values from one to four, the others follow; none equals zero.
/// </summary>
public enum ADtype
{
	Banner = 0x1,
	GameOver = 0x2,
	Pause = 0x3,
	Movie = 0x4,  //视频
	Main,
	Again,
	diejia,
	Buy_Character,

}
