using UnityEngine;

/// <summary>This component represents the core of the rocket.
/// When all cores are destroyed the rocket will no longer fly.
/// The stamp explosive scripts will automatically be able to find components with this script scattered in the rocket's hierarchy.</summary>
[AddComponentMenu("Destructible 2D/D2D Mothership Core")]
public class D2D_MothershipCore : MonoBehaviour
{
}
