/// <summary>
/// Set when the game is opened from a push notification; the menu then opens the status popup once.
/// </summary>
public static class PushStatic {
	public static bool appPushString;
}
