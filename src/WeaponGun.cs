using UnityEngine;

/// <summary>
/// The script a weapon model in WeaponManager's database carries: Action fires Projectile from the
/// model's Spawnpoint.
/// </summary>
public class WeaponGun : WeaponScript
{
    public GameObject Projectile;

    public override void Action()
    {
        Transform spawnpoint = Spawnpoint();
        Instantiate(Projectile, spawnpoint.position, spawnpoint.rotation);
    }
}
