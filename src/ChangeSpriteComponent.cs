using UnityEngine;

public class ChangeSpriteComponent : MonoBehaviour {

    public SpriteRenderer SpriteRenderer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Replaces the sprite on the assigned renderer.
    /// </summary>
    public void ChangeSprite(Sprite sprite)
    {
        SpriteRenderer.sprite = sprite;
    }
}
