/*
 * Scene-level coordinator reached through a lazily found singleton. On Start it wakes GameBody and
 * picks a game. Picking asks the current router to remove itself, then instantiates as a child the
 * RouterPackage prefab whose Id equals GameData.GameId. Brain calls IsChangingGame after each
 * result to choose between picking a game and continuing with questions.
 */
using UnityEngine;
using Frontend;
using Backend;

public class BrainVsBrain : MonoBehaviour
{
    private static BrainVsBrain _instancce;
    public RouterPackage RouterPackage;
    public GameObject GameScene;
    public GameObject LoadingScene;
    private bool gameChanging = false;
    private PhotonView photonView;
    private GameObject RouterObject;

    public static BrainVsBrain Instance
    {
        get
        {
            if (_instancce == null)
            {
                // Searched for on each access while unset, then cached.
                _instancce = FindObjectOfType<BrainVsBrain>();
            }
            return _instancce;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        GameBody.Instance.DoNothing();
        PickGame();
    }

    public void StartGame()
    {
        OnStartGame();
    }

    public void OnStartGame()
    {
        GameBody.Instance.StartGame();
    }
    public void PickGame()
    {
        RemoveRouter();
        AddRouter(GameData.GameId);
    }

    private void RequestChangeGame()
    {
        gameChanging = true;
    }

    public bool IsChangingGame()
    {
        return gameChanging;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void AddRouter(GameId id)
    {
        foreach (var item in RouterPackage.Routers)
        {
            // Only the first router with a matching Id is created. If none matches, no router is
            // added.
            if (item.Id == id)
            {
                Debug.Log("Halo " + id);
                RouterObject = Instantiate(item.gameObject);
                RouterObject.transform.parent = this.transform;
                return;
            }
        }
        return;
    }

    private void RemoveRouter()
    {
        if (RouterObject != null)
        {
            RouterObject.GetComponent<Router>().OnRemove();
        }
    }
}
