// Stands in for UnityEngine's Renderer and SpriteRenderer: sorting, materials, sprite and color as plain values; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];

        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material[] materials { get { return m_Materials; } set { m_Materials = value ?? new Material[0]; } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
