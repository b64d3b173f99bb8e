/*
 * On Awake, sets the render queue of this object's materials in slot order, one value per slot.
 * Extra slots or extra values are ignored.
 */
using UnityEngine;

[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
    [SerializeField]
    protected int[] m_queues = new int[] { 3000 };

    protected void Awake()
    {
        // Renderer.materials returns instances for this renderer, so objects sharing the material
        // keep their own queue.
        Material[] materials = GetComponent<Renderer>().materials;

        for (int i = 0; i < materials.Length && i < m_queues.Length; ++i)
        {
            materials[i].renderQueue = m_queues[i];
        }
    }
}
