/// <summary>
/// Values kept across scenes: the tiger skin chosen in the menu, an index into the skin
/// materials (first skin 0).
/// </summary>
public static class GlobalVariables
{
	public static int CurrentTigerSelected;
}
