//性别枚举
public enum Gender
{
	UNKNOW   = 0,
	MALE     = 1,
	FEMALE   = 2,	
}
//账户类型枚举
public enum AccountType
{
	ANONYMOUS = 0,
	/// <summary>
	/// Set on the device account at analytics start.
	/// </summary>
	REGISTERED= 1,
	SINA_WEIBO= 2,
	QQ        = 3,
	QQ_WEIBO  = 4,
	ND91      = 5,
	
	/// <summary>
	/// Numbering jumps from 5 to 11; TYPE1 to TYPE10 hold 11 to 20.
	/// </summary>
	TYPE1     = 11,
	TYPE2     = 12,
	TYPE3     = 13,
	TYPE4     = 14,
	TYPE5     = 15,
	TYPE6     = 16,
	TYPE7     = 17,
	TYPE8     = 18,
	TYPE9     = 19,
	TYPE10    = 20,
}
