/// <summary>
/// Which ad network AdmobScript uses; the values are the remote config's opAdMode.
/// </summary>
public enum OpAdMode
{
	AdmobFirst = 0,
	AdmobOnly = 1,
	UnityAdOnly = 2,
}
