using UnityEngine;

/// <summary>This component allows you to fire from the current GameObject.</summary>
[AddComponentMenu("Destructible 2D/D2D Top Down Gun")]
public class D2D_TopDownGun : MonoBehaviour
{
    /// <summary>The projectile GameObject that will be spawned when you fire.
    /// This GameObject should usually have a Rigidbody2D attached.</summary>
    public GameObject Bullet;

    /// <summary>Setting this to <b>true</b> will cause this GameObject to fire.</summary>
    public bool IsFiring;

    private float cooldownTimer;

    /// <summary>The delay between each projectile being fired.</summary>
    public float ShotCooldown = 0.1f;

    /// <summary>This allows you to control how fast the projectile travels.</summary>
    public float ShootSpeed = 10.0f;

    protected virtual void FixedUpdate()
    {
        // Shots happen in FixedUpdate but the timer counts down in Update, so at most one shot per
        // physics step however small ShotCooldown is.
        if (this.IsFiring == true && this.Bullet != null && cooldownTimer <= 0.0f)
        {
            cooldownTimer = ShotCooldown;

            var clone = D2D_Helper.CloneGameObject(this.Bullet, null, transform.position, transform.rotation);
            var body  = clone.GetComponent<Rigidbody2D>();

            if (body != null)
            {
                // The projectile travels along this GameObject's local up axis at ShootSpeed units
                // per second.
                body.velocity = transform.up * ShootSpeed;
            }
        }
    }

    protected virtual void Update()
    {
        cooldownTimer -= Time.deltaTime;
    }
}
