/// <summary>
/// Shapes of the colour-shape games; the shape pack gives each one its sprite and name.
/// </summary>
public enum ShapeId
{
	Circle,
	Square,
	Triangle,
	Star,
	Heart,
	Diamond
}
