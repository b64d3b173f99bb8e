using System;
using System.Collections.Generic;

/// <summary>
/// Shapes allowed at one level.
/// </summary>
[Serializable]
public struct ShapeList
{
	public List<ShapeId> ShapeNames;
}
