/*
 * Runs a raycast weapon frame by frame: each Update first aims a ray from shotPoint to place the
 * hit marker, then steps through reloading, cooldown or ready-to-fire. While isShooting is set and
 * the cooldown is over, Shot spawns a muzzle effect, raycasts for damage and spends one ammo. An
 * empty magazine starts a timed reload that uses up one clip. InitWeapon fills ammo, clips and
 * timers and must run before use.
 */
using UnityEngine;







public class Weapon : MonoBehaviour {



    public GameObject Object;



    [Header("Shooting System")]

    public bool isShooting;

    public bool canShot;

    public float delayShooting;

    float leftTimeToShot;

    public UI2DSprite delayShootingSprite;

    public Transform shotPoint;

    public Transform[] shotPointsForFire;

    public GameObject prefabShot;

    public LayerMask ShootingLayer;



    [Header("Sounds")]

    public AudioSource shootSound;

    public AudioSource reloadSound;

    public bool isLongSound;

    float timerSound;

    public float MaxTimerSound;



    public GameObject raycastHitVisualisation;

    public int damage = 10;

    public int rangeFire = 1000;



    public int curAmmo;

    public int maxAmmo;

    public bool isReload;

    public float timeReload;

    float CurTimeReload;



    public int curClip;

    public int maxClip;



    [HideInInspector]

    public Color colorRay;

    Ray ray;

    RaycastHit hit;



    public void InitWeapon()

    {

        leftTimeToShot = delayShooting;

        canShot = true;

        curAmmo = maxAmmo;

        delayShootingSprite.fillAmount = 1f;

        isReload = false;

        curClip = maxClip;

    }



    public void Aiming()

    {

        ray = new Ray(shotPoint.position, shotPoint.forward);

        if (Physics.Raycast(ray, out hit, rangeFire, ShootingLayer))
        {
            raycastHitVisualisation.transform.position = hit.point;
        }

        else

        {
            raycastHitVisualisation.transform.position = shotPoint.position + shotPoint.forward * rangeFire;
        }

    }



    public void SetShotOn()

    {

        isShooting = true;

    }

    public void SetShotOff()

    {

        isShooting = false;

    }



    public void DestroyEffect()

    {

        foreach (Transform child in shotPointsForFire)

        {

            child.transform.DetachChildren();

        }

    }



    public void Shot()

    {

        if (canShot)

        {

            // The reward scales with the delay and truncates: a delay of 0.5 gives 5, while 0.15
            // gives 1.
            RewardedVideoController.Instance.AddCurrency((int)(10f * delayShooting), LabSelect.Instance.itemIndex);



            // A long sound starts once and plays on until its timer runs out; a short one plays per shot.
            if (!isLongSound || timerSound <= 0)
            {
                shootSound.Play();
                timerSound = MaxTimerSound;
            }



            GameObject shootEffect = Instantiate(prefabShot);

            // Picks a fire point by remaining ammo, so with two points, 30 ammo uses index 0 and
            // 29 uses index 1, alternating barrels. Parenting and then detaching copies the
            // point's position and rotation without making the effect follow the weapon.
            shootEffect.transform.SetParent(shotPointsForFire[curAmmo % shotPointsForFire.Length]);

            shootEffect.transform.localPosition = Vector3.zero;

            shootEffect.transform.rotation = shootEffect.transform.parent.rotation;

            shootEffect.transform.SetParent(null);



            ray = new Ray(shotPoint.position, shotPoint.forward);
            if (Physics.Raycast(ray, out hit, rangeFire, ShootingLayer))

            {

                if (hit.collider.CompareTag("UsedBoxes"))

                {

                    // Only colliders tagged UsedBoxes take damage, and each must carry a
                    // BotSystem.
                    hit.collider.GetComponent<BotSystem>().GetDamageWithDelay(damage);

                }

            }



            // Points the effect at the marker that Aiming placed earlier in this same frame.
            shootEffect.transform.LookAt(raycastHitVisualisation.transform);

            shootEffect.transform.Rotate(transform.InverseTransformDirection(transform.right), 90);



            canShot = false;

            leftTimeToShot = delayShooting;

            curAmmo--;



            if (curAmmo <= 0)

            {

                Reload();

            }

		}

    }



    void Reload()

    {

        reloadSound.Play();

        isReload = true;

        CurTimeReload = timeReload;

        // Each reload uses one clip. At zero clips the player switches to weapon 0, though this
        // reload still finishes.
        curClip--;

        if (curClip <= 0) 

        {

            Player.Instance.SetWeapon(0);

        }

    }



    public void Shooting()

    {

        if (isLongSound)

        {

            if (timerSound > 0)

            {

                timerSound -= Time.deltaTime;

            }

        }



        if (isReload)

        {

            CurTimeReload -= Time.deltaTime;

            if (CurTimeReload <= 0)

            {

                isReload = false;

                curAmmo = maxAmmo;

            }

            // The bar fills from 0 to 1 over the reload: with timeReload 2 and 0.5 left, it shows
            // 0.75.
            delayShootingSprite.fillAmount = 1 - CurTimeReload / timeReload;

	    }

        else if (!canShot)

        {

            // canShot is restored on the first frame after the timer reaches zero or below.
            if (leftTimeToShot > 0)

            {

                leftTimeToShot -= Time.deltaTime;

            }

            else

            {

                canShot = true;

		    }

		    // The bar shows the share of ammo left, so 15 of 30 gives 0.5.
		    delayShootingSprite.fillAmount = (curAmmo *1f) / maxAmmo;

	    }

        else

        {

            if (isShooting)

            {

                // Holding fire repeats Shot once per cooldown, since Shot clears canShot.
                Shot();

            }

            delayShootingSprite.fillAmount = (curAmmo * 1f) / maxAmmo;

        }

    }

    void Update()

    {

        Aiming();

        Shooting();

    }


}
