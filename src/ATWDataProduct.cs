using System.Collections.Generic;

/// <summary>
/// One question of the older Around-the-World scene; Style picks the layout that shows it.
/// </summary>
public struct ATWDataProduct
{
	public GameStyle Style;
	public string Question;
	public Country Answer;
	public List<Country> Options;
	public ButtonType ButtonType;
}
