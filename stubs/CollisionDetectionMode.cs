// Stand-in for Unity: CollisionDetectionMode.
namespace UnityEngine
{
	public enum CollisionDetectionMode { Discrete, Continuous }
}
