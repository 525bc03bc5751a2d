// Stand-in for the Unity engine: particle system that only counts particles.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public int particleCount { get; private set; }

		public void Emit(int count) => particleCount += count;
		public void Clear() => particleCount = 0;
	}
}
