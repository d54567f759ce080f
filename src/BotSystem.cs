/*
 * Holds hits on this bot and subtracts them together once delayDamage seconds of frames have
 * passed since the first of them, destroying the bot at zero health.
 */
using UnityEngine;

public class BotSystem : MonoBehaviour
{
    public int health = 100;
    public float delayDamage;

    private int pendingDamage;
    private float damageTimer;

    public void GetDamageWithDelay(int damage)
    {
        // Hits that land while the delay runs add up and are taken together.
        if (pendingDamage == 0)
        {
            damageTimer = delayDamage;
        }
        pendingDamage += damage;
    }

    void Update()
    {
        if (pendingDamage > 0)
        {
            damageTimer -= Time.deltaTime;
            if (damageTimer <= 0)
            {
                health -= pendingDamage;
                pendingDamage = 0;

                if (health <= 0)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
