/*
 * Logs each TakeDamage call received through IAttack and branches on the attack-state name: three
 * basic attacks and three skills.
 */
using Spine.Unity;
using UnityEngine;

public class EnemyAttack : MonoBehaviour, IAttack
{
    public void TakeDamage(string state)
    {
        Debug.Log("TakeDamage");
        // Matching is exact and case-sensitive, and null or unknown names reach default.
        switch (state)
        {
            case "atk1":

                break;
            case "atk2":

                break;
            case "atk3":

                break;
            case "skill1":

                break;
            case "skill2":

                break;
            case "skill3":
                break;
            default:
                break;

        }
    }
}
