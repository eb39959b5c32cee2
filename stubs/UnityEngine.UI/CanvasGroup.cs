// Stand-in for the Unity engine's CanvasGroup: alpha, interactable and blocksRaycasts for the UI under it
// (Selectables under a non-interactable group are not interactable).
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }
}
