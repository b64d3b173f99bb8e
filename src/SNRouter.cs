/// <summary>
/// Only adds the cached scene lookup; behaviour comes from MathRouter.
/// </summary>
public class SNRouter : MathRouter
{
    private static SNRouter _instance;

    public static SNRouter Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SNRouter>();
            }

            return _instance;
        }
    }
}
