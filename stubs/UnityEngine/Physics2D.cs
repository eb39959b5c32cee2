// Stand-in for the Unity engine's 2D colliders: a box around the object's position; the Engine raises
// OnTriggerEnter2D/OnTriggerExit2D when a trigger box starts or stops overlapping another box.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger = true;
        public Vector2 offset;
        public Vector2 size = Vector2.one;

        public Bounds bounds
        {
            get { return new Bounds(transform.position + (Vector3)offset, new Vector3(size.x, size.y, float.MaxValue)); }
        }
    }
}
