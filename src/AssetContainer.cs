using UnityEngine;

/// <summary>
/// The scene's holder of shared asset packages (powers, word lists, characters).
/// </summary>
public class AssetContainer : MonoBehaviour
{
    private static AssetContainer _instance;

    public PowerPackage PowerPackage;
    public WordListPackage WordListPackage;
    public LoadCharacter LoadCharacter;

    public static AssetContainer Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AssetContainer>();
            }
            return _instance;
        }
    }
}
