using UnityEngine;

/// <summary>This component allows you to control the rocket thruster particles based on the rocket core.</summary>
[AddComponentMenu("Destructible 2D/D2D Mothership Thruster")]
public class D2D_MothershipThruster : MonoBehaviour
{
	/// <summary>The particles in this rocket lighting.</summary>
	public ParticleSystem Particles;

	/// <summary>The rocket core this thruster depends on.</summary>
	public D2D_MothershipCore Core;

	protected virtual void Update()
	{
		// A destroyed core compares equal to null in Unity, so emission stops once the core is
		// gone and is never turned back on.
		if (Particles != null && Core == null)
		{
			Particles.enableEmission = false;
		}
	}
}
