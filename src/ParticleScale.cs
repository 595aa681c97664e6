/// <summary>
/// Multiplies the attached legacy particle emitter's sizes and linear and angular velocities by one
/// factor, once at start, so a whole effect can be made bigger or smaller.
/// </summary>
[System.Serializable]
public class ParticleScale : UnityEngine.MonoBehaviour {
	 public float particleScale = 1f;
	 public ParticleScale () {
		particleScale = 1f;
	}
	 public virtual void Start () {
		// Sizes and speeds are scaled together to keep the effect's shape. For example,
		// particleScale 2 turns minSize 0.5 into 1. It also turns a world velocity of (0,1,0) into
		// (0,2,0).
		GetComponent<UnityEngine.ParticleEmitter>().minSize = GetComponent<UnityEngine.ParticleEmitter>().minSize * particleScale;
		GetComponent<UnityEngine.ParticleEmitter>().maxSize = GetComponent<UnityEngine.ParticleEmitter>().maxSize * particleScale;
		GetComponent<UnityEngine.ParticleEmitter>().worldVelocity = GetComponent<UnityEngine.ParticleEmitter>().worldVelocity * particleScale;
		GetComponent<UnityEngine.ParticleEmitter>().localVelocity = GetComponent<UnityEngine.ParticleEmitter>().localVelocity * particleScale;
		GetComponent<UnityEngine.ParticleEmitter>().rndVelocity = GetComponent<UnityEngine.ParticleEmitter>().rndVelocity * particleScale;
		GetComponent<UnityEngine.ParticleEmitter>().angularVelocity = GetComponent<UnityEngine.ParticleEmitter>().angularVelocity * particleScale;
		GetComponent<UnityEngine.ParticleEmitter>().rndAngularVelocity = GetComponent<UnityEngine.ParticleEmitter>().rndAngularVelocity * particleScale;
	}
	 public virtual void Update () {
	}
}
