/// <summary>
/// Uses Bot unchanged.
/// </summary>
public class STBBot : Bot {}
