/// <summary>
/// One question of the older Around-the-World scene; Style picks the layout that shows it.
/// </summary>
public struct ATWDataProduct
{
	public GameStyle Style;
}
