// Stands in for UnityEngine's Canvas, CanvasGroup and Camera: plain values; the camera maps screen (and a root canvas that it shows) to world by orthographic arithmetic.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        Camera m_camera;

        /// <summary>A root canvas that a camera shows (Screen Space - Camera) lies on the camera's plane, planeDistance (100)
        /// ahead of it, and is scaled so that its pixels map to world units through that camera, as ScreenToWorldPoint does.</summary>
        public Camera worldCamera
        {
            get => m_camera;
            set
            {
                m_camera = value;
                if (value == null || transform.parent != null) return;
                transform.position = value.transform.position + value.transform.forward * 100f;
                transform.localScale = Vector3.one * (2f * value.orthographicSize / Mathf.Max(1, Screen.height));
            }
        }
        public int sortingOrder { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera", else null, as in Unity.</summary>
        public static Camera main
        {
            get
            {
                foreach (var cam in FindObjectsOfType<Camera>())
                    if (cam.enabled && cam.CompareTag("MainCamera")) return cam;
                return null;
            }
        }

        /// <summary>Orthographic view centred on the camera: the screen's height spans 2 * orthographicSize world units; z is kept as the distance from the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = Mathf.Max(1, Screen.height), w = Mathf.Max(1, Screen.width);
            float unitsPerPixel = 2f * orthographicSize / h;
            var c = transform.position;
            return new Vector3(c.x + (position.x - w / 2f) * unitsPerPixel, c.y + (position.y - h / 2f) * unitsPerPixel, c.z + position.z);
        }
    }
}
